/*
 * Creates, cancels and exports e-way bill permits for vouchers by way of a tax gateway, and keeps
 * the permit columns of EtDocumentExtin in line with what the gateway accepts. GenerateEWayBill
 * builds an upload object from the voucher ids and gets one token for the first bill's GSTIN. It
 * then sends the whole batch and turns each successful per-bill response into an UPDATE, and all
 * of those updates go to the database in a single SetData call. CancelEWayBill reads document rows
 * through GetEWayBillDataset, which picks one of three SQL queries by voucher type after
 * QuoteIdList has normalised the id list. It then sends one cancellation entry per document and
 * stores the acknowledgement dates the gateway confirms. DownloadEWayBillJson serializes the same
 * upload object as a timestamped JSON file, with no token and no database write, and exceptions
 * raised inside each method's try block are logged and returned as a General error.
 */
using LANRERIAIntUtility;
using FWDataLink;
using Integration.GSPIntegrationService.TaxPro;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;
using Integration.GSPIntegrationService;
using static SyreZa.FIService;

namespace SyreZa
{
    internal static partial class FCAGSPIntegrationService
    {
        internal partial class TaxPro
        {
            #region "E-Way bill API"
            internal partial class EWay
            {
                /// <summary>
                /// Builds the upload payload for the given vouchers, sends it to the gateway, and
                /// saves the permit number, date and validity for each bill the gateway accepts.
                /// Bills that are rejected are left unchanged in the database.
                /// </summary>
                internal static LANRERIAServiceRetObject GenerateEWayBill(APIExtendedData apiData, string company_name, LANRERIAMenuMaster VType, string voucher_ids, DataTable dtResult,
                    string mail_to)
                {
                    // The upload object is built before the try block. An exception raised while
                    // building it therefore goes straight to the caller and is not logged or
                    // turned into a General error. DownloadEWayBillJson calls the same builder
                    // with the same arguments, so both paths start from the same object.
                    Integration.GSPIntegrationService.TaxPro.EWay.BillUploadMain info = GetEWayBillUploadMain(apiData, VType, voucher_ids);
                    // Stop before any gateway call when no bill could be built from the vouchers.
                    if (info == null || info.billLists == null || info.billLists.Count <= 0)
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.General, "Invalid Input: info");

                    // retObj starts as a General error and is only handed back through ReturnOK on
                    // the success path. Every early exit returns a separate object: a new error,
                    // tokenRet, or the result of ReturnFromIntegration.
                    LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.General, "Error");
                    // Collects one UPDATE per accepted bill, so all writes are made together after
                    // the gateway has answered. If the gateway call fails as a whole, the list is
                    // never filled and nothing is written.
                    List<SetDataInfo> lstSetData = new List<SetDataInfo>();
                    List<byte[]> lstBytes = new List<byte[]>();
                    try
                    {
                        // Credentials and the token come from the first bill's GSTIN, and that one
                        // token is used for every bill in the batch.
                        string sGSTIN = info.billLists[0].userGstin;
                        // Looks up the user name and password for the first bill's GSTIN, with the
                        // flag passed as true, as CancelEWayBill also does. The same pair goes
                        // first to GetToken and then again to the gateway call along with the
                        // token.
                        UserInfo userInfo = GetLANRERIAUserInfo(apiData, sGSTIN, true);
                        
                        // On success, the token is carried in tokenRet.Message, and that string is
                        // what the gateway call below receives as its token argument.
                        LANRERIAServiceRetObject tokenRet = GetToken(sGSTIN, userInfo.UserName, userInfo.UserPassword);
                        // A failed token request ends the method before the gateway is contacted.
                        // tokenRet goes back to the caller as it is, with its own code and
                        // message, not a generic error.
                        if (tokenRet.ReturnCode != LANRERIAServiceError.OK)
                            return tokenRet;

                        // company_name, dtResult and mail_to are passed through without being read
                        // here. dtResult is the same table that is serialized into the reply
                        // later, so whatever the gateway call writes into it reaches the caller.
                        var ret = Integration.GSPIntegrationService.TaxPro.EWay.GenerateEWayBill(company_name, tokenRet.Message, info, dtResult, mail_to,
                            userInfo.UserName, userInfo.UserPassword);
                        // A null result and any non-OK integration code both go through
                        // ReturnFromIntegration. So when the gateway refuses a batch as a whole,
                        // no UPDATE is queued and no permit field changes.
                        if (ret == null || ret.ReturnCode != LANRERIAIntUtility.Integration.IntegrationError.OK)
                            return FWDataFunctions.ReturnFromIntegration(ret);

                        // The gateway returns one response per bill. Each response is matched back
                        // to its document through bill_id.
                        var rets = LANRERIAConvert.JsonToClass(typeof(List<EWayResponse>), ret.JsonDataTable) as List<EWayResponse>;

                        // Responses are handled in the order the gateway lists them. A response
                        // whose bill_id matches no document ID leads to an UPDATE that changes
                        // zero rows and raises no error.
                        foreach (var rec in rets)
                        {
                            // A failed response adds nothing to lstSetData, and this loop raises
                            // no per-bill error. A batch with some rejected bills therefore still
                            // ends in ReturnOK, and only the accepted bills get new permit values.
                            if (rec.Success)
                            {
                                // Without apiData there is no database to write to, so successful
                                // responses are simply not saved.
                                if (apiData != null)
                                {
                                    // Style 103 reads the date as dd/mm/yyyy. Setting a new permit
                                    // number also clears any earlier cancellation date, so a
                                    // document whose permit was cancelled can be issued one again.
                                    lstSetData.Add(new SetDataInfo(DatabaseType.Transaction, " Update EtDocumentExtin Set WayFormOrigin = '" +
                                        LANRERIAConvert.ToString(rec.eway_bill_no).Replace("'", "''") + "', EWayBillDate = Convert(DateTime, '" +
                                        LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(rec.AckDt) + "', 103), EWayValidUpto = Convert(DateTime, '" +
                                        LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(rec.EwbValidTill) + "', 103), EWayCancelDate = NULL  Where ID = '" +
                                        LANRERIAConvert.ToString(rec.bill_id).Replace("'", "''") + "'"));
                                }
                            }

                        }

                        // All updates are sent together in one SetData call, and only after every
                        // response has been read.
                        if (lstSetData.Count > 0)
                            LANRERIAWebDataUtility.SetData(apiData, lstSetData);

                        // dtResult was handed to the gateway call, and it is returned to the
                        // caller as JSON.
                        retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtResult);
                        retObj.ListDocumentFile = lstBytes;
                        
