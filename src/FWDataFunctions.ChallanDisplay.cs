/*
 * Builds a challan object for one document ID from a single query result and returns it, or
 * returns null with the reason in strErrorInfo. The first row of table 0 fills the header, and
 * every row of that same table, including the first, becomes one item line. Shared display helpers
 * then add multi-unit, batch, linkage, processed-quantity, extra line, provisional-expense and
 * voucher data. Each call reports failure through strErrorInfo, and each check after it stops the
 * build at the first non-blank message. An exception anywhere in the try block also ends in null,
 * with its message copied into strErrorInfo.
 */
using System;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Callers should test the result for null and then read strErrorInfo. CopyDocumentMode
        /// blanks every detail ID to Guid.Empty and is passed on to the multi-detail, batch,
        /// linkage and processed-quantity helpers. Vtype is stored on the header and passed to the
        /// item UI lookup and most helpers. ID is the key for the main query and for every helper
        /// that takes it.
        /// </summary>
        internal static LANRERIAWebChallanInfo Display_Challan(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, Boolean CopyDocumentMode, out string strErrorInfo)
        {
            // Gives the out parameter a value on every path. Each later call reassigns it, so a
            // check always reads the message from the call just before it.
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject objLANRERIAServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Info, "Error");

            try
            {
                // ID is the only query parameter. Header and detail columns come back in one
                // table, so each row repeats the header columns next to its own line columns.
                DataSet objDataSet = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtDelivery, apiData.db_name, new Object[] { ID }, false, out strErrorInfo, true);
                // A query error is checked before the dataset itself, so the query's own message
                // is returned rather than the generic one below.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                if (LANRERIAValidateData.IsNotValidDataSet(objDataSet)) { strErrorInfo = "Data not Exist"; return null; }

                // The company/division setup is only used for the item rate decimals at the detail
                // loop. It is loaded before any object is built, so a failure here costs nothing.
                FCANCompanyDivisionSetup CompanyDivisionSetupINFO = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }

                LANRERIAWebChallanInfo objChallanInfo = new LANRERIAWebChallanInfo();
                // Header values come from row 0 only. The header columns in the other rows are
                // never read.
                DataRow dr = objDataSet.Tables[0].Rows[0];
                // A stored rate of 0 becomes 1, so the conversions below never get a zero rate.
                // For example, 0 gives 1, and 82.5 stays 82.5. The column is read twice: once for
                // the test and once for the value.
                double LocalConvRate = LANRERIAConvert.ToDouble(dr["LocalConvRate"]) == 0 ? 1 : LANRERIAConvert.ToDouble(dr["LocalConvRate"]);
                objChallanInfo.CommonInfo.ID = ID;
                objChallanInfo.CommonInfo.VType = Vtype;
                objChallanInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAConvert.ToString(dr["BranchName"]));
                objChallanInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]), LANRERIAConvert.ToString(dr["DivisionName"]));
                objChallanInfo.Godown.SetValue(LANRERIAConvert.ToString(dr["GodownID"]), LANRERIAConvert.ToString(dr["GodownName"]));
                objChallanInfo.ToBranch.SetValue(LANRERIAConvert.ToString(dr["ToBranchID"]), LANRERIAConvert.ToString(dr["ToBranchName"]));
                objChallanInfo.ToGodown.SetValue(LANRERIAConvert.ToString(dr["ToGodownID"]), LANRERIAConvert.ToString(dr["ToGodownName"]));
                objChallanInfo.Brand.SetValue(LANRERIAConvert.ToString(dr["BrandID"]), LANRERIAConvert.ToString(dr["BrandName"]));
                objChallanInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                // The voucher number reads its own columns straight from the row, not through
                // fields set here.
                objChallanInfo.CommonInfo.VNo.Display(dr);
                objChallanInfo.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(dr["RefDocNo"]);
                objChallanInfo.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(dr["RefDate"]);
                objChallanInfo.PartyInfo.DueDate = LANRERIAConvert.ToDateTimeString(dr["DueDate"]);
                objChallanInfo.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAConvert.ToString(dr["PartyName"]));
                objChallanInfo.SubParty.SetValue(LANRERIAConvert.ToString(dr["SubPartyID"]), LANRERIAConvert.ToString(dr["SubPartyName"]));
                objChallanInfo.GSTType = LANRERIAConvert.ToInt32(dr["GSTType"]);
                objChallanInfo.LogisticInfo.Distance = LANRERIAConvert.ToInt32(dr["Distance"]);
                objChallanInfo.DocumentPostingGL.PostingGL.SetValue(LANRERIAConvert.ToString(dr["GLID"]), LANRERIAConvert.ToString(dr["GLName"]));
                objChallanInfo.DocumentPostingGL.PostingSL.SetValue(LANRERIAConvert.ToString(dr["SLID"]), LANRERIAConvert.ToString(dr["SLName"]));
                objChallanInfo.DocumentPostingGL.InventoryGL.SetValue(LANRERIAConvert.ToString(dr["InventoryGLID"]), LANRERIAConvert.ToString(dr["InventoryGLName"]));
                objChallanInfo.DocumentPostingGL.InventorySL.SetValue(LANRERIAConvert.ToString(dr["InventorySLID"]), LANRERIAConvert.ToString(dr["InventorySLName"]));
                objChallanInfo.DocumentPostingGL.COGSGL.SetValue(LANRERIAConvert.ToString(dr["COSGLID"]), LANRERIAConvert.ToString(dr["COSGLName"]));
                objChallanInfo.DocumentPostingGL.COGSSL.SetValue(LANRERIAConvert.ToString(dr["COSSLID"]), LANRERIAConvert.ToString(dr["COSSLName"]));
                objChallanInfo.Currency.SetValue(LANRERIAConvert.ToString(dr["CurID"]), LANRERIAConvert.ToString(dr["CurName"]));
                objChallanInfo.ConvRate = LocalConvRate;
                objChallanInfo.PartyInfo.Salesman.SetValue(LANRERIAConvert.ToString(dr["SalesmanID"]), LANRERIAConvert.ToString(dr["SalesmanName"]));
                objChallanInfo.PartyInfo.Agent.SetValue(LANRERIAConvert.ToString(dr["AgentID"]), LANRERIAConvert.ToString(dr["AgentName"]));
                objChallanInfo.PartyInfo.PartyGSTNo = LANRERIAConvert.ToString(dr["GSTIN"]);
                objChallanInfo.PartyInfo.PartyGSTDate = LANRERIAConvert.ToDateTimeString(dr["GSTEffectiveFrom"]);
                // The stored integer is cast to the enum without checking that it names a defined
                // member.
                objChallanInfo.CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(dr["MasterApprovalStatus"]);
                // Reads the currency id set a few lines above, so the Currency assignment must
                // stay before this line. CurrID and LocalConvRate are reused by every amount
                // conversion in the header and the detail loop.
                Guid CurrID = LANRERIAConvert.ToGuid(objChallanInfo.Currency.id);
                // Each stored amount goes through ToTransCurrency with the same rate and currency.
                // The block below repeats this pattern once per amount column.
                objChallanInfo.BillingInfo.SaleValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["SalesValue"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Taxable = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["TaxableAmt"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.TaxAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["TaxAmount"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Discount1Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Discount1"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Discount2Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Discount2"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc1Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc1"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc2Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc2"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc3Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc3"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc4Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc4"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc5Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc5"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc6Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc6"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc7Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc7"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc8Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc8"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc9Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc9"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.Misc10Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc10"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.AssessibleValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["AssessibleValue"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.TCSValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["TCS"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.BillAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["BillAmount"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.RoundOffValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["RoundOff"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.TaxCode.SetValue(LANRERIAConvert.ToString(dr["TaxID"]), LANRERIAConvert.ToString(dr["TaxName"]));
                // CardDiscount is filled from the PromDiscount2 column, while PromDiscount1 maps
                // to its same-named property. Keep this pairing if the query columns change.
                objChallanInfo.BillingInfo.CardDiscount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["PromDiscount2"]), LocalConvRate, CurrID);
                objChallanInfo.BillingInfo.PromDiscount1 = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["PromDiscount1"]), LocalConvRate, CurrID);
                // Advance, both retentions and RetentionOther are not assigned anywhere in this
                // method before this line. The result is BillAmount minus whatever those
                // properties hold on a new object. For example, BillAmount 1000, advance 200,
                // retention1 50 and the rest 0 give 750.
                objChallanInfo.BillingInfo.BillNetAmount = (objChallanInfo.BillingInfo.BillAmount - objChallanInfo.BillingInfo.AdvanceAmount - objChallanInfo.BillingInfo.Retention1Amount - objChallanInfo.BillingInfo.Retention2Amount - objChallanInfo.BillingInfo.RetentionOther);
                objChallanInfo.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Narration"]);
                // Runs after the header is filled because it receives the header, UDF, logistic,
                // party and billing sub-objects. It gets null for its remaining input. Its result
                // replaces DocumentExtraInfo.
                objChallanInfo.DocumentExtraInfo = LANRERIAWebSaveDisplayCommonFunction.DisplayDocumentExtin(apiData, objChallanInfo.CommonInfo, objChallanInfo.DocumentUDF,
                     objChallanInfo.LogisticInfo, objChallanInfo.PartyInfo, objChallanInfo.BillingInfo, null, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }

                // Walks the same rows as the header, so row 0 yields both the header and the first
                // item line.
                DataRowCollection drCollection = objDataSet.Tables[0].Rows;
                // The rate decimals come from the company/division setup loaded earlier and are
                // applied only to the line Rate.
                LANRERIAItemRateDecimal ItemRateDecimalINFO = CompanyDivisionSetupINFO.Inventory.ItemRateDecimal;
                foreach (DataRow drObject in drCollection)
                {
                    LANRERIAWebDocItemDetail objDetail = new LANRERIAWebDocItemDetail();
                    // In copy mode each line gets the empty Guid as its ID, so no line keeps a
                    // stored DetailID. Otherwise the stored DetailID is kept.
                    objDetail.ID = CopyDocumentMode ? Guid.Empty.ToString() : LANRERIAConvert.ToString(drObject["DetailID"]);
                    objDetail.Item.SetValue(LANRERIAConvert.ToString(drObject["ItemID"]), LANRERIAConvert.ToString(drObject["ItemName"]));
                    objDetail.SubItem.SetValue(LANRERIAConvert.ToString(drObject["SubItemID"]), LANRERIAConvert.ToString(drObject["SubItemName"]));
                    objDetail.UPC.SetValue(LANRERIAConvert.ToString(drObject["UPCID"]), LANRERIAConvert.ToString(drObject["UPCName"]));
                    objDetail.Godown.SetValue(LANRERIAConvert.ToString(drObject["DetGodownID"]), LANRERIAConvert.ToString(drObject["DetGodownName"]));
                    objDetail.DocQty = LANRERIAConvert.ToDouble(drObject["DocQty"]);
                    objDetail.StkQty = LANRERIAConvert.ToDouble(drObject["StockQty"]);
                    objDetail.GPackQty = LANRERIAConvert.ToDouble(drObject["GPQty"]);
                    objDetail.PackQty = LANRERIAConvert.ToDouble(drObject["PackQty"]);
                    // Rate goes through ToRate, which also takes the item rate decimals, not
                    // ToTransCurrency like the amounts.
                    objDetail.Rate = LANRERIAConvert.ToRate(ItemRateDecimalINFO, LANRERIAConvert.ToDouble(drObject["Rate"]), LocalConvRate, CurrID);
                    // ItemValue feeds both Amount here and the line's BillingInfo.SaleValue
                    // further down, with the same conversion.
                    objDetail.Amount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["ItemValue"]), LocalConvRate, CurrID);
                    objDetail.BilledQty = LANRERIAConvert.ToDouble(drObject["BilledQty"]);
                    objDetail.ShortExcess = LANRERIAConvert.ToDouble(drObject["Excess"]);
                    // Looks up UI properties once per row for the row's item and sub-item ids, set
                    // a few lines above. Identical items are looked up again on each row.
                    objDetail.ItemUIProperty = LANRERIAWebGetItemInfo.DisplayItemUIProperty(apiData, Vtype, objDetail.Item.id, objDetail.SubItem.id, out strErrorInfo);
                    objDetail.DocUnit.SetValue(LANRERIAConvert.ToString(drObject["UnitID"]), LANRERIAConvert.ToString(drObject["UnitName"]));
                    objDetail.LineLevelPostingGL.PostingGL.SetValue(LANRERIAConvert.ToString(drObject["GLIDDet"]), LANRERIAConvert.ToString(drObject["GLNameDet"]));
                    objDetail.LineLevelPostingGL.PostingSL.SetValue(LANRERIAConvert.ToString(drObject["SLIDDet"]), LANRERIAConvert.ToString(drObject["SLNameDet"]));
                    objDetail.LineLevelPostingGL.InventoryGL.SetValue(LANRERIAConvert.ToString(drObject["InvGLIDDet"]), LANRERIAConvert.ToString(drObject["InvGLNameDet"]));
                    objDetail.LineLevelPostingGL.InventorySL.SetValue(LANRERIAConvert.ToString(drObject["InvSLIDDet"]), LANRERIAConvert.ToString(drObject["InvSLNameDet"]));
                    objDetail.LineLevelPostingGL.COGSGL.SetValue(LANRERIAConvert.ToString(drObject["COSGLIDDet"]), LANRERIAConvert.ToString(drObject["COSGLNameDet"]));
                    objDetail.LineLevelPostingGL.COGSSL.SetValue(LANRERIAConvert.ToString(drObject["COSSLIDDet"]), LANRERIAConvert.ToString(drObject["COSSLNameDet"]));
                    // Line-level billing amounts read the Det-suffixed columns, except SaleValue,
                    // which reuses ItemValue. All use the same rate and currency as the header.
                    objDetail.BillingInfo.SaleValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["ItemValue"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Taxable = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["TaxableAmtDet"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.TaxCode.SetValue(LANRERIAConvert.ToString(drObject["TaxIDDet"]), LANRERIAConvert.ToString(drObject["TaxNameDet"]));
                    objDetail.BillingInfo.TaxAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["TaxAmountDet"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Discount1Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Discount1Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Discount2Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Discount2Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc1Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc1Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc2Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc2Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc3Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc3Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc4Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc4Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc5Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc5Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc6Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc6Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc7Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc7Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc8Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc8Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc9Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc9Det"]), LocalConvRate, CurrID);
                    objDetail.BillingInfo.Misc10Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["Misc10Det"]), LocalConvRate, CurrID);
                    objDetail.MRP = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drObject["MRP"]), LocalConvRate, CurrID);
                    // Multiplies the raw stored MRP by DocQty without ToTransCurrency, while MRP
                    // on the line above is converted. For example, MRP 50 and DocQty 3 give 150.
                    objDetail.MRPValue = LANRERIAConvert.ToDouble(drObject["MRP"]) * LANRERIAConvert.ToDouble(drObject["DocQty"]);
                    // The stored integer is cast to the document status enum without a range
                    // check.
                    LANRERIADocumentStatus DetailRowStatus = (LANRERIADocumentStatus)LANRERIAConvert.ToInt32(drObject["RowStatus"]);
                    objDetail.RowStatus = DetailRowStatus;
                    // Lines are added in table row order, and the helpers below receive this list
                    // in that order.
                    objChallanInfo.Detail.Add(objDetail);
                }
                // The helpers from here on run only after the loop, because they receive the
                // finished Detail list. The ones that take it get CopyDocumentMode as well, so
                // copied lines are handled alike.
                DataTable dtMultiUOMInfo = LANRERIAWebSaveDisplayCommonFunction.DisplayMultiDetail(apiData, ID, Vtype, CopyDocumentMode, objChallanInfo.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                // Batch data is attached to the same Detail list. Its message is checked right
                // after, before the next call overwrites strErrorInfo.
                LANRERIAWebSaveDisplayCommonFunction.DisplayBatchInfo(apiData, ID, Vtype, CopyDocumentMode, objChallanInfo.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                // Linkage is read in the In direction, and its result becomes ParentDocumentOnUI.
                objChallanInfo.ParentDocumentOnUI = LANRERIAWebSaveDisplayCommonFunction.DisplayLinkage(apiData, ID, Vtype, LANRERIAServiceInOutType.In, CopyDocumentMode, objChallanInfo.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                // Receives the header voucher status object along with the lines.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLinkageProcessedQty(apiData, ID, Vtype, CopyDocumentMode, objChallanInfo.Detail, objChallanInfo.CommonInfo.VoucherStatusInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                // Gets the same LocalConvRate and CurrID as the loop, so extra line amounts use
                // the same conversion as the rest of the document.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLineItemExtinDetail(apiData, Vtype, ID, LocalConvRate, CurrID, objChallanInfo.Detail, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                // Provisional expenses are loaded by document ID only. They do not take the Detail
                // list or the copy flag.
                objChallanInfo.ProvisionalExpenseList = LANRERIAWebSaveDisplayCommonFunction.DisplayProvisionalExpenses(apiData, ID, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                // Runs last. It gets authorization input built from the finished challan, so it
                // sees every field filled above. The trailing argument is passed as false.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, objChallanInfo.InputFor_VoucherAuthorizationInfo(), objChallanInfo.CommonInfo, out strErrorInfo, false);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                // Reached only when every step has left strErrorInfo blank.
                return objChallanInfo;
            }
            catch (Exception exp)
            { strErrorInfo = exp.Message; return null; }
        }
    }
}
