/*
 * Connects ERP vouchers to the TaxPro GSP integration layer for e-invoices and e-way bills.
 * E-invoice JSON download and e-invoice generation both build their payload through
 * GetEInvoiceBillInfo. Generation then gets a token, submits the payload through the Integration
 * library, and writes each successful acknowledgment back to EtBillFile_GSPResponse and
 * EtDocumentExtin. Cancellation reads back stored responses that have no cancel date, submits
 * them, stamps the cancel data and cancels the source document. E-way bill upload turns a
 * line-level dataset into one input per voucher, and the EWay GetToken caches tokens per GSTIN;
 * each method collects its writes as SetDataInfo statements and applies them in one SetData call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using LANRERIAIntUtility;
using System.Reflection;
using System.Diagnostics;
using System.Web.Script.Serialization;
using System.Net.Http;
using Integration;
using EWayResponse = Integration.GSPIntegrationService.EWayResponse;
using SubSupplyType = Integration.GSPIntegrationService.TaxPro.EWay.SubSupplyType;
using DocType = Integration.GSPIntegrationService.TaxPro.EWay.DocType;
using TransType = Integration.GSPIntegrationService.TaxPro.EWay.TransType;
using TransMode = Integration.GSPIntegrationService.TaxPro.EWay.TransMode;

namespace SyreZa {
    internal static partial class FCAGSPIntegrationService {
        internal partial class TaxPro {
            internal partial class EInvoice {
                /// <summary>
                /// Builds the e-invoice payload for the given vouchers and returns it serialized as
                /// JSON in JsonDataTable. When GenerateFile is true it also proposes a timestamped
                /// file name in IDValue. The method itself writes no file and makes no call to the
                /// GSP.
                /// </summary>
                static internal LANRERIAServiceRetObject DownloadEInvoiceJson(LANRERIAMenuMaster VType, string voucher_ids, bool GenerateFile) {
                    // Starts in the error state with the text "Error", so any early return that
                    // does not replace it reports failure. It is also handed to GetExtendedData.
                    LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "Error");
                    string str = string.Empty;
                    List<SetDataInfo> lstForSetInfo = new List<SetDataInfo>();
                    try {
                        // A null result ends the call with retObj. That object was passed to
                        // GetExtendedData and otherwise still holds the error state.
                        APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
                        if (apiData == null)
                            return retObj;
                        string error_message = string.Empty;
                        string conn_str = "";
                        System.Data.DataTable dt = new System.Data.DataTable();
                        // A non-blank error_message is the failure signal from the bill-info
                        // builder. It is returned as the message of a fresh error object, and
                        // lstMain is then ignored.
                        List<Integration.GSPIntegrationService.TaxPro.EInvoice.UploadMain> lstMain = GetEInvoiceBillInfo(apiData, VType, voucher_ids, out conn_str, out error_message);
                        if (!string.IsNullOrWhiteSpace(error_message)) {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, error_message);
                        }
                        if (dt != null && dt.Rows.Count > 0) {
                            retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dt);
                            retObj.ReturnCode = LANRERIAServiceError.BASE_ERROR_STATE;
                            retObj.Message = LANRERIAConvert.ToString(dt.Rows[0]["bill_no"]) + "  " + LANRERIAConvert.ToString(dt.Rows[0]["response"]);
                            return retObj;
                        }
                        // On this path the whole list of UploadMain objects becomes one JSON
                        // array, and the status switches to success with an empty message.
                        retObj.JsonDataTable = LANRERIAConvert.ClassToJson(lstMain);
                        retObj.ReturnCode = LANRERIAServiceError.SUCCESS_STATE;
                        retObj.Message = "";
                        // Without file generation the success object goes out through
                        // ReturnWithQuery, and no IDValue is set.
                        if (GenerateFile == false)
                            return FWUtilityFunction.ReturnWithQuery(retObj);
                        string fileName = "EInvoice_";
                        DateTime date_now = DateTime.Now;
                        // The local time gives a name shaped like EInvoice_yyyyMMdd_HHmmss. Month,
                        // day, hour, minute and second are zero-padded by "D2", so month 3 and
                        // minute 7 become "03" and "07".
                        fileName = fileName + date_now.Year.ToString() + date_now.Month.ToString("D2") + date_now.Day.ToString("D2") + "_" + date_now.Hour.ToString("D2") + date_now.Minute.ToString("D2") + date_now.Second.ToString("D2");
                        fileName = fileName + ".json";
                        // The file name travels in IDValue beside the JSON, so the caller can save
                        // the content under that name.
                        retObj.IDValue = fileName;
                        return retObj;
                    }
                    catch (Exception ex) {
                        // Any exception is logged under the method name and becomes an error
                        // result. Its text is "API: ", the method signature, a newline, then the
                        // exception message.
                        LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "API: " + MethodBase.GetCurrentMethod() + System.Environment.NewLine + ex.Message.ToString());
                    }
                }

                /// <summary>
                /// Submits the e-invoice payload for the vouchers to the GSP through the
                /// Integration library. For each bill the GSP accepts, it stores the
                /// acknowledgment, IRN, signed invoice and QR data, plus any e-way bill returned
                /// with it. It returns the Integration result converted by ReturnFromIntegration.
                /// </summary>
                static internal LANRERIAServiceRetObject GenerateEInvoice(APIExtendedData apiData, string company_name, LANRERIAMenuMaster VType, string voucher_ids, string mail_to) {
                    string error_message = string.Empty;
                    string conn_str = "";
                    // This runs before the try block, so an exception thrown while building the
                    // bill info is not caught by this method. The conn_str it returns is used
                    // below for user lookup, the token and the integration call.
                    List<Integration.GSPIntegrationService.TaxPro.EInvoice.UploadMain> lstInfo = GetEInvoiceBillInfo(apiData, VType, voucher_ids, out conn_str, out error_message);
                    if (!string.IsNullOrWhiteSpace(error_message)) {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, error_message);
                    }
                    // A null or empty list with no error message is still treated as invalid
                    // input, so the GSP is never called with nothing to send.
                    if (lstInfo == null || lstInfo.Count <= 0)
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "Invalid Input: lstInfo");
                    LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "Error");
                    List<SetDataInfo> lstForSetInfo = new List<SetDataInfo>();
                    try {
                        // User name and password come from the user info for apiData and conn_str.
                        // They go to GetToken and are passed again to the integration call.
                        FCAGSPIntegrationService.UserInfo user = FCAGSPIntegrationService.GetLANRERIAUserInfo(apiData, conn_str, false);
                        // A failed token result is returned as is. On success the token string is
                        // carried in Message and passed as the third argument below.
                        LANRERIAServiceRetObject retObjWebService = GetToken(conn_str, user.UserName, user.UserPassword);
                        if (retObjWebService.ReturnCode != LANRERIAServiceError.SUCCESS_STATE)
                            return retObjWebService;
                        IntegrationRetObject irObj = Integration.GSPIntegrationService.TaxPro.EInvoice.GenerateEInvoice(conn_str, company_name, retObjWebService.Message, lstInfo, mail_to, user.UserName, user.UserPassword);
                        // A null or failed Integration result clears the cached access token kept
                        // under conn_str and "einv" before the failure is converted and returned.
                        if (irObj == null || irObj.ReturnCode != IntegrationType.SUCCESS_STATE) {
                            LANRERIAWebServiceStaticData.ClearTaxProAccessToken(conn_str, "einv");
                            return FWDataFunctions.ReturnFromIntegration(irObj);
                        }
                        // Per-bill results are parsed from irObj.Message here, while
                        // CancelEInvoice reads them from JsonDataTable. A null list makes the
                        // foreach throw, which the outer catch turns into an error result.
                        List<EWayResponse> lstRes = LANRERIAConvert.JsonToClass(typeof(List<EWayResponse>), irObj.Message) as List<EWayResponse>;
                        foreach (EWayResponse res in lstRes) {
                            // Rejected bills are skipped, so only accepted ones produce database
                            // writes. The overall return value still comes from irObj.
                            if (!res.Success)
                                continue;
                            // Upsert keyed by BillID. The insert copies BranchID and DivisionID
                            // from EtBillFile. The update branch also resets cancel_rsn to empty
                            // and cancel_dt to NULL, so a regenerated invoice is again picked up
                            // by CancelEInvoice, which selects only rows whose cancel_dt is NULL.
                            // AckDt is converted and sent with SQL style 103.
                            lstForSetInfo.Add(new SetDataInfo(DatabaseType.ERP_MASTER, " IF Not Exists (Select ID From EtBillFile_GSPResponse Where BillID = '" + res.bill_id + "')  " +
                                        "INSERT INTO [EtBillFile_GSPResponse]" +
                                           "([ID],[UpdatedAt],[BranchID],[DivisionID],[BillID],[AckNo],[AckDt],[Irn],[SignedInvoice],[SignedQRCode],[QrCodeImage],[JwtIssuer])" +
                                           "  Select NewID(), GetDate(), BranchID, DivisionID, ID, '" + LANRERIAConvert.ToString(res.AckNo) + "',Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFromString(res.AckDt) + "', 103),'" + LANRERIAConvert.ToString(res.Irn) + "', '" + LANRERIAConvert.ToString(res.SignedInvoice) + "','" + LANRERIAConvert.ToString(res.SignedQRCode) + "','',''" +
                                "  From EtBillFile Where ID = '" + res.bill_id + "'" +
                                "  Else Update EtBillFile_GSPResponse Set AckNo = '" + LANRERIAConvert.ToString(res.AckNo) + "', AckDt = Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFromString(res.AckDt) + "', 103), Irn = '" + LANRERIAConvert.ToString(res.Irn) + "',  SignedInvoice = '" + LANRERIAConvert.ToString(res.SignedInvoice) + "', SignedQRCode = '" + LANRERIAConvert.ToString(res.SignedQRCode) + "', QrCodeImage = '',  JwtIssuer = '', cancel_rsn = '', cancel_dt = null" +
                                "  Where BillID = '" + res.bill_id + "'"));
                            // The e-way bill columns on EtDocumentExtin change only when the GSP
                            // returned an e-way bill number. That write also clears
                            // EWayCancelDate.
                            if (!string.IsNullOrWhiteSpace(res.eway_bill_no)) {
                                lstForSetInfo.Add(new SetDataInfo(DatabaseType.ERP_MASTER, " Update EtDocumentExtin Set WayFormOrigin = '" + LANRERIAConvert.ToString(res.eway_bill_no) + "', EWayBillDate = Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFromString(res.EwbDt) + "', 103), EWayValidUpto = Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFromString(res.EwbValidTill) + "', 103), EWayCancelDate = NULL" +
                                    "  Where ID = '" + res.bill_id + "'"));
                            }
                            // Mail handling is wrapped on its own, so a failure here is logged as
                            // information and does not abort the loop or the database writes that
                            // follow.
                            try {
                                // The "MailSent" entry is written only when both a recipient and
                                // an e-way bill number are present.
                                if (!string.IsNullOrWhiteSpace(mail_to) && !string.IsNullOrWhiteSpace(res.eway_bill_no)) {
                                    LANRERIAMessageLogger.LogMessage(MethodBase.GetCurrentMethod().Name, "EInvoice:EWay:MailSent", EventLogEntryType.Information, false);
                                }
                            }
                            catch (Exception ex) {
                                LANRERIAMessageLogger.LogMessage(MethodBase.GetCurrentMethod().Name, "EInvoice:EWay:Error in PDF" + ex.Message, EventLogEntryType.Information, false);
                            }
                        }
                        // All upserts and e-way updates for every accepted bill go to SetData in
                        // one call, after the loop has finished.
                        if (lstForSetInfo.Count > 0) {
                            LANRERIAWebDataUtility.SetData(apiData, lstForSetInfo);
                        }
                        return FWDataFunctions.ReturnFromIntegration(irObj);
                    }
                    catch (Exception ex) {
                        LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "API: " + MethodBase.GetCurrentMethod() + System.Environment.NewLine + ex.Message.ToString());
                    }
                }

                /// <summary>
                /// Normalizes a comma-separated id string into a SQL IN list of quoted GUIDs.
                /// Surrounding spaces and single quotes are stripped from each part, and empty
                /// parts are skipped. It returns null when any part fails to parse or when nothing
                /// is left. For example, " 'B3F1E0A2-4C5D-4E6F-8A9B-0C1D2E3F4A5B' , , " yields
                /// "'b3f1e0a2-4c5d-4e6f-8a9b-0c1d2e3f4a5b'", and adding ",x" yields null.
                /// </summary>
                private static string ToGuidInList(string ids) {
                    List<string> lstIds = new List<string>();
                    // A null input is treated as an empty string, so it falls through to the null
                    // return instead of throwing.
                    foreach (string part in (ids ?? string.Empty).Split(',')) {
                        string value = part.Trim().Trim('\'').Trim();
                        if (value.Length == 0)
                            continue;
                        Guid guid;
                        // One bad id rejects the whole list rather than being dropped, so the
                        // cancel query never runs on a partial set.
                        if (!Guid.TryParse(value, out guid))
                            return null;
                        // Guid.ToString() re-emits the parsed value in hyphenated lowercase form.
                        // Only parsed GUID text, never the caller's raw string, reaches the SQL.
                        lstIds.Add("'" + guid.ToString() + "'");
                    }
                    // Input of only commas, spaces or quotes leaves the list empty and returns
                    // null, which CancelEInvoice reports as invalid bill_ids.
                    return lstIds.Count > 0 ? string.Join(",", lstIds) : null;
                }

                /// <summary>
                /// Cancels the e-invoices stored for the given bills with the GSP. For each
                /// cancellation that succeeds, it records the reason and date, stamps the e-way
                /// cancel date and cancels the ERP document through FWDataFunctions.CancelDocument.
                /// All resulting writes are applied together at the end.
                /// </summary>
                static internal LANRERIAServiceRetObject CancelEInvoice(APIExtendedData apiData, LANRERIAMenuMaster VType, string CancelReason, string bill_ids) {
                    string conn_str = "";
                    // The bill ids are validated and rewritten into GUID literals before they are
                    // placed inside the IN clause below.
                    string bill_id_list = ToGuidInList(bill_ids);
                    if (bill_id_list == null)
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "Invalid Input: bill_ids");
                    // Only responses with a NULL cancel_dt are selected, so bills already
                    // cancelled drop out. The GSTIN and e-invoice credentials come from the first
                    // MstBranchGSTIN row for the bill's branch and division.
                    string str = @"  Select EtDocumentExtin.WayFormOrigin as eway_bill_no, einv.BillID, einv.Irn, EtBillFile.CombinedVNo as vno, EtBillFile.VDate, BGSTIN.GSTIN as location_gst_no, BGSTIN.EInvUserName, BGSTIN.EInvPassword, EtBillFile.BranchID, EtBillFile.DivisionID 
                                    From EtBillFile_GSPResponse einv 
                                    LEFT OUTER JOIN EtBillFile ON EtBillFile.ID = einv.BillID 
                                    LEFT OUTER JOIN EtDocumentExtin ON EtDocumentExtin.ID = EtBillFile.ID
                                    LEFT OUTER JOIN MstBranchGSTIN BGSTIN ON BGSTIN.ID = (Select Top 1 ID From MstBranchGSTIN Where BranchID = EtBillFile.BranchID And DivisionID = EtBillFile.DivisionID)
                                    Where einv.BillID IN (" + bill_id_list + ")  " +
                                "   And einv.cancel_dt is NULL ";
                    DataSet ds = FWDataFunctions.GetMiscData(str, apiData.db_name, out conn_str);
                    // No matching rows, or only already-cancelled ones, end the call before any
                    // token is requested.
                    if (LANRERIAValidateData.IsNotValidDataSet(ds)) {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "No Selected record is available for Cancel Invoice");
                    }
                    System.Data.DataTable dt = new System.Data.DataTable();
                    LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "Error");
                    List<SetDataInfo> lstForSetInfo = new List<SetDataInfo>();
                    try {
                        // GSTIN, credentials and e-way bill number are read from the first row
                        // only. The token and request header therefore follow that row even when
                        // several bills are selected.
                        DataRow dr = ds.Tables[0].Rows[0];
                        string location_gst_no = LANRERIAConvert.ToString(dr["location_gst_no"]);
                        string einv_user_name = LANRERIAConvert.ToString(dr["EInvUserName"]);
                        string einv_password = LANRERIAConvert.ToString(dr["EInvPassword"]);
                        string eway_bill_no = LANRERIAConvert.ToString(dr["eway_bill_no"]);
                        // The first row's GSTIN and credentials go to GetToken; a failed token
                        // result is returned unchanged.
                        LANRERIAServiceRetObject retObjWebService = GetToken(location_gst_no, einv_user_name, einv_password);
                        if (retObjWebService.ReturnCode != LANRERIAServiceError.SUCCESS_STATE)
                            return retObjWebService;
                        Integration.GSPIntegrationService.TaxPro.EInvoice.CancelInput lstInput = new Integration.GSPIntegrationService.TaxPro.EInvoice.CancelInput();
                        lstInput.userGstin = location_gst_no;
                        lstInput.eway_bill_no = eway_bill_no;
                        lstInput.token = retObjWebService.Message;
                        lstInput.CancelReason = CancelReason;
                        lstInput.einv_user_name = einv_user_name;
                        lstInput.einv_password = einv_password;
                        if (LANRERIAValidateData.IsNotValidDataSet(ds) == false) {
                            // Every selected row becomes one detail entry carrying bill id, IRN
                            // and voucher number, so a single request covers all the bills.
                            foreach (DataRow com in ds.Tables[0].Rows) {
                                Integration.GSPIntegrationService.TaxPro.EInvoice.CancelInput.DetailInfo info = new Integration.GSPIntegrationService.TaxPro.EInvoice.CancelInput.DetailInfo();
                                info.bill_id = LANRERIAConvert.ToString(com["BillID"]);
                                info.irn = LANRERIAConvert.ToString(com["Irn"]);
                                info.vno = LANRERIAConvert.ToString(com["vno"]);
                                lstInput.detail.Add(info);
                            }
                        }
                        // The empty table dt is passed along to the integration call and is
                        // serialized into the final result below.
                        IntegrationRetObject irObj = Integration.GSPIntegrationService.TaxPro.EInvoice.CancelEInvoice(lstInput, dt);
                        if (irObj == null || irObj.ReturnCode != IntegrationType.SUCCESS_STATE)
                            return FWDataFunctions.ReturnFromIntegration(irObj);
                        // Per-bill results are read from JsonDataTable here, not from Message as
                        // in GenerateEInvoice.
                        List<EWayResponse> lstRes = LANRERIAConvert.JsonToClass(typeof(List<EWayResponse>), irObj.JsonDataTable) as List<EWayResponse>;
                        // Single quotes in the reason are doubled once before the loop so it can
                        // sit inside a SQL string literal. For example, "can't" becomes "can''t".
                        string cancel_reason_sql = (CancelReason ?? string.Empty).Replace("'", "''");
                        foreach (EWayResponse res in lstRes) {
                            if (res.Success == false)
                                continue;
                            // The cancel date comes from the response AckDt, converted by the
                            // DD/MM/YYYY routine and sent with SQL style 103. The row is matched
                            // by Irn.
                            lstForSetInfo.Add(new SetDataInfo(DatabaseType.ERP_MASTER, " Update EtBillFile_GSPResponse Set cancel_rsn = '" + cancel_reason_sql + "', cancel_dt = Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(res.AckDt) + "', 103)" +
                                    "  Where Irn = '" + res.Irn + "'"));
                            // The response is tied back to its source bill by matching Irn within
                            // the queried rows. A response with no match updates only the GSP
                            // response row.
                            DataRow[] rws1 = ds.Tables[0].Select("Irn = '" + res.Irn + "'");
                            if (rws1 == null || rws1.Length <= 0)
                                continue;
                            // The e-way cancel date on EtDocumentExtin is set to the same
                            // acknowledgment date, keyed by the matched BillID.
                            lstForSetInfo.Add(new SetDataInfo(DatabaseType.ERP_MASTER, " Update EtDocumentExtin Set EWayCancelDate = Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(res.AckDt) + "', 103)" +
                                    "  Where ID = '" + LANRERIAConvert.ToGuid(rws1[0]["BillID"]) + "' "));
                            // Builds the input for cancelling the ERP document: the bill id, the
                            // caller's VType, a fixed remark, and the voucher date as the action
                            // date. CancelDocument receives lstForSetInfo, so its work goes into
                            // the same batch.
                            LANRERIAInputForUpdateDocumentStatus docInput = new LANRERIAInputForUpdateDocumentStatus();
                            docInput.VID = LANRERIAConvert.ToString(rws1[0]["BillID"]);
                            docInput.VType = VType;
                            docInput.Remark = "Auto cancel due to E-Invoice Cancellation";
                            docInput.ActionDate = LANRERIAConvert.ToDateTimeString(rws1[0]["VDate"]);
                            FWDataFunctions.CancelDocument(apiData, docInput, lstForSetInfo);
                        }
                        // Response updates, e-way cancel dates and document cancellations for all
                        // successful bills are applied together in one SetData call.
                        if (lstForSetInfo.Count > 0) {
                            LANRERIAWebDataUtility.SetData(apiData, lstForSetInfo);
                        }
                        // The result carries dt as JSON and is marked OK through ReturnOK, whether
                        // or not any individual cancellation succeeded.
                        retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dt);
                        return LANRERIAWebGenericFunction.ReturnOK(retObj);
                    }
                    catch (Exception ex) {
                        LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.BASE_ERROR_STATE, "API: " + MethodBase.GetCurrentMethod() + System.Environment.NewLine + ex.Message.ToString());
                    }
                }
            }

            [DataContractAttribute]
            internal partial class EWay {
                /// <summary>
                /// Builds the e-way bill upload for the given vouchers. The dataset has one row per
                /// line item, with header fields repeated on each row. The method groups the rows
                /// by voucher id, maps header fields, supply and document types, addresses,
                /// transport and lines into EWayDataInput objects, then hands the list to
                /// GetEWayBills. It returns null when the dataset is not valid.
                /// </summary>
                static Integration.GSPIntegrationService.TaxPro.EWay.BillUploadMain GetEWayBillUploadMain(APIExtendedData apiData, LANRERIAMenuMaster VType, string voucher_ids) {
                    DataSet ds = GetEWayBillDataset(apiData, VType, voucher_ids);
                    if (LANRERIAValidateData.IsNotValidDataSet(ds))
                        return null;
                    string conn_str = "";
                    // The export port table is loaded once and reused for every export voucher in
                    // the loop. Its conn_str is later passed by reference to GetEWayBills.
                    DataSet dsExportPort = FWDataFunctions.GetMiscData("Select * from ConExportPort", apiData.db_name, out conn_str);
                    List<Integration.GSPIntegrationService.TaxPro.EWay.EWayDataInput> lstInput = new List<Integration.GSPIntegrationService.TaxPro.EWay.EWayDataInput>();
                    System.Data.DataTable dt = new System.Data.DataTable();
                    // Because each voucher appears once per line item, lstInvDone makes sure each
                    // id is processed only once. All rows with that id are collected, and header
                    // fields are taken from the first of them.
                    List<string> lstInvDone = new List<string>();
                    foreach (DataRow headRow in ds.Tables[0].Rows) {
                        string id = LANRERIAConvert.ToString(headRow["id"]);
                        if (lstInvDone.Contains(id))
                            continue;
                        lstInvDone.Add(id);
                        DataRow[] detailRws = ds.Tables[0].Select("id = '" + id + "'");
                        DataRow rn = detailRws[0];
                        Integration.GSPIntegrationService.TaxPro.EWay.EWayDataInput info = new Integration.GSPIntegrationService.TaxPro.EWay.EWayDataInput();
                        info.location_gst_no = LANRERIAConvert.ToString(rn["location_gst_no"]);
                        // Both statements assign the same location_gst_no value.
                        info.location_gst_no = LANRERIAConvert.ToString(rn["location_gst_no"]);
                        info.location_name = LANRERIAConvert.ToString(rn["location_name"]);
                        info.location_address = LANRERIAConvert.ToString(rn["location_address_1"]);
                        info.location_city_name = LANRERIAConvert.ToString(rn["location_city_name"]);
                        info.location_pin = LANRERIAConvert.ToInt32(rn["location_pin"]);
                        info.location_state_code = LANRERIAConvert.ToInt32(rn["location_state_code"]);
                        info.eway_bill_no = LANRERIAConvert.ToString(rn["EWayBillNo"]);
                        info.eway_cancel_date = LANRERIAConvert.ToDateTime(rn["EWayCancelDate"]);


                        // The GST type and the voucher type are read as integers from each
                        // voucher's first row and cast to their enums. They drive the supply type,
                        // document type and export handling below.
                        LANRERIAIntUtility.SalesGSTType gst_type = (LANRERIAIntUtility.SalesGSTType)LANRERIAConvert.ToInt32(rn["gst_type"]);
                        LANRERIAMenuMaster vTypeCheck = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(rn["vtype"]);

                        // Checks run in order. Inward challans are returns and challans are job
                        // work, whatever the GST type. Only then does the GST type matter:
                        // ExportWithIGST and ExportWithUT become ExportOrImport, while
                        // ExportWithCS and every other case become Supply.
                        if (vTypeCheck == LANRERIAMenuMaster.InwardChallan)
                            info.subSupplyType = SubSupplyType.ReturnType;
                        else if (vTypeCheck == LANRERIAMenuMaster.Challan)
                            info.subSupplyType = SubSupplyType.JobWork;
                        else if (gst_type == SalesGSTType.ExportWithCS) {
                            info.subSupplyType = SubSupplyType.Supply;
                        }
                        else if (gst_type == SalesGSTType.ExportWithIGST || gst_type == SalesGSTType.ExportWithUT) {
                            info.subSupplyType = SubSupplyType.ExportOrImport;
                        }
                        else
                            info.subSupplyType = SubSupplyType.Supply;
                        // The document type follows the voucher type. Sales types map to
                        // TaxInvoice, or to ExportInvoice when the GST type is ExportWithCS. Petty
                        // cash, other invoice and deemed export map to BillOfSupply, sales orders
                        // to TaxInvoice, challans to Challan, and anything else to DocType.Tax.
                        switch (vTypeCheck) {
                            case LANRERIAMenuMaster.RetailSale:
                            case LANRERIAMenuMaster.SalesFromPOS:
                            case LANRERIAMenuMaster.WholeSale:
                            case LANRERIAMenuMaster.WholeSaleWithBillwise:
                                info.docType = DocType.TaxInvoice;
                                if (gst_type == SalesGSTType.ExportWithCS) {
                                    info.docType = DocType.ExportInvoice;
                                }
                                break;
                            case LANRERIAMenuMaster.PettyCashSales:
                            case LANRERIAMenuMaster.OtherInvoice:
                            case LANRERIAMenuMaster.DeemedExport:
                                info.docType = DocType.BillOfSupply;
                                break;
                            case LANRERIAMenuMaster.SalesOrder:
                                info.docType = DocType.TaxInvoice;
                                break;
                            case LANRERIAMenuMaster.DeliveryChallan:
                            case LANRERIAMenuMaster.Challan:
                                info.docType = DocType.Challan;
                                break;
                            default:
                                info.docType = DocType.Tax;
                                break;
                        }
                        // Voucher number, id and date are taken from the combined voucher fields.
                        // For export vouchers whose port is found, the number is later replaced by
                        // RefDocNo.
                        info.vno = LANRERIAConvert.ToString(rn["CombinedVNo"]);
                        info.vid = LANRERIAConvert.ToString(rn["id"]);
                        info.vdate = LANRERIAConvert.ToDateTime(rn["vdate"]);
                        info.party_gst_no = LANRERIAConvert.ToString(rn["party_gst_no"]);
                        // Bill-to-ship-to applies only when SubPartyID is not a valid GUID and
                        // SubPartyType matches EnterAddress, compared through the enum's
                        // GetHashCode. Every other case is Regular.
                        if (LANRERIAValidateData.IsValidGUID(rn["SubPartyID"]) == false && LANRERIAConvert.ToInt32(rn["SubPartyType"]) == LANRERIASubPartyType.EnterAddress.GetHashCode())
                            info.trans_type = TransType.BillToShipTo;
                        else
                            info.trans_type = TransType.Regular;
                        info.party_name = LANRERIAConvert.ToString(rn["party_name"]);
                        info.party_address1 = LANRERIAConvert.ToString(rn["party_address_1"]);
                        info.party_address2 = LANRERIAConvert.ToString(rn["party_address_2"]);
                        info.destination = LANRERIAConvert.ToString(rn["Destination"]);
                        info.party_pin = LANRERIAConvert.ToInt32(rn["party_pin"]);
                        // The destination state comes from the party when there is no valid
                        // sub-party or the sub-party type is EnterAddress. Otherwise it comes from
                        // the sub-party. The chosen value is written to both party_state_code and
                        // actual_to_state_code.
                        if (LANRERIAValidateData.IsValidGUID(rn["SubPartyID"]) == false) {
                            info.party_state_code = LANRERIAConvert.ToInt32(rn["party_state_code"]);
                            info.actual_to_state_code = LANRERIAConvert.ToInt32(rn["party_state_code"]);
                        }
                        else {
                            if (LANRERIAConvert.ToInt32(rn["SubPartyType"]) == LANRERIASubPartyType.EnterAddress.GetHashCode()) {
                                info.party_state_code = LANRERIAConvert.ToInt32(rn["party_state_code"]);
                                info.actual_to_state_code = LANRERIAConvert.ToInt32(rn["party_state_code"]);
                            }
                            else {
                                info.party_state_code = LANRERIAConvert.ToInt32(rn["subparty_state_code"]);
                                info.actual_to_state_code = LANRERIAConvert.ToInt32(rn["subparty_state_code"]);
                            }
                        }

                        info.bill_amount = LANRERIAConvert.ToDouble(rn["bill_amount"]);
                        // For ExportWithIGST and ExportWithUT vouchers, the port of loading is
                        // looked up in ConExportPort. A match replaces the party address,
                        // destination and pin with port details. When no port row matches, the
                        // party values stay.
                        if ((gst_type == SalesGSTType.ExportWithIGST || gst_type == SalesGSTType.ExportWithUT) && dsExportPort != null) {
                            DataRow[] rnsExportPort = dsExportPort.Tables[0].Select("PortCode = '" + LANRERIAConvert.ToString(rn["PortOfLoading"]) + "'");
                            if (rnsExportPort != null && rnsExportPort.Length > 0) {
                                // The port's state name is converted to a state code and stored as
                                // port_state_code, separately from the party state codes.
                                info.port_state_code = LANRERIAConvert.ToInt32(LANRERIAConvert.ToStateCode(LANRERIAConvert.ToString(rnsExportPort[0]["StateName"])));
                                info.party_address1 = LANRERIAConvert.ToString(rnsExportPort[0]["PortName"]);
                                info.destination = LANRERIAConvert.ToString(rnsExportPort[0]["StateName"]);
                                info.party_pin = LANRERIAConvert.ToInt32(rnsExportPort[0]["Pincode"]);
                                // A matched export port sets both party_state_code and
                                // actual_to_state_code to 99, overriding the values chosen
                                // earlier.
                                info.party_state_code = 99;
                                info.actual_to_state_code = 99;
                                info.vno = LANRERIAConvert.ToString(rn["RefDocNo"]);
                            }
                        }
                        // Only the exact strings "Road", "Train", "By Air" and "By Sea" set a
                        // transport mode. Any other value, including empty, leaves trans_mode at
                        // whatever default the EWayDataInput object starts with.
                        string shipping_mode = LANRERIAConvert.ToString(rn["shipping_mode"]);
                        if (shipping_mode == "Road")
                            info.trans_mode = TransMode.Road;
                        else if (shipping_mode == "Train")
                            info.trans_mode = TransMode.Rail;
                        else if (shipping_mode == "By Air")
                            info.trans_mode = TransMode.Air;
                        else if (shipping_mode == "By Sea")
                            info.trans_mode = TransMode.Ship;
                        info.distance = LANRERIAConvert.ToInt32(rn["distance"]);
                        info.transporter_name = LANRERIAConvert.ToString(rn["transporter_name"]);
                        info.transporter_gstn = LANRERIAConvert.ToString(rn["transporter_id"]);
                        info.transporter_doc_no = LANRERIAConvert.ToString(rn["shipping_tracking_no"]);
                        info.transporter_doc_date = LANRERIAConvert.ToDateTime(rn["shipping_date"]);
                        info.vehicle_no = LANRERIAConvert.ToString(rn["vehicle_no"]);
                        // Each row collected for this voucher becomes one detail line, so the line
                        // count equals the number of rows sharing the id.
                        foreach (DataRow rnDetail in detailRws) {
                            Integration.GSPIntegrationService.TaxPro.EWay.EWayDataInputDetail infoDetail = new Integration.GSPIntegrationService.TaxPro.EWay.EWayDataInputDetail();
                            infoDetail.sequence = LANRERIAConvert.ToInt32(rnDetail["sequence"]);
                            // Export vouchers use the export print name for both item name and
                            // description, and the export HSN. Other vouchers use the regular item
                            // name, description and HSN code.
                            if (gst_type == SalesGSTType.ExportWithIGST || gst_type == SalesGSTType.ExportWithUT) {
                                infoDetail.item_description = LANRERIAConvert.ToString(rnDetail["exportItemPrintName"]);
                                infoDetail.item_name = LANRERIAConvert.ToString(rnDetail["exportItemPrintName"]);
                                infoDetail.hsn_code = LANRERIAConvert.ToInt32(rnDetail["exportHSN"]);
                            }
                            else {
                                infoDetail.item_description = LANRERIAConvert.ToString(rnDetail["item_description"]);
                                infoDetail.item_name = LANRERIAConvert.ToString(rnDetail["item_name"]);
                                infoDetail.hsn_code = LANRERIAConvert.ToInt32(rnDetail["hsn_code"]);
                            }
                            infoDetail.qty = LANRERIAConvert.ToDouble(rnDetail["qty"]);
                            infoDetail.unit_name = LANRERIAConvert.ToString(rnDetail["unit_name"]);
                            // TCS is folded into the taxable value. For example, taxable 1000 with
                            // TCS 10 is sent as 1010, while the tax amounts are passed through
                            // unchanged.
                            infoDetail.taxable = LANRERIAConvert.ToDouble(rnDetail["taxable"]) + LANRERIAConvert.ToDouble(rnDetail["TCS"]);
                            infoDetail.cgst_tax_amount = LANRERIAConvert.ToDouble(rnDetail["cgst_tax_amount"]);
                            infoDetail.cgst_tax_rate = LANRERIAConvert.ToDouble(rnDetail["cgst_tax_rate"]);
                            infoDetail.sgst_tax_amount = LANRERIAConvert.ToDouble(rnDetail["sgst_tax_amount"]);
                            infoDetail.sgst_tax_rate = LANRERIAConvert.ToDouble(rnDetail["sgst_tax_rate"]);
                            infoDetail.igst_tax_amount = LANRERIAConvert.ToDouble(rnDetail["igst_tax_amount"]);
                            infoDetail.igst_tax_rate = LANRERIAConvert.ToDouble(rnDetail["igst_tax_rate"]);
                            infoDetail.cess_amount = LANRERIAConvert.ToDouble(rnDetail["cess_amount"]);
                            infoDetail.tax_amount = LANRERIAConvert.ToDouble(rnDetail["TaxAmount"]);
                            info.detail.Add(infoDetail);
                        }
                        lstInput.Add(info);
                    }
                    // All vouchers go to GetEWayBills in one call together with the empty table dt
                    // and the FAST_CHANGE_AIS mode. Its BillUploadMain result is returned as is.
                    Integration.GSPIntegrationService.TaxPro.EWay.BillUploadMain retMain = Integration.GSPIntegrationService.TaxPro.EWay.GetEWayBills(lstInput, dt, ProjectMode.FAST_CHANGE_AIS, ref conn_str);
                    return retMain;
                }

                /// <summary>
                /// Returns an access token for the GSTIN, wrapped in a success object with the
                /// token in Message. The token is read from the static cache under the "eway" key.
                /// Only on a cache miss is one requested through the Integration library and stored
                /// for later calls.
                /// </summary>
                static LANRERIAServiceRetObject GetToken(string user_gstin, string einv_user_name, string einv_password) {
                    string tokenStr = LANRERIAWebServiceStaticData.GetTaxProAccessToken(user_gstin, "eway");
                    // A blank cached value counts as a miss, so an empty token is never returned
                    // as a success.
                    if (string.IsNullOrWhiteSpace(tokenStr)) {
                        IntegrationRetObject tokenObj = Integration.GSPIntegrationService.TaxPro.EWay.GetToken(user_gstin, einv_user_name, einv_password);
                        // A null or failed token request is converted and returned, and nothing is
                        // stored in the cache.
                        if (tokenObj == null || tokenObj.ReturnCode != IntegrationType.SUCCESS_STATE)
                            return FWDataFunctions.ReturnFromIntegration(tokenObj);
                        tokenStr = tokenObj.Message;
                        // The new token is cached under the same GSTIN and "eway" key it was read
                        // from, so the next call for that GSTIN skips the request.
                        LANRERIAWebServiceStaticData.SetTaxProAccessToken(user_gstin, "eway", tokenStr);
                    }
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.SUCCESS_STATE, tokenStr);
                }
            }
        }
    }
}