                        // This is reached even when every response failed or apiData was null. An
                        // OK result means the exchange with the gateway finished, not that any
                        // permit was saved.
                        return LANRERIAWebGenericFunction.ReturnOK(retObj);
                    }
                    catch (Exception ex)
                    {
                        // The log entry gets the bare method name. The returned message below
                        // embeds MethodBase.GetCurrentMethod() itself, whose string form is the
                        // full method signature, not just the name.
                        LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                        // Any failure, including a null token owner or a reply that cannot be
                        // parsed, is logged and returned as a General error with the exception
                        // message.
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.General, "API: " + MethodBase.GetCurrentMethod() +
                            System.Environment.NewLine + ex.Message.ToString());
                    }
                }

                /// <summary>
                /// Used by GetEWayBillDataset for all three query branches before the ids are
                /// placed in the IN clause. Input made only of commas and spaces, such as " , ,",
                /// has every entry trimmed to empty and dropped. The join of nothing is an empty
                /// string, which leaves the IN list empty, as null input does.
                /// </summary>
                private static string QuoteIdList(string ids)
                {
                    // Null or empty input is returned unchanged, so the caller's IN list is then
                    // empty.
                    if (string.IsNullOrEmpty(ids))
                        return ids;

                    // Rebuilds the list so every id is quoted exactly once. Each entry is trimmed,
                    // one pair of enclosing quotes is removed with its doubled quotes undone,
                    // blanks are dropped, and the result is re-quoted with inner quotes doubled.
                    // For example, "12, 'A''B',,7" becomes "'12','A''B','7'". The split is on
                    // every comma, so an id that itself holds a comma becomes two entries.
                    return string.Join(",", ids.Split(',')
                        .Select(s => s.Trim())
                        .Select(s => s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'") ? s.Substring(1, s.Length - 2).Replace("''", "'") : s)
                        .Where(s => s.Length > 0)
                        .Select(s => "'" + s.Replace("'", "''") + "'"));
                }

                /// <summary>
                /// Returns one row per item line, not one per document, because the item tables are
                /// left-joined. The header columns repeat on every line of the same document. Which
                /// query runs depends on VType. For a VType not listed here, the query text stays
                /// empty.
                /// </summary>
                private static DataSet GetEWayBillDataset(APIExtendedData apiData, LANRERIAMenuMaster VType, string voucher_ids)
                {
                    // Each of the three queries returns the columns that CancelEWayBill reads (id,
                    // CombinedVNo, location_gst_no, EWayBillNo, EWayCancelDate) under the same
                    // aliases. In the two branches that compute tax, a party with no resolvable
                    // state makes both state comparisons unknown. CGST, SGST and IGST then all
                    // come out as 0, while TaxAmount still holds the full tax. An item whose HSN
                    // code has no tax detail row gets null tax values.
                    string sQry = "";
                    // Ids are spliced straight into the IN clause below, so they must be
                    // normalised here first.
                    voucher_ids = QuoteIdList(voucher_ids);
                    // Six voucher types share this query over EtBillFile. Delivery challans take
                    // distance from the party master, and the other five take it from the
                    // document. GSTIN and name come from the sub-party unless there is none or it
                    // is of Factory type. Address and PIN come from the sub-party whenever one
                    // exists, using its delivery address when a delivery state is set. The branch
                    // GSTIN row is the first match for the branch and division. This branch has no
                    // ORDER BY.
                    if (VType == LANRERIAMenuMaster.SalesInvoice || VType == LANRERIAMenuMaster.SalesReturn || VType == LANRERIAMenuMaster.DeliveryChallan
                            || VType == LANRERIAMenuMaster.JobChallan || VType == LANRERIAMenuMaster.PurchaseInvoice || VType == LANRERIAMenuMaster.PurchaseOrder)
                    {
                        // Sales, purchase and challan documents read stored tax rates and amounts
                        // from the detail extension table.
                        sQry = " Select B.id, B.RoundOff, B.TaxableAmt as bill_amount, "
                        + " (Case when B.VType = " + (int)LANRERIAMenuMaster.DeliveryChallan + " then MstParty.Distance else B.distance end) as distance, "
                        + " MstBranch.PrintName as location_name, MstBranch.Address1 as location_address_1, MstBranch.Address2 as location_address_2, "
                        + " BranchState.Name as location_state_name, BranchCity.Name as location_city_name, "
                        + " MstBranch.PIN as location_pin, BranchState.Code as location_state_code, B.gsttype as gst_type, B.vtype,  "
                        + " B.CombinedVNo, B.RefDocNo, B.vdate, "
                        + " (Case When MstSubParty.ID IS NOT NULL And ISNULL(MstSubParty.Type,0) <> " + (int)LANRERIASubPartyType.Factory + " then MstSubParty.GSTIN else MstParty.GSTIN End) as party_gst_no, "
                        + " (Case When MstSubParty.ID IS NOT NULL And ISNULL(MstSubParty.Type,0) <> " + (int)LANRERIASubPartyType.Factory + " then MstSubParty.Name else MstParty.Name End) as party_name, "
                        + " (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelAddress1 Else MstSubParty.Address1 End) "
                        + "  else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelAddress1 Else MstParty.Address1 End) End) as party_address_1, "
                        + " (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelAddress2 Else MstSubParty.Address2 End) "
                        + "  else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelAddress2 Else MstParty.Address2 End) End) as party_address_2, "
                        + " (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelPIN Else MstSubParty.PIN End) "
                        + "  else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelPIN Else MstParty.PIN End) End) as party_pin, "
                        + " PartyCity.Name as Destination, Ext.PortOfLoading, DetExt.ItemUDF1 as exportHSN , DetExt.PrintName as exportItemPrintName, "
                        + " PartyState.Name as party_state_name, PartyState.Code as party_state_code, SubPartyState.Name as subparty_state_name, "
                        + " SubPartyState.Code as subparty_state_code, MstSubParty.Type as SubPartyType, MstSubParty.ID as SubPartyID,"
                        + " Ext.DispatchMode as shipping_mode, Transporter.Name as transporter_name, Transporter.GSTIN as transporter_id, Ext.ShipDocNo as shipping_tracking_no, "
                        + " Ext.ShipDocDate as shipping_date, Ext.VehicleNo as vehicle_no, BDet.Sequence, MstItem.Name as item_name, "
                        + " MstItem.PrintName as item_description, MstHSN.Name as hsn_code, BDet.DocQty as qty, MstItemUnit.Name as unit_name, "
                        + " BDet.TaxableAmt as taxable, BDet.TCS, "
                        + " DetExt.CGSTRate as cgst_tax_rate, DetExt.CGSTAmount as cgst_tax_amount, "
                        + " DetExt.SGSTRate as sgst_tax_rate, DetExt.SGSTAmount as sgst_tax_amount, "
                        + " DetExt.IGSTRate as igst_tax_rate, DetExt.IGSTAmount as igst_tax_amount, "
                        + " DetExt.CessRate as cess_rate, DetExt.CessAmount as cess_amount, Ext.WayFormOrigin as EWayBillNo, "
                        + " Ext.EWayCancelDate, BDet.TaxAmount, BGSTIN.GSTIN as location_gst_no, BGSTIN.EWayUserName, BGSTIN.EWayPassword,BGSTIN.EinvUserName, BGSTIN.EinvPassword "
                        + " From EtBillFile B "
                        + " LEFT OUTER JOIN EtDocumentExtin Ext ON Ext.ID = B.ID "
                        + " LEFT OUTER JOIN EtBillFileItems BDet ON BDet.VID = B.ID "
                        + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = B.BranchID "
                        + " LEFT OUTER JOIN MstState BranchState ON BranchState.ID = MstBranch.StateID "
                        + " LEFT OUTER JOIN MstCity BranchCity ON BranchCity.ID = MstBranch.CityID "
                        + " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID "
                        + " LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = B.SubPartyID "
                        + " LEFT OUTER JOIN MstState PartyState ON PartyState.ID = ISNULL(MstParty.DelStateID, MstParty.StateID) "
                        + " LEFT OUTER JOIN MstState SubPartyState ON SubPartyState.ID = ISNULL(MstSubParty.DelStateID, MstSubParty.StateID) "
                        + " LEFT OUTER JOIN MstCity PartyCity ON PartyCity.ID = ISNULL(MstSubParty.DelCityID, MstParty.DelCityID) "
                        + " LEFT OUTER JOIN MstBranchGSTIN BGSTIN ON BGSTIN.ID = (Select Top 1 ID From MstBranchGSTIN Where BranchID = B.BranchID And DivisionID = B.DivisionID) "
                        + " LEFT OUTER JOIN MstBusinessPartner Transporter ON Transporter.ID = Ext.ShipCompID "
                        + " LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = BDet.ID "
                        + " LEFT OUTER JOIN MstItem ON MstItem.ID = BDet.ItemID "
                        + " LEFT OUTER JOIN MstCommon MstHSN ON MstHSN.ID = MstItem.HSNCodeID "
                        + " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = BDet.UnitID "
                        + " Where B.ID IN(" + voucher_ids + ") ";
                    }
                    else if (VType == LANRERIAMenuMaster.GoodsDelivery)
                    {
                        // Goods deliveries store no tax lines, so tax is worked out from the
                        // newest HSN tax code by EffectiveFrom. Within the same state, the rate is
                        // split evenly between CGST and SGST. For example, a value of 1000 at 18
                        // gives 9 and 9 percent, or 90 and 90. Across states, the whole rate is
                        // IGST, giving 180.
                        sQry = " Select B.id, B.RoundOff,B.ItemValue as bill_amount, B.distance, BGSTIN.GSTIN as location_gst_no, "
                        + " MstBranch.PrintName as location_name, MstBranch.Address1 as location_address_1, MstBranch.Address2 as location_address_2, "
                        + " BranchState.Name as location_state_name, BranchCity.Name as location_city_name, "
                        + " MstBranch.PIN as location_pin, BranchState.Code as location_state_code, B.gsttype as gst_type, B.vtype,  "
                        + " B.CombinedVNo, B.RefDocNo, B.vdate, "
                        + " (Case When MstSubParty.ID IS NOT NULL And ISNULL(MstSubParty.Type,0) <> " + (int)LANRERIASubPartyType.Factory + " then MstSubParty.GSTIN else MstParty.GSTIN End) as party_gst_no, "
                        + " (Case When MstSubParty.ID IS NOT NULL And ISNULL(MstSubParty.Type,0) <> " + (int)LANRERIASubPartyType.Factory + " then MstSubParty.Name else MstParty.Name End) as party_name, "
                        + " (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelAddress1 Else MstSubParty.Address1 End) "
                        + "  else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelAddress1 Else MstParty.Address1 End) End) as party_address_1, "
                        + " (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelAddress2 Else MstSubParty.Address2 End) "
                        + "  else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelAddress2 Else MstParty.Address2 End) End) as party_address_2, "
                        + " (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelPIN Else MstSubParty.PIN End) "
                        + "  else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelPIN Else MstParty.PIN End) End) as party_pin, "
                        + " PartyState.Name as party_state_name, PartyState.Code as party_state_code, SubPartyState.Name as subparty_state_name, "
                        + " SubPartyState.Code as subparty_state_code, MstSubParty.Type as SubPartyType, MstSubParty.ID as SubPartyID, "
                        + " Ext.DispatchMode as shipping_mode, Transporter.Name as transporter_name, Transporter.GSTIN as transporter_id, Ext.ShipDocNo as shipping_tracking_no, "
                        + " Ext.ShipDocDate as shipping_date, Ext.VehicleNo as vehicle_no, BDet.Sequence, MstItem.Name as item_name, "
                        + " MstItem.PrintName as item_description, MstHSN.Name as hsn_code, BDet.DocQty as qty, MstItemUnit.Name as unit_name, "
                        + " BDet.ItemValue as taxable, BDet.TCS, PartyCity.Name as Destination, Ext.PortOfLoading, DetExt.ItemUDF1 as exportHSN , DetExt.PrintName as exportItemPrintName, "
                        + " (Case when BPState.ID = MstBranch.StateID then MstTaxCode.TaxRate / 2 else 0 end) as cgst_tax_rate, "
                        + " (Case when BPState.ID = MstBranch.StateID then (BDet.ItemValue * MstTaxCode.TaxRate / 200.0) else 0 end) as cgst_tax_amount, "
                        + " (Case when BPState.ID = MstBranch.StateID then MstTaxCode.TaxRate / 2 else 0 end) as sgst_tax_rate, "
                        + " (Case when BPState.ID = MstBranch.StateID then (BDet.ItemValue * MstTaxCode.TaxRate / 200.0) else 0 end) as sgst_tax_amount, "
                        + " (Case when BPState.ID <> MstBranch.StateID then MstTaxCode.TaxRate else 0 end) as igst_tax_rate,  "
                        + " (Case when BPState.ID <> MstBranch.StateID then (BDet.ItemValue * MstTaxCode.TaxRate / 100.0) else 0 end) as igst_tax_amount, "
                        + " DetExt.CessRate as cess_rate, DetExt.CessAmount as cess_amount, Ext.WayFormOrigin as EWayBillNo, Ext.EWayCancelDate, "
                        + " (BDet.ItemValue * MstTaxCode.TaxRate / 100.0) as TaxAmount, BGSTIN.EWayUserName, BGSTIN.EWayPassword,BGSTIN.EinvUserName, BGSTIN.EinvPassword  "
                        + " From EtDelivery B "
                        + " LEFT OUTER JOIN EtDocumentExtin Ext ON Ext.ID = B.ID "
                        + " LEFT OUTER JOIN EtDeliveryDetail BDet ON BDet.DeliveryID = B.ID "
                        + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = B.BranchID "
                        + " LEFT OUTER JOIN MstState BranchState ON BranchState.ID = MstBranch.StateID "
                        + " LEFT OUTER JOIN MstCity BranchCity ON BranchCity.ID = MstBranch.CityID "
                        + " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID "
                        + " LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = B.SubPartyID "
                        + " LEFT OUTER JOIN MstBranchGSTIN BGSTIN ON BGSTIN.ID = (Select Top 1 ID From MstBranchGSTIN Where BranchID = B.BranchID And DivisionID = B.DivisionID) "
                        + " LEFT OUTER JOIN MstState PartyState ON PartyState.ID = ISNULL(MstParty.DelStateID, MstParty.StateID) "
                        + " LEFT OUTER JOIN MstState SubPartyState ON SubPartyState.ID = ISNULL(MstSubParty.DelStateID, MstSubParty.StateID) "
                        + " LEFT OUTER JOIN MstState BPState ON BPState.ID = (Case When MstSubParty.ID IS NOT NULL then SubPartyState.ID else PartyState.ID End) "
                        + " LEFT OUTER JOIN MstCity PartyCity ON PartyCity.ID = ISNULL(MstSubParty.DelCityID, MstParty.DelCityID) "
                        + " LEFT OUTER JOIN MstBusinessPartner Transporter ON Transporter.ID = Ext.ShipCompID "
                        + " LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = BDet.ID "
                        + " LEFT OUTER JOIN MstItem ON MstItem.ID = BDet.ItemID "
                        + " LEFT OUTER JOIN MstCommon MstHSN ON MstHSN.ID = MstItem.HSNCodeID "
                        + " LEFT OUTER JOIN MstHSNTaxDetail TaxDet ON TaxDet.ID = (Select Top 1 ID From MstHSNTaxDetail Where MasterID = MstItem.HSNCodeID Order By EffectiveFrom Desc) "
                        + " LEFT OUTER JOIN MstTaxCode ON MstTaxCode.ID = TaxDet.TaxcodeID "
                        + " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = BDet.UnitID "
                        + " Where B.ID IN(" + voucher_ids + ") "
                        + " Order By vdate, CombinedVNo, id ";
                    }
                    else if (VType == LANRERIAMenuMaster.MaterialIssueReceipt)
                    {
                        // Every line of every selected document is read, in the given order.
                        // RoundOff, gst_type and TCS are fixed at 0 for
                        // material issues. Quantity is the stock quantity, not the document
                        // quantity.
                        sQry = @" Select B.id, 0 as RoundOff, B.ItemValue as bill_amount, B.distance, BGSTIN.GSTIN as location_gst_no, 
                        MstBranch.PrintName as location_name, MstBranch.Address1 as location_address_1, MstBranch.Address2 as location_address_2, 
                        BranchState.Name as location_state_name, BranchCity.Name as location_city_name, 
                        MstBranch.PIN as location_pin, BranchState.Code as location_state_code, 0 as gst_type, B.vtype,  
                        B.CombinedVNo, B.RefDocNo, B.vdate, 
                        (Case When MstSubParty.ID IS NOT NULL And ISNULL(MstSubParty.Type, 0) <> 1 then MstSubParty.GSTIN else MstParty.GSTIN End) as party_gst_no, 
                        (Case When MstSubParty.ID IS NOT NULL And ISNULL(MstSubParty.Type, 0) <> 1 then MstSubParty.Name else MstParty.Name End) as party_name, 
                        (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelAddress1 Else MstSubParty.Address1 End) 
                          else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelAddress1 Else MstParty.Address1 End) End) as party_address_1, 
                        (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelAddress2 Else MstSubParty.Address2 End) 
                          else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelAddress2 Else MstParty.Address2 End) End) as party_address_2, 
                        (Case When MstSubParty.ID IS NOT NULL then (Case When MstSubParty.DelStateID IS NOT NULL then MstSubParty.DelPIN Else MstSubParty.PIN End) 
                          else (Case When MstParty.DelStateID IS NOT NULL then MstParty.DelPIN Else MstParty.PIN End) End) as party_pin, 
                        PartyState.Name as party_state_name, PartyState.Code as party_state_code, SubPartyState.Name as subparty_state_name, 
                        SubPartyState.Code as subparty_state_code, MstSubParty.Type as SubPartyType, MstSubParty.ID as SubPartyID,
                        Ext.DispatchMode as shipping_mode, Transporter.Name as transporter_name, Transporter.GSTIN as transporter_id, Ext.ShipDocNo as shipping_tracking_no, 
                        Ext.ShipDocDate as shipping_date, Ext.VehicleNo as vehicle_no, BDet.Sequence, MstItem.Name as item_name, 
                        MstItem.PrintName as item_description, MstHSN.Name as hsn_code, BDet.StockQty as qty, MstItemUnit.Name as unit_name, 
                        BDet.ItemValue as taxable, 0 as TCS, PartyCity.Name as Destination, Ext.PortOfLoading, DetExt.ItemUDF1 as exportHSN , DetExt.PrintName as exportItemPrintName, 
                        (Case when BPState.ID = MstBranch.StateID then MstTaxCode.TaxRate / 2 else 0 end) as cgst_tax_rate, 
                        (Case when BPState.ID = MstBranch.StateID then (BDet.ItemValue * MstTaxCode.TaxRate / 200.0) else 0 end) as cgst_tax_amount, 
                        (Case when BPState.ID = MstBranch.StateID then MstTaxCode.TaxRate / 2 else 0 end) as sgst_tax_rate, 
                        (Case when BPState.ID = MstBranch.StateID then (BDet.ItemValue * MstTaxCode.TaxRate / 200.0) else 0 end) as sgst_tax_amount, 
                        (Case when BPState.ID <> MstBranch.StateID then MstTaxCode.TaxRate else 0 end) as igst_tax_rate,  
                        (Case when BPState.ID <> MstBranch.StateID then (BDet.ItemValue * MstTaxCode.TaxRate / 100.0) else 0 end) as igst_tax_amount, 
                        DetExt.CessRate as cess_rate, DetExt.CessAmount as cess_amount, Ext.WayFormOrigin as EWayBillNo, Ext.EWayCancelDate, 
                         (BDet.ItemValue * MstTaxCode.TaxRate / 100.0) as TaxAmount, BGSTIN.EWayUserName, BGSTIN.EWayPassword,BGSTIN.EinvUserName, BGSTIN.EinvPassword  
                        From EtMaterialReceiptIssue B  
                        LEFT OUTER JOIN EtDocumentExtin Ext ON Ext.ID = B.ID 
                        LEFT OUTER JOIN EtMaterialReceiptIssueDetail BDet ON BDet.VID = B.ID
                        LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = B.BranchID 
                        LEFT OUTER JOIN MstState BranchState ON BranchState.ID = MstBranch.StateID 
                        LEFT OUTER JOIN MstCity BranchCity ON BranchCity.ID = MstBranch.CityID 
                        LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID 
                        LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = B.SubPartyID 
                        LEFT OUTER JOIN MstBranchGSTIN BGSTIN ON BGSTIN.ID = (Select Top 1 ID From MstBranchGSTIN Where BranchID = B.BranchID And DivisionID = B.DivisionID) 
                        LEFT OUTER JOIN MstState PartyState ON PartyState.ID = ISNULL(MstParty.DelStateID, MstParty.StateID) 
                        LEFT OUTER JOIN MstState SubPartyState ON SubPartyState.ID = ISNULL(MstSubParty.DelStateID, MstSubParty.StateID) 
                        LEFT OUTER JOIN MstState BPState ON BPState.ID = (Case When MstSubParty.ID IS NOT NULL then SubPartyState.ID else PartyState.ID End) 
                        LEFT OUTER JOIN MstCity PartyCity ON PartyCity.ID = ISNULL(MstSubParty.DelCityID, MstParty.DelCityID) 
                        LEFT OUTER JOIN MstBusinessPartner Transporter ON Transporter.ID = Ext.ShipCompID 
                        LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = BDet.ID 
                        LEFT OUTER JOIN MstItem ON MstItem.ID = BDet.ItemID 
                        LEFT OUTER JOIN MstCommon MstHSN ON MstHSN.ID = MstItem.HSNCodeID 
                        LEFT OUTER JOIN MstHSNTaxDetail TaxDet ON TaxDet.ID = (Select Top 1 ID From MstHSNTaxDetail Where MasterID = MstItem.HSNCodeID Order By EffectiveFrom Desc) 
                        LEFT OUTER JOIN MstTaxCode ON MstTaxCode.ID = TaxDet.TaxcodeID 
                        LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = BDet.UnitID 
                        Where B.ID IN(" + voucher_ids + @") 
                        Order By vdate, CombinedVNo, id ";
                    }

                    // The query is run against the database named in apiData. Callers read only
                    // Tables[0], which holds the single result set of the query.
                    string sErrCode = "";
                    // The database name comes from apiData, so a null apiData throws here.
                    return FWDataFunctions.GetMiscData(sQry, apiData.db_name, out sErrCode, true);
                }

                /// <summary>
                /// Cancels the permits of the given documents and records the gateway's
                /// acknowledgement date as the cancellation date.
                /// </summary>
                internal static LANRERIAServiceRetObject CancelEWayBill(APIExtendedData apiData, LANRERIAMenuMaster VType, string bill_ids)
                {
                    // Its JsonDataTable is filled from mainData just before ReturnOK. Every early
                    // exit builds or forwards a different object, so this General error is never
                    // returned as it stands.
                    LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.General, "Error");
                    // Holds one UPDATE per confirmed cancellation. All of them are sent in one
                    // SetData call, only after the whole reply has been read.
                    List<SetDataInfo> lstSetData = new List<SetDataInfo>();
                    DataTable mainData = new DataTable();
                    DataSet ds = null;
                    // An exception from GetEWayBillDataset is caught below and returned as a
                    // General error with its message, including the one a null apiData causes when
                    // db_name is read.
                    try
                    {
                        // The same per-line dataset is used, so a document with several item lines
                        // returns several rows, but only one detail entry is added per document.
                        ds = GetEWayBillDataset(apiData, VType, bill_ids);

                        // When the dataset check fails, no token is requested and nothing is sent
                        // to the gateway.
                        if (LANRERIAValidateData.IsNotValidDataSet(ds))
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.General, "No Eway bills to cancel");

                        // The GSTIN is taken from the first row, so every cancellation in the
                        // batch uses that branch's credentials.
                        string sGSTIN = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["location_gst_no"]);
                        // Credentials are looked up by the branch GSTIN of that first row. The
                        // token request and the input object below then carry the same user name
                        // and password.
                        UserInfo userInfo = GetLANRERIAUserInfo(apiData, sGSTIN, true);
                        LANRERIAServiceRetObject tokenRet = GetToken(sGSTIN, userInfo.UserName, userInfo.UserPassword);
                        // A failed token request is returned unchanged, before any cancellation
                        // input is built.
                        if (tokenRet.ReturnCode != LANRERIAServiceError.OK)
                            return tokenRet;

                        // The input holds the batch-level details once (GSTIN, token, user name
                        // and password) and then one detail entry per document.
                        Integration.GSPIntegrationService.TaxPro.EWay.CancelEWayInput ewayInput = new Integration.GSPIntegrationService.TaxPro.EWay.CancelEWayInput();
                        ewayInput.userGstin = sGSTIN;
                        ewayInput.token = tokenRet.Message;
                        ewayInput.eway_user_name = userInfo.UserName;
                        ewayInput.eway_password = userInfo.UserPassword;

                        if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                        {
                            // Rows come one per item line, so a document with three item lines
                            // shows up three times in this loop.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Only the first row for each document id adds an entry, and later
                                // rows of the same document are skipped. Header values such as
                                // EWayBillNo and EWayCancelDate are therefore taken from that
                                // first row. Each check scans the entries added so far.
                                if (ewayInput.detail.Any(d => d.vid == LANRERIAConvert.ToString(dr["id"])))
                                    continue;
                                Integration.GSPIntegrationService.TaxPro.EWay.CancelEWayInput.DetailInfo detInfo = new Integration.GSPIntegrationService.TaxPro.EWay.CancelEWayInput.DetailInfo();
                                // The permit number sent to the gateway is the value saved at
                                // generation in WayFormOrigin, which the query reads under the
                                // alias EWayBillNo.
                                detInfo.eway_bill_no = LANRERIAConvert.ToString(dr["EWayBillNo"]);
                                // The stored cancellation date is sent as read. For a document
                                // that has not been cancelled yet, this value is null in the
                                // database.
                                detInfo.eway_cancel_date = LANRERIAConvert.ToDateTime(dr["EWayCancelDate"]);
                                // CombinedVNo travels with the id, so each detail entry carries
                                // both the document number and its key.
                                detInfo.vno = LANRERIAConvert.ToString(dr["CombinedVNo"]);
                                // vid is the document id. It is the key used to skip repeated rows
                                // above. The UPDATE below targets the document whose ID equals
                                // each response's bill_id.
                                detInfo.vid = LANRERIAConvert.ToString(dr["id"]);
                                ewayInput.detail.Add(detInfo);
                            }

                        }


                        // mainData starts empty. It is filled by the gateway call and then
                        // returned to the caller.
                        var ret = Integration.GSPIntegrationService.TaxPro.EWay.CancelEWayBill(ewayInput, mainData);
                        // If the gateway refuses the whole batch, the method returns through
                        // ReturnFromIntegration before any UPDATE is queued, so no cancellation
                        // date is written.
                        if (ret == null || ret.ReturnCode != LANRERIAIntUtility.Integration.IntegrationError.OK)
                            return FWDataFunctions.ReturnFromIntegration(ret);

                        // If the reply does not convert to a list, rets is null. The foreach below
                        // then throws, and the catch reports it as a General error with nothing
                        // written.
                        var rets = LANRERIAConvert.JsonToClass(typeof(List<EWayResponse>), ret.JsonDataTable) as List<EWayResponse>;

                        foreach (var rec in rets)
                        {
                            // A rejected cancellation leaves EWayCancelDate as it was, and the
                            // method still returns OK for the batch as a whole.
                            if (rec.Success)
                            {
                                // Only successful cancellations are written. The date uses the
                                // dd/mm/yyyy style 103, as in generation.
                                lstSetData.Add(new SetDataInfo(DatabaseType.Transaction, " Update EtDocumentExtin Set EWayCancelDate = Convert(DateTime, '" +
                                    LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(rec.AckDt) + "', 103)  Where ID = '" + LANRERIAConvert.ToString(rec.bill_id).Replace("'", "''") + "'"));
                            }

                        }

                        // apiData is not checked for null here, unlike in generation. It cannot be
                        // null at this point, because building the dataset already read
                        // apiData.db_name.
                        if (lstSetData.Count > 0)
                            LANRERIAWebDataUtility.SetData(apiData, lstSetData);

                        // mainData, as filled by the gateway call, is serialized after the updates
                        // have been sent. It is built separately from the SetData step, which does
                        // not change it.
                        retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(mainData);
                        
                        // Reached even when every cancellation was rejected. An OK result means
                        // the gateway exchange finished, not that any date was stored.
                        return LANRERIAWebGenericFunction.ReturnOK(retObj);
                    }
                    catch (Exception ex)
                    {
                        LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                        // As in generation, the message embeds the string form of
                        // MethodBase.GetCurrentMethod(), which is the full method signature.
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.General, "API: " + MethodBase.GetCurrentMethod() +
                            System.Environment.NewLine + ex.Message.ToString());
                    }
                }

                /// <summary>
                /// Builds the same payload as generation without calling the gateway, so it can be
                /// uploaded by hand. It needs no token and writes nothing.
                /// </summary>
                internal static LANRERIAServiceRetObject DownloadEWayBillJson(LANRERIAMenuMaster VType, string voucher_ids)
                {
                    LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.General, "Error");

                    try
                    {
                        // When the request context cannot be resolved, retObj is returned still
                        // holding its General error.
                        APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
                        if (apiData == null)
                            return retObj;

                        string parameters = string.Empty;
                        
                        // Built by the same call as in GenerateEWayBill. Unlike there, the result
                        // is not checked for a missing or empty bill list before it is serialized.
                        Integration.GSPIntegrationService.TaxPro.EWay.BillUploadMain jsonObj = GetEWayBillUploadMain(apiData, VType, voucher_ids);

                        // The serialized text is the downloadable payload. The two replacements
                        // below change only this text, not jsonObj, so the object keeps its short
                        // property names.
                        retObj.JsonDataTable = LANRERIAConvert.ClassToJson(jsonObj);

                        // These are plain text replacements on the whole JSON string. Any other
                        // key or value that contains these substrings is renamed as well.
                        retObj.JsonDataTable = retObj.JsonDataTable.Replace("actFromStateCode", "actualFromStateCode");
                        // actToStateCode does not contain actFromStateCode, so the order of the
                        // two replacements does not change the result.
                        retObj.JsonDataTable = retObj.JsonDataTable.Replace("actToStateCode", "actualToStateCode");
                        // The message is always empty here, because parameters is never assigned a
                        // value.
                        retObj.Message = parameters;

                        // The prefix and the timestamp added below make up the name the caller
                        // receives in IDValue.
                        string sFileNname = "EWayBill_";
                        DateTime dtNow = DateTime.Now;
                        // The file name follows the pattern EWayBill_yyyyMMdd_HHmmss.json, based
                        // on local time. Two downloads within the same second get the same name.
                        sFileNname += dtNow.Year.ToString() + dtNow.Month.ToString("D2") + dtNow.Day.ToString("D2") + "_" 
                            + dtNow.Hour.ToString("D2") + dtNow.Minute.ToString("D2") + dtNow.Second.ToString("D2");

                        sFileNname += ".json";
                        // The file name is returned in IDValue, and the JSON content in
                        // JsonDataTable.
                        retObj.IDValue = sFileNname;

                        return LANRERIAWebGenericFunction.ReturnOK(retObj);
                    }

                    catch (Exception ex)
                    {
                        LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                        // Unlike the other two methods, the message names the method with a fixed
                        // string, not with MethodBase.GetCurrentMethod().
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.General, "API: DownloadEWayBillJson" + Environment.NewLine + ex.Message.ToString());
                    }
                }
            }

            #endregion
        }

    }
}
