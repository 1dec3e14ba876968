/*
 * Fills line items that are already loaded with extra data read from the database, matching rows
 * to items by each item's ID. DisplayRawFinishDetail runs one query for the document Id. For every
 * line item it selects that item's rows twice, first with RawFinish 0 and then with RawFinish 1,
 * builds a material detail for each row and attaches any matching rows from the caller's
 * multi-detail table. DisplayLineItemExtinDetail runs a second query and copies the columns of the
 * first matching row onto each line item. Both methods report failure through strErrorInfo and
 * return early, leaving every item unchanged, when the query gives error text or the data set is
 * judged not valid.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        #region Raw Finish Issue
        /// <summary>
        /// To Get Raw/Finish Detail for the Document
        /// </summary>
        /// <param name="Id">Id for Document</param>
        /// <param name="dtMultiDetail">Multi - Detail Table</param>        
        /// <param name="ListDetail">List Of Line Item</param>
        /// <param name="strErrorInfo">error Info</param>
        internal static void DisplayRawFinishDetail(APIExtendedData apiData, string Id, DataTable dtMultiDetail, List<LANRERIAWebDocItemDetail> ListDetail,
            out string strErrorInfo)
        {
            // An out parameter must be assigned before any return path, so it is cleared here
            // first; GetData's own out argument then overwrites it with whatever that call
            // reports.
            strErrorInfo = string.Empty;
            // One query keyed by the document Id supplies every raw and finish row for the whole
            // document, and the loops below split those rows per line item in memory.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayRawFinishDetail, apiData.db_name, new object[] { Id },
                           true, out strErrorInfo);
            // Any non-blank error text ends the method before a single line item is touched, and
            // the message stays in strErrorInfo for the caller to read.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;
            else
            {
                // When the helper rejects the data set, the method returns with no error text, so
                // an empty result is not reported to the caller as a failure.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return;
                DataRow[] drText = null;
                // Rows are appended to whatever RawMaterialDetails and FinishDetails already hold,
                // and nothing here clears those lists, so calling this twice for the same
                // ListDetail adds each row twice.
                foreach (LANRERIAWebDocItemDetail docDet in ListDetail)
                {
                    // Two passes per item, 0 and then 1, so all raw rows of an item are added
                    // before its finish rows; rows with any other RawFinish value are never
                    // selected.
                    for (int RawFinish = 0; RawFinish <= 1; RawFinish++)
                    {
                        // DetailID is compared as a quoted string and RawFinish as a number; for
                        // an item with ID "A1" on the second pass the filter reads DetailID = 'A1'
                        // And RawFinish = 1.
                        drText = ds.Tables[0].Select("DetailID = '" + docDet.ID + "' And RawFinish = " + RawFinish);
                        // An item with no rows in this pass simply moves on to the next RawFinish
                        // value or the next item.
                        if (drText == null || drText.Length == 0)
                            continue;
                        foreach (DataRow dr in drText)
                        {
                            LANRERIAWebDocItemMaterialDetail matDet = new LANRERIAWebDocItemMaterialDetail();
                            matDet.ID = LANRERIAConvert.ToString(dr["ID"]);
                            // Each SetValue takes the id column first and the display-name column
                            // second; the same pairing holds for the sub-group, item, sub-item and
                            // the three units that follow.
                            matDet.ItemUIProperty.ItemGroup.SetValue(LANRERIAConvert.ToString(dr["GroupID"]), LANRERIAConvert.ToString(dr["GroupName"]));
                            matDet.ItemUIProperty.ItemSubGroup.SetValue(LANRERIAConvert.ToString(dr["SubGroupID"]), LANRERIAConvert.ToString(dr["SubGroupName"]));
                            matDet.Item.SetValue(LANRERIAConvert.ToString(dr["ItemID"]), LANRERIAConvert.ToString(dr["ItemName"]));
                            matDet.SubItem.SetValue(LANRERIAConvert.ToString(dr["SubItemID"]), LANRERIAConvert.ToString(dr["SubItemName"]));
                            matDet.DocUnit.SetValue(LANRERIAConvert.ToString(dr["UnitID"]), LANRERIAConvert.ToString(dr["UnitName"]));
                            matDet.PackUnit.SetValue(LANRERIAConvert.ToString(dr["PackUnitID"]), LANRERIAConvert.ToString(dr["PackUnitName"]));
                            matDet.GPackUnit.SetValue(LANRERIAConvert.ToString(dr["GPackUnitID"]), LANRERIAConvert.ToString(dr["GPackUnitName"]));
                            // Quantities and money come in as doubles; GPackQty is read from the
                            // column GPQty and Amount from ItemValue, so here the property names
                            // do not match the column names.
                            matDet.DocQty = LANRERIAConvert.ToDouble(dr["DocQty"]);
                            matDet.PackQty = LANRERIAConvert.ToDouble(dr["PackQty"]);
                            matDet.GPackQty = LANRERIAConvert.ToDouble(dr["GPQty"]);
                            matDet.Rate = LANRERIAConvert.ToDouble(dr["Rate"]);
                            matDet.Amount = LANRERIAConvert.ToDouble(dr["ItemValue"]);
                            matDet.PrintName = LANRERIAConvert.ToString(dr["PrintName"]);
                            // The ten sub-detail attributes are read as numbered id/name column
                            // pairs, SubDetAttribID1 with SubDetAttribName1, up to the tenth pair.
                            matDet.ItemSDAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID1"]), LANRERIAConvert.ToString(dr["SubDetAttribName1"]));
                            matDet.ItemSDAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID2"]), LANRERIAConvert.ToString(dr["SubDetAttribName2"]));
                            matDet.ItemSDAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID3"]), LANRERIAConvert.ToString(dr["SubDetAttribName3"]));
                            matDet.ItemSDAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID4"]), LANRERIAConvert.ToString(dr["SubDetAttribName4"]));
                            matDet.ItemSDAttributes.Attribute5.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID5"]), LANRERIAConvert.ToString(dr["SubDetAttribName5"]));
                            matDet.ItemSDAttributes.Attribute6.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID6"]), LANRERIAConvert.ToString(dr["SubDetAttribName6"]));
                            matDet.ItemSDAttributes.Attribute7.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID7"]), LANRERIAConvert.ToString(dr["SubDetAttribName7"]));
                            matDet.ItemSDAttributes.Attribute8.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID8"]), LANRERIAConvert.ToString(dr["SubDetAttribName8"]));
                            matDet.ItemSDAttributes.Attribute9.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID9"]), LANRERIAConvert.ToString(dr["SubDetAttribName9"]));
                            matDet.ItemSDAttributes.Attribute10.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID10"]), LANRERIAConvert.ToString(dr["SubDetAttribName10"]));
                            // Material rows carry only the ten UDF columns, unlike line items,
                            // which read twenty in DisplayLineItemExtinDetail.
                            matDet.ItemExtin.UDF1 = LANRERIAConvert.ToString(dr["ItemUDF1"]);
                            matDet.ItemExtin.UDF2 = LANRERIAConvert.ToString(dr["ItemUDF2"]);
                            matDet.ItemExtin.UDF3 = LANRERIAConvert.ToString(dr["ItemUDF3"]);
                            matDet.ItemExtin.UDF4 = LANRERIAConvert.ToString(dr["ItemUDF4"]);
                            matDet.ItemExtin.UDF5 = LANRERIAConvert.ToString(dr["ItemUDF5"]);
                            matDet.ItemExtin.UDF6 = LANRERIAConvert.ToString(dr["ItemUDF6"]);
                            matDet.ItemExtin.UDF7 = LANRERIAConvert.ToString(dr["ItemUDF7"]);
                            matDet.ItemExtin.UDF8 = LANRERIAConvert.ToString(dr["ItemUDF8"]);
                            matDet.ItemExtin.UDF9 = LANRERIAConvert.ToString(dr["ItemUDF9"]);
                            matDet.ItemExtin.UDF10 = LANRERIAConvert.ToString(dr["ItemUDF10"]);
                            matDet.Remark = LANRERIAConvert.ToString(dr["Remark"]);
                            // The IssueDetailID column is stored as this material row's parent
                            // link and is kept as plain text.
                            matDet.LinkageInfo.ParentRFID = LANRERIAConvert.ToString(dr["IssueDetailID"]);
                            #region MultiDetail
                            // The multi-detail table is optional; when it is null, material rows
                            // are built without any multi-detail entries.
                            if (dtMultiDetail != null)
                            {
                                // The row ID goes through ToGuid before being put into the filter,
                                // so DocDetailID is matched against the Guid's text form inside
                                // quotes.
                                DataRow[] drMulti = dtMultiDetail.Select("DocDetailID = '" + LANRERIAConvert.ToGuid(dr["ID"]) + "'");
                                if (drMulti != null && drMulti.Length > 0)
                                {
                                    foreach (DataRow drMul in drMulti)
                                    {
                                        // Each matching multi-detail row becomes its own object,
                                        // and the Attibute1 to Attibute5 pairs read MultiDetIDn
                                        // with MultiDetValuen.
                                        LANRERIAWebDocMultiDetail mulDetail = new LANRERIAWebDocMultiDetail();
                                        mulDetail.ID = LANRERIAConvert.ToString(drMul["ID"]);
                                        mulDetail.Attibute1.SetValue(LANRERIAConvert.ToString(drMul["MultiDetID1"]), LANRERIAConvert.ToString(drMul["MultiDetValue1"]));
                                        mulDetail.Attibute2.SetValue(LANRERIAConvert.ToString(drMul["MultiDetID2"]), LANRERIAConvert.ToString(drMul["MultiDetValue2"]));
                                        mulDetail.Attibute3.SetValue(LANRERIAConvert.ToString(drMul["MultiDetID3"]), LANRERIAConvert.ToString(drMul["MultiDetValue3"]));
                                        mulDetail.Attibute4.SetValue(LANRERIAConvert.ToString(drMul["MultiDetID4"]), LANRERIAConvert.ToString(drMul["MultiDetValue4"]));
                                        mulDetail.Attibute5.SetValue(LANRERIAConvert.ToString(drMul["MultiDetID5"]), LANRERIAConvert.ToString(drMul["MultiDetValue5"]));
                                        mulDetail.DocQty = LANRERIAConvert.ToDouble(drMul["DocQty"]);
                                        mulDetail.StkQty = LANRERIAConvert.ToDouble(drMul["StkQty"]);
                                        // A stock quantity of 0 is replaced by 1, so it never
                                        // leaves this method as 0; a row with DocQty 5 and StkQty
                                        // 0 ends with DocQty 5 and StkQty 1.
                                        if (mulDetail.StkQty == 0) mulDetail.StkQty = 1;
                                        mulDetail.GPackQty = LANRERIAConvert.ToDouble(drMul["GPackQty"]);
                                        mulDetail.PackQty = LANRERIAConvert.ToDouble(drMul["PackQty"]);
                                        mulDetail.GrossWt = LANRERIAConvert.ToDouble(drMul["GrossWt"]);
                                        mulDetail.TareWt = LANRERIAConvert.ToDouble(drMul["TareWt"]);
                                        mulDetail.NetWt = LANRERIAConvert.ToDouble(drMul["NetWt"]);
                                        // The branch, item, sub-item and UPC ids are copied as
                                        // text from the multi-detail row itself, separately from
                                        // the ids on the material row.
                                        mulDetail.branchID = LANRERIAConvert.ToString(drMul["BranchID"]);
                                        mulDetail.itemID = LANRERIAConvert.ToString(drMul["ItemID"]);
                                        mulDetail.subItemID = LANRERIAConvert.ToString(drMul["SubItemID"]);
                                        mulDetail.UPCID = LANRERIAConvert.ToString(drMul["UPCID"]);
                                        // Multi-detail entries are added in the order Select
                                        // returns them, under the material row whose ID they
                                        // matched.
                                        matDet.MultiDetail.Add(mulDetail);
                                    }
                                }
                            }
                            #endregion
                            // Only 0 and 1 reach this point, so 0 sends the row to raw materials
                            // and every other row, which is 1, goes to finish details.
                            if (RawFinish == 0)
                                docDet.RawFinishInfo.RawMaterialDetails.Add(matDet);
                            else
                                docDet.RawFinishInfo.FinishDetails.Add(matDet);
                        }
                    }
                }
            }
        }
        #endregion

        #region Line Item ExtraDetail
        /// <summary>
        /// Get Line Item Extin - Detail
        /// </summary>
        /// <param name="VType">VType</param>
        /// <param name="Id">Id</param>
        /// <param name="ListDetail">List of LineItem</param>
        /// <param name="strErrorInfo">Error Message</param>
        internal static void DisplayLineItemExtinDetail(APIExtendedData apiData, LANRERIAMenuMaster VType, string Id, double dblCurConvRate, Guid curID, List<LANRERIAWebDocItemDetail> ListDetail, out string strErrorInfo)
        {
            // The same array variable is reused for each line item's lookup.
            DataRow[] drText = null;
            strErrorInfo = string.Empty;
            // A different query subtype, again taking only the document Id, returns one row per
            // line item ID with the extended columns read below.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayDocumentExtinDetailInfo, apiData.db_name, new object[] { Id }, true, out strErrorInfo);
            // Error text from the query ends the method with no line item changed.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;
            // A rejected data set also ends the method, and in that case no error text is set.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return;
            // Items are updated in place; an item with no matching row keeps every value it had
            // before.
            foreach (LANRERIAWebDocItemDetail docDet in ListDetail)
            {
                // The filter matches on ID as a quoted string, so an item with ID "A1" selects the
                // rows where ID = 'A1'.
                drText = ds.Tables[0].Select("ID = '" + docDet.ID + "'");
                // DataTable.Select returns an empty array rather than null when nothing matches,
                // so checking the length is enough to skip an item.
                if (drText.Length == 0)
                    continue;
                // Only the first matching row is used, and any further rows with the same ID are
                // ignored.
                DataRow dr = drText[0];
                // Twenty UDF columns, ItemUDF1 to ItemUDF20, map one-to-one onto the item's UDF
                // properties.
                docDet.ItemExtin.UDF1 = LANRERIAConvert.ToString(dr["ItemUDF1"]);
                docDet.ItemExtin.UDF2 = LANRERIAConvert.ToString(dr["ItemUDF2"]);
                docDet.ItemExtin.UDF3 = LANRERIAConvert.ToString(dr["ItemUDF3"]);
                docDet.ItemExtin.UDF4 = LANRERIAConvert.ToString(dr["ItemUDF4"]);
                docDet.ItemExtin.UDF5 = LANRERIAConvert.ToString(dr["ItemUDF5"]);
                docDet.ItemExtin.UDF6 = LANRERIAConvert.ToString(dr["ItemUDF6"]);
                docDet.ItemExtin.UDF7 = LANRERIAConvert.ToString(dr["ItemUDF7"]);
                docDet.ItemExtin.UDF8 = LANRERIAConvert.ToString(dr["ItemUDF8"]);
                docDet.ItemExtin.UDF9 = LANRERIAConvert.ToString(dr["ItemUDF9"]);
                docDet.ItemExtin.UDF10 = LANRERIAConvert.ToString(dr["ItemUDF10"]);
                docDet.ItemExtin.UDF11 = LANRERIAConvert.ToString(dr["ItemUDF11"]);
                docDet.ItemExtin.UDF12 = LANRERIAConvert.ToString(dr["ItemUDF12"]);
                docDet.ItemExtin.UDF13 = LANRERIAConvert.ToString(dr["ItemUDF13"]);
                docDet.ItemExtin.UDF14 = LANRERIAConvert.ToString(dr["ItemUDF14"]);
                docDet.ItemExtin.UDF15 = LANRERIAConvert.ToString(dr["ItemUDF15"]);
                docDet.ItemExtin.UDF16 = LANRERIAConvert.ToString(dr["ItemUDF16"]);
                docDet.ItemExtin.UDF17 = LANRERIAConvert.ToString(dr["ItemUDF17"]);
                docDet.ItemExtin.UDF18 = LANRERIAConvert.ToString(dr["ItemUDF18"]);
                docDet.ItemExtin.UDF19 = LANRERIAConvert.ToString(dr["ItemUDF19"]);
                docDet.ItemExtin.UDF20 = LANRERIAConvert.ToString(dr["ItemUDF20"]);
                docDet.PrintName = LANRERIAConvert.ToString(dr["PrintName"]);
                // The asset is stored as an id/name pair, and its gross value and depreciation
                // follow as plain doubles.
                docDet.ItemDetailCustomFields.AssetNo.SetValue(LANRERIAConvert.ToString(dr["AssetID"]), LANRERIAConvert.ToString(dr["AssetNo"]));
                docDet.ItemDetailCustomFields.AssetGrossValue = LANRERIAConvert.ToDouble(dr["GrossValue"]);
                docDet.ItemDetailCustomFields.AssetDepericiation = LANRERIAConvert.ToDouble(dr["DepreciationAmount"]);
                docDet.ItemDetailCustomFields.JobCardNo = LANRERIAConvert.ToString(dr["JobCardNo"]);
                docDet.ItemDetailCustomFields.MultiDetailRatio = LANRERIAConvert.ToString(dr["MultiDetailRatio"]);
                docDet.ItemDetailCustomFields.PackingType.SetValue(LANRERIAConvert.ToString(dr["PackingTypeID"]), LANRERIAConvert.ToString(dr["PackingTypeName"]));
                // The integer column is cast straight to the enum with no range check, so a stored
                // number that has no named member is kept as it is.
                docDet.ItemDetailCustomFields.TelrerexRateCalculateOn = (LANRERIATelrerexRateCalculateOn)LANRERIAConvert.ToInt32(dr["TelrerexRateCalculateOn"]);
                docDet.ItemDetailCustomFields.AgainstActivity.SetValue(LANRERIAConvert.ToString(dr["AgainstActivityID"]), LANRERIAConvert.ToString(dr["AgainstActivityName"]));
                docDet.ItemDetailCustomFields.AgainstRMIssue.SetValue(LANRERIAConvert.ToString(dr["AgainstRMIssueID"]), LANRERIAConvert.ToString(dr["AgainstRMIssueName"]));
                // MDInputType is cast to the multi-detail input type in the same unchecked way.
                docDet.ItemDetailCustomFields.LorvetroMultiDetailInputType = (LANRERIALorveTroInputQty)LANRERIAConvert.ToInt32(dr["MDInputType"]);
                docDet.ItemDetailCustomFields.WDMetalRate = LANRERIAConvert.ToDouble(dr["WDMetalRate"]);
                docDet.ItemDetailCustomFields.WDFabRate = LANRERIAConvert.ToDouble(dr["WDFabRate"]);
                docDet.ItemDetailCustomFields.WDInsRate = LANRERIAConvert.ToDouble(dr["WDInsRate"]);
                docDet.ItemDetailCustomFields.StructureRate = LANRERIAConvert.ToDouble(dr["StructureRate"]);
                // An empty CompositeParentID makes the item its own composite parent; an item with
                // ID "A1" and no parent in the row gets CompositeParent.id "A1".
                if (LANRERIAConvert.ToGuid(dr["CompositeParentID"]) == Guid.Empty)
                    docDet.ItemDetailCustomFields.CompositeParent.id = docDet.ID;
                else
                    docDet.ItemDetailCustomFields.CompositeParent.id = LANRERIAConvert.ToString(dr["CompositeParentID"]);
                // Only JewelleryProductionIssue documents read the job card columns into
                // ProductionProcess; every other type leaves that field as it was.
                if (VType == LANRERIAMenuMaster.JewelleryProductionIssue)
                    docDet.ItemDetailCustomFields.ProductionProcess.SetValue(LANRERIAConvert.ToString(dr["JwlJobCardID"]), LANRERIAConvert.ToString(dr["JwlJobCardNo"]));
                docDet.ItemDetailCustomFields.SellerexAutoRateList.SetValue(LANRERIAConvert.ToString(dr["SellerexAutoRateListID"]), LANRERIAConvert.ToString(dr["SellerexAutoRateListName"]));
                // The tax, misc and discount percentages are copied as read from the row, with no
                // currency conversion applied.
                docDet.BillingInfo.TaxRate = LANRERIAConvert.ToDouble(dr["TaxPer"]);
                docDet.BillingInfo.Misc1Percent = LANRERIAConvert.ToDouble(dr["MiscPer1"]);
                docDet.BillingInfo.Misc2Percent = LANRERIAConvert.ToDouble(dr["MiscPer2"]);
                docDet.BillingInfo.Misc3Percent = LANRERIAConvert.ToDouble(dr["MiscPer3"]);
                docDet.BillingInfo.Misc4Percent = LANRERIAConvert.ToDouble(dr["MiscPer4"]);
                docDet.BillingInfo.Misc5Percent = LANRERIAConvert.ToDouble(dr["MiscPer5"]);
                docDet.BillingInfo.Misc6Percent = LANRERIAConvert.ToDouble(dr["MiscPer6"]);
                docDet.BillingInfo.Misc7Percent = LANRERIAConvert.ToDouble(dr["MiscPer7"]);
                docDet.BillingInfo.Misc8Percent = LANRERIAConvert.ToDouble(dr["MiscPer8"]);
                docDet.BillingInfo.Misc9Percent = LANRERIAConvert.ToDouble(dr["MiscPer9"]);
                docDet.BillingInfo.Misc10Percent = LANRERIAConvert.ToDouble(dr["MiscPer10"]);
                docDet.BillingInfo.Discount1Percent = LANRERIAConvert.ToDouble(dr["Disc1Per"]);
                docDet.BillingInfo.Discount2Percent = LANRERIAConvert.ToDouble(dr["Disc2Per"]);
                docDet.BillingInfo.PromDiscount1Percent = LANRERIAConvert.ToDouble(dr["PromDisc1Per"]);
                // The card discount percentage comes from the PromDisc2Per column, and CessValue
                // further down comes from CessAmount.
                docDet.BillingInfo.CardDiscountPercentage = LANRERIAConvert.ToDouble(dr["PromDisc2Per"]);
                docDet.BillingInfo.CessRate = LANRERIAConvert.ToDouble(dr["CessRate"]);
                docDet.BillingInfo.CessValue = LANRERIAConvert.ToDouble(dr["CessAmount"]);
                docDet.BillingInfo.TCSPercentage = LANRERIAConvert.ToDouble(dr["TCSPer"]);
                docDet.BillingInfo.ClaimedPercentage = LANRERIAConvert.ToDouble(dr["ClaimPer"]);
                // The GST rates and amounts are stored as read, with no check that the amounts
                // agree with the rates.
                docDet.BillingInfo.IGSTRate = LANRERIAConvert.ToDouble(dr["IGSTRate"]);
                docDet.BillingInfo.IGSTAmount = LANRERIAConvert.ToDouble(dr["IGSTAmount"]);
                docDet.BillingInfo.CGSTRate = LANRERIAConvert.ToDouble(dr["CGSTRate"]);
                docDet.BillingInfo.CGSTAmount = LANRERIAConvert.ToDouble(dr["CGSTAmount"]);
                docDet.BillingInfo.SGSTRate = LANRERIAConvert.ToDouble(dr["SGSTRate"]);
                docDet.BillingInfo.SGSTAmount = LANRERIAConvert.ToDouble(dr["SGSTAmount"]);
                // EffectiveRate is the only value here that goes through ToTransCurrency, using
                // the caller's conversion rate and currency id; every other amount in this method
                // is stored as read.
                docDet.EffectiveRate = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["EffectiveRate"]), dblCurConvRate, curID);
                // The cost price is kept in the currency it was stored in, unlike EffectiveRate
                // just above.
                docDet.ItemCostPrice = LANRERIAConvert.ToDouble(dr["ItemCostPrice"]);
                docDet.ItemSDAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID1"]), LANRERIAConvert.ToString(dr["SubDetAttribName1"]));
                docDet.ItemSDAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID2"]), LANRERIAConvert.ToString(dr["SubDetAttribName2"]));
                docDet.ItemSDAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID3"]), LANRERIAConvert.ToString(dr["SubDetAttribName3"]));
                docDet.ItemSDAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID4"]), LANRERIAConvert.ToString(dr["SubDetAttribName4"]));
                docDet.ItemSDAttributes.Attribute5.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID5"]), LANRERIAConvert.ToString(dr["SubDetAttribName5"]));
                docDet.ItemSDAttributes.Attribute6.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID6"]), LANRERIAConvert.ToString(dr["SubDetAttribName6"]));
                docDet.ItemSDAttributes.Attribute7.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID7"]), LANRERIAConvert.ToString(dr["SubDetAttribName7"]));
                docDet.ItemSDAttributes.Attribute8.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID8"]), LANRERIAConvert.ToString(dr["SubDetAttribName8"]));
                docDet.ItemSDAttributes.Attribute9.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID9"]), LANRERIAConvert.ToString(dr["SubDetAttribName9"]));
                docDet.ItemSDAttributes.Attribute10.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID10"]), LANRERIAConvert.ToString(dr["SubDetAttribName10"]));
                docDet.Remark = LANRERIAConvert.ToString(dr["Remark"]);
                // For JewelleryProductionReceipt the expected delivery date is not read, so the
                // item keeps whatever value it already had.
                if (VType != LANRERIAMenuMaster.JewelleryProductionReceipt)
                    docDet.ExpectedDeliveryDate = LANRERIAConvert.ToDateTimeString(dr["ExpectedDeliveryDate"]);
                // DeliveryRequiredBy and UrgencyLevel are read for every document type.
                docDet.DeliveryRequiredBy = LANRERIAConvert.ToDateTimeString(dr["DeliveryRequiredBy"]);
                docDet.UrgencyLevel = LANRERIAConvert.ToInt32(dr["UrgencyLevel"]);
                // Units, rack and bin are id/name pairs and replace any values the item held
                // before.
                docDet.GPackUnit.SetValue(LANRERIAConvert.ToString(dr["GPackUnitID"]), LANRERIAConvert.ToString(dr["GPackUnitName"]));
                docDet.PackUnit.SetValue(LANRERIAConvert.ToString(dr["PackUnitID"]), LANRERIAConvert.ToString(dr["PackUnitName"]));
                docDet.Rack.SetValue(LANRERIAConvert.ToString(dr["RackID"]), LANRERIAConvert.ToString(dr["RackName"]));
                docDet.Bin.SetValue(LANRERIAConvert.ToString(dr["BinID"]), LANRERIAConvert.ToString(dr["BinName"]));
                // The lot code fills UniqueSerialNo as text, and the lot number fills
                // UniqueSerialValue as an integer.
                docDet.UniqueSerialNo = LANRERIAConvert.ToString(dr["JweleryLotCode"]);
                docDet.UniqueSerialValue = LANRERIAConvert.ToInt32(dr["JweleryLotNo"]);
            }
        }
        #endregion
    }
}
