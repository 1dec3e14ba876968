/*
 * Provides service endpoints on the FWDataService partial class. One endpoint issues a batch of
 * item serial numbers and records the last one issued. The others return lookup data and lists of
 * documents that are still pending, as JSON. Every method first resolves the request context with
 * APIExtendedData.GetExtendedData and returns the preset server-error object if there is none. The
 * context's db_name, and in some methods its division_id, then chooses the database and scope.
 * Data comes either from named query types through LANRERIAWebDataUtility.GetData or from SQL text
 * built here and run by FWDataFunctions.GetMiscData. Failures go back through
 * FWUtilityFunction.ReturnWithQuery, and successes put the first table into JsonDataTable and pass
 * through LANRERIAWebGenericFunction.ReturnOK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Web;

using Newtonsoft.Json;

using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        /// <summary>
        /// Builds Qty serial numbers for one item by putting the item code before a zero-padded
        /// running number. It stores the last number of the batch before it builds the list, so a
        /// failed save returns no serials. Setup or data problems come back as errors, and a valid
        /// request returns the serials as a JSON string list.
        /// </summary>
        public LANRERIAServiceRetObject GenerateSerialNo(string ItemID, int Qty)
        {
            string strErrorMsg = string.Empty;
            // This object starts as a generic server error, so any early return through
            // GetExtendedData carries that state, and it is replaced by the SetData result further
            // down.
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            // A zero or negative quantity is rejected before any database work, so later code can
            // assume at least one serial is produced.
            if (Qty < 1)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.BAD_REQUEST, "Invalid Qty"));
            }

            FCANCompanyDivisionSetup CDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(ExtendedData, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            // The company division setup says whether multi-detail attributes are defined per
            // group or per subgroup, and serials are refused entirely when the setting is
            // NotRequired.
            LANRERIAItemPropertyAtLevel eGrpLevel = CDivSetup.Inventory.SetItemMultiDetailAttributeAtLevel;
            if (eGrpLevel == LANRERIAItemPropertyAtLevel.NotRequired)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Multi Detail Attribute Not Required"));
            }

            //Get Last Serial Number
            DataSet dsItem = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectGetUniqueNumberByItemID, ExtendedData.db_name, new object[] { LANRERIAUniqueNumberType.SerialNo.GetHashCode(), ItemID }, false, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            // An empty or invalid result from the unique-number query means the ItemID matched
            // nothing, so this is reported as a bad request rather than a server error.
            if (LANRERIAValidateData.IsNotValidDataSet(dsItem))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.BAD_REQUEST, "Invalid ItemID"));
            }

            // Only the first row is read; it supplies the group and subgroup IDs, the current
            // number, the length override and the item code.
            DataRow row = dsItem.Tables[0].Rows[0];

            // The attribute setup is looked up by GroupID or SubGroupID, matching the level chosen
            // in the division setup.
            LANRERIAWebItemMultiDetailAttributeSetupInfo MultiDetail = LANRERIAWebServiceStaticData.GetMultiDetailAttributeSetup(ExtendedData, eGrpLevel == LANRERIAItemPropertyAtLevel.GroupLevel ? LANRERIAConvert.ToString(row["GroupID"]) : LANRERIAConvert.ToString(row["SubGroupID"]), out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            // A setup with no detail entries is treated the same as a missing setup.
            if (MultiDetail == null || !(MultiDetail.Detail.Count > 0))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Multi Detail Attribute Not Defined for this Group"));
            }

            // NewNo is taken as the first number to issue in this batch, and MultiDetLength as the
            // total serial length, where 0 means no item-level value.
            int lastNo = LANRERIAConvert.ToInt32(row["NewNo"]);
            int defLength = LANRERIAConvert.ToInt32(row["MultiDetLength"]);
            string itemCode = LANRERIAConvert.ToString(row["Code"]);

            // A stored 0 means no serial has been issued yet, so numbering starts at 1.
            if (lastNo == 0)
            {
                lastNo = 1;
            }

            // When the item row has no length, the length from the attribute setup is used; if
            // that is also 0, no length limit or padding applies below.
            if (defLength == 0)
            {
                defLength = MultiDetail.Length;
            }

            // The sum is done in long so that a value past int.MaxValue is caught instead of
            // wrapping; for example lastNo 2147483640 with Qty 10 gives 2147483649 and is
            // rejected.
            if ((long)lastNo + Qty - 1 > int.MaxValue)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.BAD_REQUEST, "Invalid Qty"));
            }

            // This is the highest number in the batch and the value stored back: lastNo 7 with Qty
            // 3 gives 9, so the batch is 7, 8 and 9.
            int lastNoToSet = lastNo + Qty - 1;

            if (defLength > 0)
            {
                // The check uses the highest number because it has the most digits. With item code
                // "AB12" (4 characters) and defLength 5, a batch that ends at 10 needs 4 + 2 = 6
                // characters and is refused.
                if ((itemCode.Length + (lastNoToSet.ToString()).Length) > defLength)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, LANRERIAResourceUtility.GetStringValue("", "MsgInSufficientLengthDefinedInMultiDetailAttributeSetup", StringType.Message.ToString())));
                }
            }

            //Set New No
            RetObject = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ExtendedData, new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.SaveUniqueNo, new QueryParamML[] { new QueryParamML(ParamTypeML.Int, LANRERIAUniqueNumberType.SerialNo.GetHashCode(), 0), new QueryParamML(ParamTypeML.String, LANRERIAUniqueNumberType.SerialNo.ToString(), 0), new QueryParamML(ParamTypeML.String, itemCode, 0), new QueryParamML(ParamTypeML.Int, lastNoToSet, 0) })));
            // The number is saved before the serials are built, so a failed save leaves nothing
            // issued.
            if (RetObject.ReturnCode != LANRERIAServiceError.OK)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            // Remaining is the number of digits left after the code and sets the zero-pad width. A
            // negative value (code longer than defLength), or defLength 0, gives 0, and "D0" does
            // no padding.
            int Remaining = defLength - itemCode.Length;
            if (Remaining <= 0)
            {
                Remaining = 0;
            }

            List<string> lstRet = new List<string>();
            for (int createCounter = 1; createCounter <= Qty; createCounter++)
            {
                // The "D" format pads on the left with zeros to Remaining digits and never cuts
                // digits off. With code "AB12", defLength 10 and lastNo 7, Remaining is 6 and the
                // serial is "AB12000007".
                string sno = itemCode + lastNo.ToString("D" + Remaining);

                lstRet.Add(sno);

                lastNo++;
            }

            // The serial list goes into the same object that SetData returned, so it replaces the
            // JSON on that object.
            RetObject.JsonDataTable = LANRERIAConvert.ClassToJson(lstRet);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);

        }

        /// <summary>
        /// Runs the named branch-by-state query for StateID and returns its first table. Unlike the
        /// pending-list methods here, an empty result is reported as an error ("Data Not Exist")
        /// rather than as OK with no data.
        /// </summary>
        public LANRERIAServiceRetObject GetBranchIDForState(string StateID)
        {
            LANRERIAServiceRetObject sRet = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(sRet);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(sRet);
            }

            string strErrorMsg = string.Empty;

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectBranchIDforState, ExtendedData.db_name, new object[] { StateID }, false, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Data Not Exist"));
            }

            sRet.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(sRet);
        }

        /// <summary>
        /// Lists earlier lines for a party that an alteration can be based on: delivery challan
        /// lines, invoice lines or other alteration records. Every branch selects the same column
        /// names in the same order, so the caller gets one row shape whatever the source.
        /// </summary>
        public LANRERIAServiceRetObject GetPendingAlterationDetail(FCAPOSAlterationBasedOn BasedOn, string PartyID, string VoucherID)
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            string strCommand = "";

            // Any BasedOn value not handled below leaves strCommand empty, and the method then
            // returns OK with no data.
            switch (BasedOn)
            {
                // Reads POS delivery-challan lines for the party, filtering on the enum's integer
                // value from GetHashCode. SerialNo is the first MultiDetValue1 found for each
                // detail line, and rows are sorted by date, voucher number and line sequence.
                case FCAPOSAlterationBasedOn.DeliveryChallan:
                    strCommand = @" Select Det.ID, O.ID as VoucherID, O.CombinedVNo as VoucherNo, O.VDate as VoucherDate, MstItem.Name as ItemName, Det.ItemID, Det.SubItemID, Ext.SubDetAttribID1, Ext.SubDetAttribID2, Ext.SubDetAttribID3, Ext.SubDetAttribID4, Ext.SubDetAttribID5, Ext.SubDetAttribID6, Ext.SubDetAttribID7, Ext.SubDetAttribID8, Ext.SubDetAttribID9, Ext.SubDetAttribID10, " +
                         @" (Select Top 1 MultiDetValue1 From EtDocumentMultiDetail Where DocDetailID = Det.ID) as SerialNo, Det.DocQty, Det.Rate, Det.ItemValue " +
                         @" From EtOrderFileItems Det " +
                         @" LEFT OUTER JOIN EtOrderFile O ON O.ID = Det.OrderID " +
                         @" LEFT OUTER JOIN MstItem ON MstItem.ID = Det.ItemID " +
                         @" LEFT OUTER JOIN EtDocumentDetailExtin Ext ON Ext.ID = Det.ID " +
                         @" Where Det.VType = " + LANRERIAMenuMaster.POSDeliveryChallan.GetHashCode() + " And O.PartyID = '" + LANRERIAConvert.ToGuid(PartyID) + "'" +
                         " Order By VoucherDate, VoucherNo, Det.Sequence ";

                    break;

                // Same shape as the challan branch, but reads sales bill lines, joins the header
                // through Det.VID and filters on the Sales voucher type.
                case FCAPOSAlterationBasedOn.Invoice:
                    strCommand = @" Select Det.ID, B.ID as VoucherID, B.CombinedVNo as VoucherNo, B.VDate as VoucherDate, MstItem.Name as ItemName, Det.ItemID, Det.SubItemID, Ext.SubDetAttribID1, Ext.SubDetAttribID2, Ext.SubDetAttribID3, Ext.SubDetAttribID4, Ext.SubDetAttribID5, Ext.SubDetAttribID6, Ext.SubDetAttribID7, Ext.SubDetAttribID8, Ext.SubDetAttribID9, Ext.SubDetAttribID10, " +
                        @" (Select Top 1 MultiDetValue1 From EtDocumentMultiDetail Where DocDetailID = Det.ID) as SerialNo, Det.DocQty, Det.Rate, Det.ItemValue " +
                        @" From EtBillFileItems Det " +
                        @" LEFT OUTER JOIN EtBillFile B ON B.ID = Det.VID " +
                        @" LEFT OUTER JOIN MstItem ON MstItem.ID = Det.ItemID " +
                        @" LEFT OUTER JOIN EtDocumentDetailExtin Ext ON Ext.ID = Det.ID " +
                        @" Where Det.VType = " + LANRERIAMenuMaster.Sales.GetHashCode() + " And B.PartyID = '" + LANRERIAConvert.ToGuid(PartyID) + "'" +
                        " Order By VoucherDate, VoucherNo, Det.Sequence ";

                       break;

                // Alteration records have no detail table, so this branch fills the missing
                // columns with fixed values: SubItemID null, DocQty 1, Rate and ItemValue 0. The
                // record being edited (VoucherID) is left out so it cannot be chosen as its own
                // base.
                case FCAPOSAlterationBasedOn.Alteration:
                    strCommand = @" Select A.ID, A.ID as VoucherID, A.CombinedVNo as VoucherNo, A.VDate as VoucherDate, MstItem.Name as ItemName, A.ItemID, null as SubItemID, Ext.SubDetAttribID1, Ext.SubDetAttribID2, Ext.SubDetAttribID3, Ext.SubDetAttribID4, Ext.SubDetAttribID5, Ext.SubDetAttribID6, Ext.SubDetAttribID7, Ext.SubDetAttribID8, Ext.SubDetAttribID9, Ext.SubDetAttribID10, " +
                        @" (Select Top 1 MultiDetValue1 From EtDocumentMultiDetail Where DocDetailID = A.ID) as SerialNo, 1 as DocQty, 0 as Rate, 0 as ItemValue " +
                        @" From POSEtAlteration A " +
                        @" LEFT OUTER JOIN MstItem ON MstItem.ID = A.ItemID " +
                        @" LEFT OUTER JOIN EtDocumentDetailExtin Ext ON Ext.ID = A.ID " +
                        @" Where A.PartyID = '" + LANRERIAConvert.ToGuid(PartyID) + "' And A.ID <> '" + LANRERIAConvert.ToGuid(VoucherID) + "' " +
                        @" Order By VoucherDate, VoucherNo ";

                    break;
            }

            if (string.IsNullOrWhiteSpace(strCommand))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            string strErrorMsg = string.Empty;
            DataSet ds = FWDataFunctions.GetMiscData(strCommand, ExtendedData.db_name, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            // No matching rows is a valid outcome for a pending list and returns OK with an empty
            // message and no JsonDataTable.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }

        /// <summary>
        /// Lists proforma invoices that no forwarders cargo receipt uses yet, with branch, party
        /// and shipping fields, sorted by date and voucher number.
        /// </summary>
        public LANRERIAServiceRetObject GetPendingProformaInvoiceInForwardCargoReceipt(string VoucherID)
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            // The exclusion skips the receipt being edited (ID <> VoucherID), so the invoice it
            // already holds stays in the list. The IS NOT NULL filter keeps NULLs out of the NOT
            // IN list, because in SQL a single NULL there would make NOT IN match no rows.
            string strCommand = @" Select EtOrderFile.ID, EtOrderFile.CombinedVNo, " +
                @" EtOrderFile.VDate, EtOrderFile.ItemValue, MstBranchWarehouse.Name AS Branch, MstBusinessPartner.Name AS Party, " +
                @" Ext.DispatchMode, Ext.UDF14 as GrossWeight, Ext.UDF8 as PlaceOfDelivery, Ext.UDF11 as PortOfDischarge, Ext.NoOfBoxes_Packets " +
                @" From EtOrderFile " +
                @" LEFT OUTER JOIN " +
                @" MstBusinessPartner ON EtOrderFile.PartyID = MstBusinessPartner.ID " +
                @" LEFT OUTER JOIN " +
                @" MstBranchWarehouse ON EtOrderFile.BranchID = MstBranchWarehouse.ID " +
                @" LEFT OUTER JOIN EtDocumentExtin Ext ON Ext.ID = EtOrderFile.ID " +
                @" where EtOrderFile.VType = " + LANRERIAMenuMaster.Proforma_Invoice.GetHashCode() + @" and EtOrderFile.ID not in (Select ProformaInvoiceID from EtForwardersCargoReceipt Where ProformaInvoiceID IS NOT NULL And ID <> '" + 
                        LANRERIAConvert.ToGuid(VoucherID) + "') Order By VDate, CombinedVNo ";

            if (string.IsNullOrWhiteSpace(strCommand))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            string strErrorMsg = string.Empty;
            DataSet ds = FWDataFunctions.GetMiscData(strCommand, ExtendedData.db_name, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            // An empty pending list is returned as OK without data rather than as an error.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }

        /// <summary>
        /// Lists shipping-detail records for the given branch and the request's division that no
        /// other document has taken under the ShippingInstructionWithMasterDispatchDetails mapping
        /// type.
        /// </summary>
        public LANRERIAServiceRetObject GetPendingShippingNoOnSelfSealContainer(string BranchID, string VoucherID)
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            // EtDocumentMapping links ID1 to ID2. Any ID2 mapped under this type is excluded
            // unless its ID1 is the current VoucherID, so records already linked to the voucher
            // being edited stay selectable.
            string strCommand = @" Select CRTextEtShippingDetail.ID, CRTextEtShippingDetail.ShippingNo, CRTextEtShippingDetail.VDate " +
                        @" FROM CRTextEtShippingDetail " +
                        @" Where CRTextEtShippingDetail.BranchID = '" + LANRERIAConvert.ToGuid(BranchID) + @"' " +
                        @" And CRTextEtShippingDetail.DivisionID = '" + LANRERIAConvert.ToGuid(ExtendedData.division_id) + @"' And CRTextEtShippingDetail.ID Not IN (Select ID2 From EtDocumentMapping Where Type = "+ LANRERIAMappingType.ShippingInstructionWithMasterDispatchDetails.GetHashCode() + " And ID1 <> '" + LANRERIAConvert.ToGuid(VoucherID) + "') " +
                        @" Order By VDate, ShippingNo ";

            if (string.IsNullOrWhiteSpace(strCommand))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            string strErrorMsg = string.Empty;
            DataSet ds = FWDataFunctions.GetMiscData(strCommand, ExtendedData.db_name, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }

        /// <summary>
        /// Does the same as GetPendingShippingNoOnSelfSealContainer, except that records are
        /// excluded by the ShippingInstructionWithContainerDetails mapping type.
        /// </summary>
        public LANRERIAServiceRetObject GetPendingShippingInstructionOnMasterDispatchDetail(string BranchID, string VoucherID)
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            string strCommand = @" Select CRTextEtShippingDetail.ID, CRTextEtShippingDetail.ShippingNo, CRTextEtShippingDetail.VDate " +
                        @" FROM CRTextEtShippingDetail " +
                        @" Where CRTextEtShippingDetail.BranchID = '" + LANRERIAConvert.ToGuid(BranchID) + @"' " +
                        @" And CRTextEtShippingDetail.DivisionID = '" + LANRERIAConvert.ToGuid(ExtendedData.division_id) + @"' And CRTextEtShippingDetail.ID Not IN (Select ID2 From EtDocumentMapping Where Type = " + LANRERIAMappingType.ShippingInstructionWithContainerDetails.GetHashCode() + " And ID1 <> '" + LANRERIAConvert.ToGuid(VoucherID) + "') " +
                        @" Order By VDate, ShippingNo ";

            if (string.IsNullOrWhiteSpace(strCommand))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            string strErrorMsg = string.Empty;
            DataSet ds = FWDataFunctions.GetMiscData(strCommand, ExtendedData.db_name, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }

        /// <summary>
        /// Lists delivery challans for the branch and division that no other individual dispatch
        /// detail record references through InvoiceID. It includes an Amount converted by the local
        /// rate and sorts by date.
        /// </summary>
        public LANRERIAServiceRetObject GetPendingChallanOnIndividualDispatchDetail(string BranchID, string VoucherID)
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            // Amount is ItemValue divided by LocalConvRate, and a zero rate becomes 1.0 so there
            // is no division by zero. For example, ItemValue 8300 at rate 83 gives 100, and at
            // rate 0 it gives 8300.
            string strCommand = @" Select EtDelivery.ID, EtDelivery.CurID, EtDelivery.CombinedVNo," +
                                @" EtDelivery.RefDocNo,EtDelivery.RefDate, " +
                                @" EtDelivery.VDate , (EtDelivery.ItemValue/(Case When EtDelivery.LocalConvRate <> 0 " +
                                @" then EtDelivery.LocalConvRate Else 1.0 End)) as Amount" +
                                @" FROM EtDelivery " +
                                @" Where EtDelivery.BranchID = '" + LANRERIAConvert.ToGuid(BranchID) + @"' " +
                                @" And EtDelivery.DivisionID = '" + LANRERIAConvert.ToGuid(ExtendedData.division_id) + @"'" +
                                @" And EtDelivery.VType = '" + LANRERIAMenuMaster.DeliveryChallan.GetHashCode() + @"'" +
                                @" And EtDelivery.ID Not In (Select InvoiceID From EtExportIndividualDispatchDetail Where ID <> '" + LANRERIAConvert.ToGuid(VoucherID) + @"') " +
                                @" Order By EtDelivery.VDate ";

            if (string.IsNullOrWhiteSpace(strCommand))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            string strErrorMsg = string.Empty;
            DataSet ds = FWDataFunctions.GetMiscData(strCommand, ExtendedData.db_name, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }

        /// <summary>
        /// Builds the same proforma-invoice query as GetPendingProformaInvoiceInForwardCargoReceipt
        /// and returns it in the same way, with an empty result as OK without data.
        /// </summary>
        public LANRERIAServiceRetObject GetPendingShippingDetail(string VoucherID)
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            string strCommand = @" Select EtOrderFile.ID, EtOrderFile.CombinedVNo, " +
                @" EtOrderFile.VDate, EtOrderFile.ItemValue, MstBranchWarehouse.Name AS Branch, MstBusinessPartner.Name AS Party, " +
                @" Ext.DispatchMode, Ext.UDF14 as GrossWeight, Ext.UDF8 as PlaceOfDelivery, Ext.UDF11 as PortOfDischarge, Ext.NoOfBoxes_Packets " +
                @" From EtOrderFile " +
                @" LEFT OUTER JOIN MstBusinessPartner ON EtOrderFile.PartyID = MstBusinessPartner.ID " +
                @" LEFT OUTER JOIN MstBranchWarehouse ON EtOrderFile.BranchID = MstBranchWarehouse.ID " +
                @" LEFT OUTER JOIN EtDocumentExtin Ext ON Ext.ID = EtOrderFile.ID " +
                @" where EtOrderFile.VType = " + LANRERIAMenuMaster.Proforma_Invoice.GetHashCode() + @" and EtOrderFile.ID not in (Select ProformaInvoiceID from EtForwardersCargoReceipt Where ProformaInvoiceID IS NOT NULL And ID <> '" +
                LANRERIAConvert.ToGuid(VoucherID) + "') Order By VDate, CombinedVNo ";

            if (string.IsNullOrWhiteSpace(strCommand))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            string strErrorMsg = string.Empty;
            DataSet ds = FWDataFunctions.GetMiscData(strCommand, ExtendedData.db_name, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }

        /// <summary>
        /// Returns the distinct values already entered in five text fields of forwarders cargo
        /// receipts, so they can be offered as suggestions.
        /// </summary>
        public LANRERIAServiceRetObject GetUDFListInForwardCargoReceipt()
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            // Each column is tagged with a fixed UDFType so callers can split the single list: 0
            // vessel and voyage, 1 place of receipt, 2 port of loading, 3 port of discharge, 4
            // place of delivery. UNION also removes duplicate (UDF, UDFType) pairs, and no order
            // is requested.
            string strCommand = @" Select Distinct VesselAndVoyage as UDF, 0 as UDFType From EtForwardersCargoReceipt " +
                @" union " +
                @" Select Distinct PlaceOfReceipt as UDF, 1 as UDFType From EtForwardersCargoReceipt " +
                @" union " +
                @" Select Distinct PortOfLoading as UDF, 2 as UDFType From EtForwardersCargoReceipt " +
                @" union " +
                @" Select Distinct PortOfDischarge as UDF, 3 as UDFType From EtForwardersCargoReceipt " +
                @" union " +
                @" Select Distinct PlaceOfDelivery as UDF, 4 as UDFType From EtForwardersCargoReceipt";

            if (string.IsNullOrWhiteSpace(strCommand))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            string strErrorMsg = string.Empty;
            DataSet ds = FWDataFunctions.GetMiscData(strCommand, ExtendedData.db_name, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }

        /// <summary>
        /// Passes the kitty balance lookup to FWDataFunctions.GetPOSKittyBalance, using the request
        /// context and an empty final argument, and returns the resulting table as JSON.
        /// </summary>
        public LANRERIAServiceRetObject GetPOSKittyBalance(string BranchID, string ItemID, string VoucherID, string VoucherDate, FCAPOSSaleMode POSSalesMode)
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            string strErrorMsg = string.Empty;
            DataTable dt = FWDataFunctions.GetPOSKittyBalance(ExtendedData, BranchID, ItemID, VoucherID, VoucherDate, POSSalesMode, "", out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            // This lookup returns a DataTable, not a DataSet, so it is checked with the table
            // validator; an empty table means OK with no data.
            if (LANRERIAValidateData.IsNotValidDataTable(dt))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(dt);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }

        /// <summary>
        /// Fetches the document types for the reversal journal with a named query and returns the
        /// first table, reporting no rows as an error.
        /// </summary>
        public LANRERIAServiceRetObject GetDocumentTypeInReversalJournal()
        {
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObject);

            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            string strErrorMsg = string.Empty;
            // The company database name from server configuration is passed as the query's only
            // parameter, while db_name from the request still picks the database the query runs
            // on.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectDocumentTypeInRevJournal, ExtendedData.db_name, new object[] { LANRERIAWebServerConfiguration.GetCompanyDBName() }, false, out strErrorMsg);
            if (!string.IsNullOrWhiteSpace(strErrorMsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, strErrorMsg));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVER_PROCESSING_ERROR, "Data Not Exist"));
            }

            RetObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }
    }
}
