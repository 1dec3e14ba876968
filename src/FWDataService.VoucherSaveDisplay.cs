/*
 * Exposes service endpoints that save, preview finance posting for, and display several voucher
 * types. It also offers a ledger-detail validator and a routine that turns a bank statement line
 * into a saved bank payment voucher. Every public method starts the same way: reject a null
 * argument with InvalidInput, create a Failure reply, and pass that reply to
 * APIExtendedData.GetExtendedData to obtain the request context. If no context comes back, that
 * same Failure reply is returned. Most methods then delegate to FWDataFunctions and wrap the
 * result with FWUtilityFunction.ReturnWithQuery. Display methods catch exceptions, turn helper
 * warnings into Failure replies, and on success put the document, serialized to JSON, in
 * JsonDataTable and return it through ReturnOK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;
using FCAIntUtility; using LANRERIAIntUtility;
using MySql.Data.MySqlClient;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        #region Market Place Payment

        /// <summary>
        /// Saves or updates a market place payment by handing the request context and the info to
        /// FWDataFunctions.SaveUpdate_MarketPlacePayment with false as the last argument; the
        /// routine's reply is passed back through ReturnWithQuery unchanged.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_MarketPlacePayment(LANRERIAWebMarketPlacePaymentInfo info)
        {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            // The reply starts as a Failure with a generic "Error" text, so when GetExtendedData
            // yields no context this object is what the caller receives.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_MarketPlacePayment(ext, info, false));
        }

        /// <summary>
        /// Shares the save routine with SaveUpdate_MarketPlacePayment and differs only in passing
        /// true as the last argument, so input checks added to one should be mirrored in the other.
        /// </summary>
        public LANRERIAServiceRetObject GetFinancePosting_MarketPlacePayment(LANRERIAWebMarketPlacePaymentInfo info)
        {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_MarketPlacePayment(ext, info, true));
        }

        /// <summary>
        /// Only a null ID is rejected here; an empty or blank ID is forwarded to the loader as is,
        /// together with CopyDocumentMode.
        /// </summary>
        public LANRERIAServiceRetObject Display_MarketPlacePayment(string ID, bool CopyDocumentMode)
        {
            if (ID == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            // Helpers report problems through this out parameter; any text that is not whitespace
            // is treated as failure and becomes the returned message.
            string warningMessage = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            try {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null) {
                    return FWUtilityFunction.ReturnWithQuery(ret);
                }
                LANRERIAWebMarketPlacePaymentInfo info = FWDataFunctions.Display_MarketPlacePayment(ext, ID, CopyDocumentMode, out warningMessage);
                // Fails when the loader returns no info or reports a warning; if info is null
                // while warningMessage is empty, the Failure reply carries an empty message.
                if (info == null || !string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                // The serialized document travels in JsonDataTable of the reply that was created
                // as a Failure; ReturnOK builds the final reply from it.
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex) {
                // Any exception thrown while loading or serializing is reduced to its Message text
                // in a Failure reply, so the caller sees no stack or exception type.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, ex.Message));
            }
        }
        #endregion Market Place Payment

        #region ENQUIRY
        /// <summary>
        /// Enquiry save takes no posting flag, unlike the market place payment and journal voucher
        /// saves in this file.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_Enquiry(LANRERIAWebEnquiryInfo info)
        {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_Enquiry(ext, info));
        }

        /// <summary>
        /// Vtype is forwarded to the enquiry loader, so the same endpoint can serve more than one
        /// voucher type.
        /// </summary>
        public LANRERIAServiceRetObject Display_Enquiry(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            if (ID == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            string warningMessage = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            try {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null) {
                    return FWUtilityFunction.ReturnWithQuery(ret);
                }
                LANRERIAWebEnquiryInfo info = FWDataFunctions.Display_Enquiry(ext, Vtype, ID, CopyDocumentMode, out warningMessage);
                if (info == null || !string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                // Only the enquiry display calls SetDefaultValuesAndCleanData, and it does so
                // after the load succeeds and before serialization, so the JSON reflects the
                // adjusted values.
                info.SetDefaultValuesAndCleanData();
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, ex.Message));
            }
        }
        #endregion ENQUIRY

        #region PDC Received..

        /// <summary>
        /// Saves or updates a PDC received document through FWDataFunctions, with the same guard
        /// sequence as the other saves.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PDCReceived(LANRERIAWebPDCReceivedInfo info)
        {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_PDCReceived(ext, info));
        }

        /// <summary>
        /// Loads a PDC received document by ID; the null, warning and exception handling matches
        /// Display_MarketPlacePayment.
        /// </summary>
        public LANRERIAServiceRetObject Display_PDCReceived(string ID, bool CopyDocumentMode)
        {
            if (ID == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            string warningMessage = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            try {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null) {
                    return FWUtilityFunction.ReturnWithQuery(ret);
                }
                LANRERIAWebPDCReceivedInfo info = FWDataFunctions.Display_PDCReceived(ext, ID, CopyDocumentMode, out warningMessage);
                if (info == null || !string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, ex.Message));
            }
        }
        #endregion PDC Received..

        #region Material Requisition

        public LANRERIAServiceRetObject SaveUpdate_MaterialRequisition(LANRERIAWebMaterialRequisitionInfo info)
        {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_MaterialRequisition(ext, info));
        }

        /// <summary>
        /// Builds the material requisition in place instead of delegating. It loads the company
        /// division setup, queries one dataset for the ID, and fills the header from the first row
        /// and one detail item from each row. It then runs a fixed chain of shared display helpers,
        /// and any warning from any step returns at once and discards the partly built info.
        /// </summary>
        public LANRERIAServiceRetObject Display_MaterialRequisition(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            if (ID == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            string warningMessage = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            try {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null) {
                    return FWUtilityFunction.ReturnWithQuery(ret);
                }
                // The division setup is fetched before the document so that a setup failure stops
                // the call early; it is needed later for the item rate precision.
                FCANCompanyDivisionSetup divisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(ext, out warningMessage);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                // The query takes the ID as its only parameter. Header columns and detail columns
                // are both read from Tables[0], so every row carries the header values next to its
                // own line values.
                DataSet data = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtRequisition, ext.db_name, new object[] { ID }, false, out warningMessage, true);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                // The dataset is checked before Rows[0] is read below; a dataset reported as
                // invalid gives a Failure with "Data Not Exist" instead of an index exception.
                if (LANRERIAValidateData.IsNotValidDataSet(data)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Data Not Exist"));
                }

                LANRERIAWebMaterialRequisitionInfo info = new LANRERIAWebMaterialRequisitionInfo();
                // Header fields are taken once from the first row; the values repeated on the
                // other rows are not read again.
                DataRow header = data.Tables[0].Rows[0];
                // Stays Guid.Empty until it is parsed from the currency id below, and is then used
                // by every rate and amount conversion and by DisplayLineItemExtinDetail.
                Guid currencyID = Guid.Empty;
                // The rate is read from the stored header; if that is zero the rate falls back to 1,
                // keeping the rate and amount conversions below from dividing or multiplying by zero.
                double convRate = LANRERIAConvert.ToDouble(header["ConvRate"]) != 0d ? LANRERIAConvert.ToDouble(header["ConvRate"]) : 1d;

                // ID and VType come from the method arguments, not from the row, so the returned
                // document reflects what the caller asked for.
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(header["DivisionID"]), LANRERIAConvert.ToString(header["DivisionName"]));
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(header["BranchID"]), LANRERIAConvert.ToString(header["BranchName"]));
                info.Department.SetValue(LANRERIAConvert.ToString(header["DeptID"]), LANRERIAConvert.ToString(header["DeptName"]));
                info.Party.SetValue(LANRERIAConvert.ToString(header["PartyID"]), LANRERIAConvert.ToString(header["PartyName"]));
                // SuggestedVendor is filled from the same PartyID and PartyName columns as Party,
                // so on display both always hold the same value.
                info.SuggestedVendor.SetValue(LANRERIAConvert.ToString(header["PartyID"]), LANRERIAConvert.ToString(header["PartyName"]));
                info.OnBranch.SetValue(LANRERIAConvert.ToString(header["ToBranchID"]), LANRERIAConvert.ToString(header["ToBranchName"]));
                info.Currency.SetValue(LANRERIAConvert.ToString(header["CurID"]), LANRERIAConvert.ToString(header["CurName"]));
                // Parsed from the id string that was just set on Currency, so the header's CurID
                // drives all later currency conversions.
                currencyID = LANRERIAConvert.ToGuid((object)info.Currency.id);
                info.Brand.SetValue(LANRERIAConvert.ToString(header["BrandID"]), LANRERIAConvert.ToString(header["BrandName"]));
                // Only the godown id is set; no name column is read for the header godown.
                info.Godown.SetValue(LANRERIAConvert.ToString(header["GodownID"]));
                // The voucher number object reads its own columns from the header row.
                info.CommonInfo.VNo.Display(header);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(header["VDate"]);
                info.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(header["RefDocNo"]);
                info.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(header["RefDate"]);
                info.RequisitionBy.SetValue(LANRERIAConvert.ToString(header["UserID"]), LANRERIAConvert.ToString(header["UserName"]));
                // The stored rate is the one after the zero fallback, so a header ConvRate of 0 is
                // shown as 1.
                info.ConvRate = convRate;
                info.CommonInfo.Narration = LANRERIAConvert.ToString(header["Narration"]);

                // Billing charges and cenvat info are passed as typed nulls; the document UDF,
                // logistic and party objects on info are passed in for this helper to work on.
                info.DocumentExtin = LANRERIAWebSaveDisplayCommonFunction.DisplayDocumentExtin(ext, info.CommonInfo, info.DocumentUDF, info.LogisticInfo, info.PartyInfo, (LANRERIAWebBillingCharges)null, (LANRERIAWebDocumentCenvatInfo)null, out warningMessage);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }

                // The division's item rate precision is handed to ToRate for every line.
                LANRERIAItemRateDecimal rateDecimal = divisionSetup.Inventory.ItemRateDecimal;
                DataTable multiDetail;
                // Produces one detail item per row, in the order the rows come back from the
                // query.
                foreach (DataRow row in data.Tables[0].Rows) {
                    LANRERIAWebDocItemDetail item = new LANRERIAWebDocItemDetail();
                    item.ID = LANRERIAConvert.ToString(row["DetailID"]);
                    item.Item.SetValue(LANRERIAConvert.ToString(row["ItemID"]), LANRERIAConvert.ToString(row["ItemName"]));
                    item.DocUnit.SetValue(LANRERIAConvert.ToString(row["UnitID"]), LANRERIAConvert.ToString(row["UnitName"]));
                    item.SubItem.SetValue(LANRERIAConvert.ToString(row["SubItemID"]), LANRERIAConvert.ToString(row["SubItemName"]));
                    // Item UI properties are looked up per line using the item and sub-item ids
                    // just set, so these must be assigned first; a warning here aborts the whole
                    // display.
                    item.ItemUIProperty = LANRERIAWebGetItemInfo.DisplayItemUIProperty(ext, Vtype, item.Item.id, item.SubItem.id, out warningMessage);
                    if (!string.IsNullOrWhiteSpace(warningMessage)) {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                    }
                    item.UPC.SetValue(LANRERIAConvert.ToString(row["UPCID"]), LANRERIAConvert.ToString(row["UPCName"]));
                    // DocQty and StkQty are both read from StockQty, so on display the document
                    // quantity always equals the stock quantity.
                    item.DocQty = LANRERIAConvert.ToDouble(row["StockQty"]);
                    item.StkQty = LANRERIAConvert.ToDouble(row["StockQty"]);
                    item.GPackQty = LANRERIAConvert.ToDouble(row["GPQty"]);
                    item.PackQty = LANRERIAConvert.ToDouble(row["PackQty"]);
                    item.ForceCloseQty = LANRERIAConvert.ToDouble(row["ForceCloseQty"]);
                    // Rate and Amount pass through conversion with the header rate and currency,
                    // and Rate also uses the precision setting; quantities and the cost sheet
                    // figures below are copied without conversion.
                    item.Rate = LANRERIAConvert.ToRate(rateDecimal, LANRERIAConvert.ToDouble(row["Rate"]), convRate, currencyID);
                    item.Amount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(row["ItemValue"]), convRate, currencyID);
                    item.Godown.SetValue(LANRERIAConvert.ToString(row["DetGodownID"]), LANRERIAConvert.ToString(row["DetGodownName"]));
                    item.ItemDetailCustomFields.POItemID = LANRERIAConvert.ToString(row["POItemID"]);
                    item.ItemDetailCustomFields.ProcessRemark = LANRERIAConvert.ToString(row["ProcessRemark"]);
                    item.ItemDetailCustomFields.ProcessStatus = LANRERIAConvert.ToInt32(row["ProcessStatus"]);
                    item.ItemDetailCustomFields.ProcessDate = LANRERIAConvert.ToDateTimeString(row["ProcessDate"]);
                    item.ItemDetailCustomFields.ProcessBy.id = LANRERIAConvert.ToString(row["ProcessBy"]);
                    // The AgainstRMIssue link is filled from the ParentReqDetID column.
                    item.ItemDetailCustomFields.AgainstRMIssue.id = LANRERIAConvert.ToString(row["ParentReqDetID"]);
                    item.ItemDetailCustomFields.GarBuyerOrderID = LANRERIAConvert.ToString(row["GarBuyerOrderID"]);
                    item.ItemDetailCustomFields.CostSheetCurrency.id = LANRERIAConvert.ToString(row["CS_CurrencyID"]);
                    item.ItemDetailCustomFields.CostSheetConvRate = LANRERIAConvert.ToDouble(row["CS_ConvRate"]);
                    item.ItemDetailCustomFields.CostSheetRate = LANRERIAConvert.ToDouble(row["CS_CurRate"]);
                    item.ItemDetailCustomFields.CostSheetCDPer = LANRERIAConvert.ToDouble(row["CS_CDPer"]);
                    item.ItemDetailCustomFields.MainItemID = LANRERIAConvert.ToString(row["GarMainItemID"]);
                    item.ItemDetailCustomFields.MainSubItemID = LANRERIAConvert.ToString(row["GarMainSubItemID"]);
                    item.ItemDetailCustomFields.ProcessID = LANRERIAConvert.ToString(row["GarProcessID"]);
                    item.ItemDetailCustomFields.ProcessRate = LANRERIAConvert.ToDouble(row["GarProcessRate"]);
                    item.ItemDetailCustomFields.MainQty = LANRERIAConvert.ToDouble(row["GarMainQty"]);
                    // RowStatus is stored as an integer and cast straight to the enum.
                    item.RowStatus = (LANRERIADocumentStatus)LANRERIAConvert.ToInt32(row["RowStatus"]);
                    // The shared helpers below work on this Detail list, so they have to run after
                    // the loop has filled it.
                    info.Detail.Add(item);
                }

                // The table returned here is kept and passed to DisplayRawFinishDetail later, so
                // this call must stay ahead of that one.
                multiDetail = LANRERIAWebSaveDisplayCommonFunction.DisplayMultiDetail(ext, ID, Vtype, CopyDocumentMode, info.Detail, out warningMessage);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                // Linkage is loaded with the In direction for the same ID and voucher type.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLinkage(ext, ID, Vtype, LANRERIAServiceInOutType.In, CopyDocumentMode, info.Detail, out warningMessage);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                // Processed quantities are applied to the detail lines and the voucher status info
                // in the same call.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLinkageProcessedQty(ext, ID, Vtype, CopyDocumentMode, info.Detail, info.CommonInfo.VoucherStatusInfo, out warningMessage);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                // Uses the same convRate and currencyID as the detail loop, so extension amounts
                // are converted the same way as line amounts.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLineItemExtinDetail(ext, Vtype, ID, convRate, currencyID, info.Detail, out warningMessage);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                LANRERIAWebSaveDisplayCommonFunction.DisplayRawFinishDetail(ext, ID, multiDetail, info.Detail, out warningMessage);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                // Voucher common data, built with the authorization input from info, is filled
                // last, once all detail work has succeeded.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(ext, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out warningMessage, false);
                if (!string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, ex.Message));
            }
        }
        #endregion Material Requisition..

        #region JOURNAL VOUCHER

        /// <summary>
        /// Saves or updates a journal voucher with false as the last argument;
        /// GetFinancePosting_JournalVoucher calls the same routine with true.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_JournalVoucher(LANRERIAWebJournalVoucherInfo info)
        {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_JournalVoucher(ext, info, false));
        }

        /// <summary>
        /// Same guard sequence and routine as SaveUpdate_JournalVoucher; only the last argument
        /// differs.
        /// </summary>
        public LANRERIAServiceRetObject GetFinancePosting_JournalVoucher(LANRERIAWebJournalVoucherInfo info)
        {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_JournalVoucher(ext, info, true));
        }

        /// <summary>
        /// Loads a journal voucher for the given voucher type and ID through FWDataFunctions and
        /// returns it as JSON.
        /// </summary>
        public LANRERIAServiceRetObject Display_JournalVoucher(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            if (ID == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            string warningMessage = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            try {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null) {
                    return FWUtilityFunction.ReturnWithQuery(ret);
                }
                LANRERIAWebJournalVoucherInfo info = FWDataFunctions.Display_JournalVoucher(ext, Vtype, ID, CopyDocumentMode, out warningMessage);
                if (info == null || !string.IsNullOrWhiteSpace(warningMessage)) {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
                }
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, ex.Message));
            }
        }
        #endregion JOURNAL VOUCHER

        #region COMMON

        /// <summary>
        /// Both arguments are checked separately, input first, so the InvalidInput message names
        /// which one was null before any context is requested.
        /// </summary>
        public LANRERIAServiceRetObject LedgerDetailInputIsValid(LANRERIAInputFor_LedgerDetailValidation input, LANRERIAWebDocLedgerDetail detail)
        {
            if (input == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: input"));
            }
            if (detail == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: detail"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.LedgerDetailInputIsValid(ext, input, detail));
        }
        #endregion COMMON
        /// <summary>
        /// Creates a bank payment voucher for a bank statement line, saves it through the cash/bank
        /// save routine, and then updates the stored rows to tie them to the statement. The updates
        /// run only after a successful save, and the two statements are sent together in one
        /// SetData call.
        /// </summary>
        public LANRERIAServiceRetObject SaveRecoAdditionalVoucher(LANRERIABankStatementVoucherInfo info)
        {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            // Collects the warning from the user data rights lookup below.
            string warningMessage = "";
            LANRERIAServiceRetObject stat = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(stat);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(stat);
            }
            LANRERIAWebCashBankVoucherInfo VI = new LANRERIAWebCashBankVoucherInfo();
            // A new GUID becomes the voucher ID, and the update statements below use the same ID
            // to find the rows the save wrote.
            VI.CommonInfo.ID = Guid.NewGuid().ToString();
            VI.CommonInfo.Division.id = ext.division_id;
            // The branch is the user's default branch from the data rights lookup; the warning is
            // checked only after the assignment.
            VI.CommonInfo.Branch.id = LANRERIAWebServiceStaticData.GetUserDataRights(ext, out warningMessage).DefaultBranchID;
            if (!string.IsNullOrWhiteSpace(warningMessage)) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, warningMessage));
            }
            VI.CommonInfo.VType = LANRERIAMenuMaster.BankPaymentVoucher;
            // NewMode marks the voucher as new, and VNo gets an empty number object for the save
            // routine to work with.
            VI.CommonInfo.NewMode = true;
            VI.CommonInfo.VDate = info.vdate;
            VI.CommonInfo.VNo = new LANRERIAWebVoucherNumberInfo();
            VI.CommonInfo.Narration = "Bank Payment Auto Generated Through Bank Statement";
            VI.CBLedger.id = info.bank_gl_id;
            VI.CBSubLedger.id = info.bank_sl_id;
            // The on-behalf-of branch and division mirror the voucher's own branch and division.
            VI.OnBehalfOfBranch.id = VI.CommonInfo.Branch.id;
            VI.OnBehalfOfDivision.id = VI.CommonInfo.Division.id;
            VI.BankPosting = LANRERIAPostingOption.normal;
            VI.PaymentVoucherType = FCAPaymentVoucherType.Payment;

            // A single ledger line carries the party, ledger, cheque and amount from the statement
            // line, on the opposite side of the bank ledger set above.
            LANRERIAWebDocLedgerDetail detail = new LANRERIAWebDocLedgerDetail();
            detail.Party.id = info.party_id;
            detail.SubParty.id = info.sub_party_id;
            detail.Ledger.id = info.ledger_id;
            detail.DebitCredit = info.debit_credit;
            detail.ChequeNo = info.cheque_no;
            detail.FCAmount = info.amount;
            // The amount goes to the debit side only for Debit; any other mode puts it on the
            // credit side. For example, Debit with amount 500 gives DebitAmount 500 and leaves
            // CreditAmount unset.
            if (detail.DebitCredit == LANRERIADebitCreditMode.Debit) {
                detail.DebitAmount = detail.FCAmount;
            }
            else {
                detail.CreditAmount = detail.FCAmount;
            }
            VI.Detail.Add(detail);

            // The Failure reply is replaced by the save result, and false is passed just as
            // SaveUpdate_CashBankVoucher does.
            stat = FWDataFunctions.SaveUpdate_CashBankVoucher(ext, VI, false);

            // A failed save is returned as is, and neither update statement is run.
            if (stat.ReturnCode != LANRERIAServiceError.Success) {
                return FWUtilityFunction.ReturnWithQuery(stat);
            }

            List<SetDataInfo> sd = new List<SetDataInfo>();
            // Stamps the statement ID on this voucher's transaction rows for the bank ledger and
            // sets their clearing date to the voucher date; every inserted value goes through
            // SqlText.
            sd.Add(new SetDataInfo(DatabaseType.MySql, "Update EtTransactionMaster Set BankStatementID = '" + SqlText(info.statement_id) + "', ClearingDate = VDate Where VID = '" + SqlText(VI.CommonInfo.ID) + "' And GLID = '" + SqlText(info.bank_gl_id) + "' "));
            // Sets the payment status on all detail rows of the voucher, writing the number given
            // by the enum's GetHashCode.
            sd.Add(new SetDataInfo(DatabaseType.MySql, "Update EtCBVoucherDetail Set PaymentStatus = " + LANRERIAPaymentStatus.Cheque_ClearingInvoiced.GetHashCode() + " Where VID = '" + SqlText(VI.CommonInfo.ID) + "' "));

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ext, sd));
        }

        /// <summary>
        /// Turns a value into text for a MySQL string literal: null becomes an empty string, and
        /// anything else is converted with ToString and passed through MySqlHelper.EscapeString,
        /// which escapes quote characters.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? string.Empty : MySqlHelper.EscapeString(value.ToString());
        }

        #region CASH BANK Voucher.

        /// <summary>
        /// Public save for cash/bank vouchers, passing false as the last argument;
        /// SaveRecoAdditionalVoucher calls the same FWDataFunctions routine directly.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_CashBankVoucher(LANRERIAWebCashBankVoucherInfo info) {
            if (info == null) {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Failure, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null) {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_CashBankVoucher(ext, info, false));
        }
        #endregion CASH BANK Voucher.
    }
}
