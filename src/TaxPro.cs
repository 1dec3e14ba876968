/*
 * Each public method here fetches a portal session token, calls the matching
 * Integration.GSPIntegrationService.TaxPro method, and converts its IntegrationRetObject through
 * FWDataFunctions.ReturnFromIntegration. Every step checks the return code, and anything other
 * than Err8000 ends the call at once. The token travels in the Message of the success result and
 * is passed into the next integration call. GSTR1 and GSTR2A get tokens from the shared
 * TaxPro.GetToken. GSTR2B has its own GetToken that first looks at the otp argument and then at a
 * token stored under the "gstn_gstr2b" key. UpdateGSTR2A sends the fetched invoice and note items
 * to the FCADB database as a single batch that starts with a delete.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using static LANRERIAIntUtility.FCADBQueries;

namespace SyreZa
{
    internal static partial class FCAGSPIntegrationService
    {
        internal partial class TaxPro
       {
            internal partial class GSTR1
            {
                /// <summary>
                /// Runs in this order: log the start, look up the GSTN user name, get a token,
                /// build the JSON to upload, upload it, and write a filing log. Each step returns
                /// early on failure, so a filing log is written only after the upload has
                /// succeeded.
                /// </summary>
                internal static LANRERIAIntUtility.LANRERIAServiceRetObject UploadGSTR1(APIExtendedData apiData, string gstin, string from_date, string to_date, double gt, double cur_gt, string otp, bool use_iff)
                {
                    // The log source is the name of the running method, taken through reflection,
                    // so the entry reads "UploadGSTR1" and needs no hard-coded string.
                    LANRERIAIntUtility.LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name,

                              "gstin: " + gstin + " UploadGSTR1 Start ", System.Diagnostics.EventLogEntryType.Information);

                    // The GSTN user name is all that is used from the user record. It is passed
                    // both to the token request and to the upload.
                    UserInfo user_info = FCAGSPIntegrationService.GetLANRERIAUserInfo(apiData, gstin);
                    string gstn_user_name = user_info.GSTNUserName;

                    // This is the outer TaxPro.GetToken, not the private one in GSTR2B. On success
                    // its Message holds the token, which is later passed to the upload as the
                    // second argument.
                    LANRERIAIntUtility.LANRERIAServiceRetObject ret_obj = FCAGSPIntegrationService.TaxPro.GetToken(gstin, otp, gstn_user_name);
                    if (ret_obj.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.Err8000)
                        return ret_obj;

                    // Logged only once a token has been obtained, so a log with "Start" and no
                    // "Token Received" means the call stopped at the token step.
                    LANRERIAIntUtility.LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name,
                            "gstin: " + gstin + " UploadGSTR1 Token Received", System.Diagnostics.EventLogEntryType.Information);

                    // The totals gt and cur_gt and the use_iff flag are used only in building the
                    // JSON. They are not passed to the upload call itself.
                    LANRERIAIntUtility.LANRERIAServiceRetObject ret_json = GetGSTR1Json(apiData, gstin, from_date, to_date, gt, cur_gt, use_iff);
                    // A null result and any failure code are both replaced with Err0 "No data
                    // available", so the caller never sees the original error from the JSON build.
                    if (ret_json == null || ret_json.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.Err8000)
                        return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Err0, "No data available");

                    // The upload gets to_date but not from_date, together with the token from
                    // ret_obj.Message and the JSON text built above.
                    Integration.IntegrationRetObject ret_obj_integration = Integration.GSPIntegrationService.
                                         TaxPro.GSTR1.UploadGSTR1(gstin, ret_obj.Message, to_date, otp, gstn_user_name,
                                                                                                 ret_json.JsonDataTable);
                    // A null integration result is also passed to ReturnFromIntegration, which
                    // decides how to report it.
                    if (ret_obj_integration == null || ret_obj_integration.ReturnCode != Integration.IntegrationServiceError.Err8000)
                        return FWDataFunctions.ReturnFromIntegration(ret_obj_integration);

                    // The log stores from_date and to_date converted with ToDateTimeFromString,
                    // plus the exact JSON that was uploaded. It therefore records what was sent
                    // for that date range.
                    SaveGSTRFilingLog(apiData, Integration.GSPIntegrationService.GSTRFilingType.GSTR1, gstin,
                        LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(from_date),
                        LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(to_date), ret_json.JsonDataTable);

                    // The integration result is returned unchanged after logging, so success and
                    // failure reach the caller in the same form.
                    return FWDataFunctions.ReturnFromIntegration(ret_obj_integration);
                }

                /// <summary>
                /// Passes straight through to the integration layer. There is no user lookup and no
                /// token, only gstin and fy.
                /// </summary>
                internal static LANRERIAIntUtility.LANRERIAServiceRetObject GetGSTReturnStatus(APIExtendedData apiData, string gstin, string fy)
                {
                    Integration.IntegrationRetObject ret_obj = Integration.GSPIntegrationService.
                                            TaxPro.GSTR1.GetGSTReturnStatus(gstin, fy);
                    return FWDataFunctions.ReturnFromIntegration(ret_obj);
                }

                /// <summary>
                /// Follows the same token steps as UploadGSTR1 but builds no JSON and writes no
                /// filing log. Both dates, the totals and the otp go directly to the integration
                /// call.
                /// </summary>
                internal static LANRERIAIntUtility.LANRERIAServiceRetObject SubmitAndFileGSTR1(APIExtendedData apiData, string gstin, string from_date, string to_date, double gt, double cur_gt, string otp)
                {
                    UserInfo user_info = FCAGSPIntegrationService.GetLANRERIAUserInfo(apiData, gstin);
                    string gstn_user_name = user_info.GSTNUserName;

                    LANRERIAIntUtility.LANRERIAServiceRetObject ret_obj = FCAGSPIntegrationService.TaxPro.GetToken(gstin, otp, gstn_user_name);
                    if (ret_obj.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.Err8000)
                        return ret_obj;

                    Integration.IntegrationRetObject ret_obj_integration = Integration.GSPIntegrationService.
                                            TaxPro.GSTR1.SubmitAndFileGSTR1(gstin, ret_obj.Message, from_date, to_date, gt, cur_gt, otp, gstn_user_name);

                    return FWDataFunctions.ReturnFromIntegration(ret_obj_integration);
                }
            }

            /// <summary>
            /// Fetches the two JSON sections for a gstin, month and year and stores their item
            /// lines in the database through UpdateGSTR2A.
            /// </summary>
            [DataContract]
            internal class GSTR2A
            {
                /// <summary>
                /// Gets a token, fetches the data, then stores the token under the "gstn" key. The
                /// reply's Message is deserialized into GSTR2AResponse and split into two JSON
                /// strings on a new Err8000 result.
                /// </summary>
                private static LANRERIAIntUtility.LANRERIAServiceRetObject GetGstr2A(APIExtendedData apiData, string gst_no, int month, int year, string otp)
                {
                    UserInfo user_info = FCAGSPIntegrationService.GetLANRERIAUserInfo(apiData, gst_no);
                    string gstn_user_name = user_info.GSTNUserName;

                    LANRERIAIntUtility.LANRERIAServiceRetObject ret_obj = FCAGSPIntegrationService.TaxPro.GetToken(gst_no, otp, gstn_user_name);
                    if (ret_obj.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.Err8000)
                        return ret_obj;

                    // The argument order is gstin, month, year, token, otp, user name. This
                    // differs from the GSTR2B call, where the token comes before month and year.
                    Integration.IntegrationRetObject ret_obj_integration = Integration.GSPIntegrationService
                                    .TaxPro.GSTR2A.GetGstr2A(gst_no, month, year, ret_obj.Message, otp,                                                                                gstn_user_name);

                    if (ret_obj_integration == null || ret_obj_integration.ReturnCode != Integration.IntegrationServiceError.Err8000)
                        return FWDataFunctions.ReturnFromIntegration(ret_obj_integration);

                    // The token is stored only after the fetch has succeeded. The "gstn" key is
                    // separate from the "gstn_gstr2b" key that GSTR2B reads and writes.
                    LANRERIAWebServiceStaticData.SetTaxProAccessToken(gst_no, "gstn", ret_obj.Message);

                    Integration.GSPIntegrationService.TaxPro.GSTR2A.GSTR2AResponse ret_result
                        = LANRERIAIntUtility.LANRERIAConvert.JsonToClass(typeof(Integration.GSPIntegrationService.TaxPro.GSTR2A.GSTR2AResponse), ret_obj_integration.Message)
                                   as Integration.GSPIntegrationService.TaxPro.GSTR2A.GSTR2AResponse;

                    // A fresh result is built, so the integration Message is not passed on. Only
                    // the two JSON strings set below reach the caller.
                    LANRERIAIntUtility.LANRERIAServiceRetObject ret_obj_result = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Err8000, "");

                    // The first JSON string goes in JsonDataTable and the second in
                    // JsonDataTableExtn. UpdateGSTR2A parses the first as MainData (b2b) and the
                    // second as MainDataCDN (cdn), so the two slots must not be swapped.
                    ret_obj_result.JsonDataTable = ret_result.str_resp_gstr2a;
                    ret_obj_result.JsonDataTableExtn = ret_result.str_resp_gstr2a_cdn;

                    return ret_obj_result;
                }

                /// <summary>
                /// Replaces the stored rows for one gstin, month and year. The batch begins with a
                /// delete query, followed by one save query per item line from the b2b section and
                /// then from the cdn section. Everything is sent in one SetData call at the end.
                /// </summary>
                internal static void UpdateGSTR2A(APIExtendedData apiData, string gstin, int month, int year, string otp)
                {
                    //Get Gstr2A
                    LANRERIAIntUtility.LANRERIAServiceRetObject ret_obj = GetGstr2A(apiData,
                                                                                    gstin, month, year, otp);

                    // If the fetch fails, the method returns without building or sending anything.
                    // The rows already stored for that period stay untouched, and the caller gets
                    // no error because the method returns void.
                    if (ret_obj == null || ret_obj.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.Err8000)
                    {
                        return;
                    }


                    // branch_id receives the out value from GetUserDataRights, but only
                    // DefaultBranchID from the returned object goes into the rows.
                    string branch_id = "";
                    // The delete is the first entry in the list, before any save is added. Its
                    // parameters are gstin with single quotes removed, then month and year. The
                    // save rows below pass gstin unchanged.
                    List<SetDataInfo> set_data_arr = new List<SetDataInfo>() {
                        new SetDataInfo(LANRERIAIntUtility.DatabaseType.FCADB,
                            LANRERIASetQuerySubType. DeleteTaxproGSTR2A, new QueryParamML[] {
                            new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,gstin.Replace("'","")),
                            new QueryParamML(LANRERIAIntUtility.ParamTypeML.INT,month),
                            new QueryParamML(LANRERIAIntUtility.ParamTypeML.INT,year)

                        })};

                    // The b2b section is read from JsonDataTable. If it is null or empty, no b2b
                    // rows are added and the batch goes on to the cdn section.
                    Integration.GSPIntegrationService.TaxPro.GSTR2A.MainData ret_result
                        = LANRERIAIntUtility.LANRERIAConvert.JsonToClass(typeof(Integration.GSPIntegrationService.TaxPro.GSTR2A.MainData),
                        ret_obj.JsonDataTable)
                                   as Integration.GSPIntegrationService.TaxPro.GSTR2A.MainData;
                    if (ret_result != null && ret_result.b2b!=null && ret_result.b2b.Count > 0)
                    {
                        foreach(Integration.GSPIntegrationService.TaxPro.GSTR2A.MainData.B2B
                            B2BA in ret_result.b2b)
                        {
                            foreach(Integration.GSPIntegrationService.TaxPro.GSTR2A.MainData.INV invoice in B2BA.inv)
                            {
                                foreach(Integration.GSPIntegrationService.TaxPro.GSTR2A.MainData.ITEM item in  invoice.itms)
                                {
                                    // Adds one row per item, not per invoice. Invoice fields such
                                    // as val, inv_typ, pos, idt, rchrg, inum and chksum are
                                    // repeated on every item row. For example, an invoice with
                                    // three items gives three rows with the same invoice value and
                                    // three different taxable values. The parameter order has to
                                    // match the SaveTaxproGSTR2A query and the cdn rows below.
                                    // Each row gets a new Guid, the division, the default branch
                                    // and the supplier ctin. Then come csamt, samt, rt, txval,
                                    // camt and iamt, the invoice fields, and finally gstin, month
                                    // and year. The idt date is parsed as DD-MM-YYYY.
                                    set_data_arr.Add(
                                        new SetDataInfo(
                                                 LANRERIAIntUtility.DatabaseType.FCADB, 
                                                LANRERIASetQuerySubType.SaveTaxproGSTR2A, 
                                                new QueryParamML[] {
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.GUID, System.Guid.NewGuid()),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.GUID, apiData.division_id),
                                                    
                                                            new QueryParamML(LANRERIAIntUtility.ParamTypeML.GUID,
                                                                                    LANRERIAWebServiceStaticData
                                                                                    .GetUserDataRights(apiData, out branch_id)
                                                                                    .DefaultBranchID),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(B2BA.ctin) ),

                                                     // Tax
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.csamt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.samt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.rt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.txval) ),
                                                    // Tax
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.camt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.iamt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(invoice.val) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(invoice.inv_typ) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(invoice.pos) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DATE,
                                                                        LANRERIAIntUtility.LANRERIAConvert.
                                                                        ToDateTimeFrom_DDMMYYYY(LANRERIAIntUtility.
                                                                        LANRERIAConvert.ToString(invoice.idt)) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(invoice.rchrg) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(invoice.inum) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(invoice.chksum) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        gstin),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.INT,
                                                                        month),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.INT,
                                                                        year)

                                                   }));
                                }

                            }
                        }

                    }


                    // The cdn section is read from JsonDataTableExtn. Its rows go through the same
                    // SaveTaxproGSTR2A query as the b2b rows, so notes and invoices are stored
                    // side by side for the period.
                    Integration.GSPIntegrationService.TaxPro.GSTR2A.MainDataCDN ret_resultcdn
                        = LANRERIAIntUtility.LANRERIAConvert.JsonToClass(typeof(Integration.GSPIntegrationService.TaxPro.GSTR2A.MainDataCDN),
                        ret_obj.JsonDataTableExtn)
                                   as Integration.GSPIntegrationService.TaxPro.GSTR2A.MainDataCDN;
                    if (ret_resultcdn != null && ret_resultcdn.cdn != null && ret_resultcdn.cdn.Count > 0)
                    {
                        foreach (Integration.GSPIntegrationService.TaxPro.GSTR2A.MainDataCDN.CDN
                            CDNB in ret_resultcdn.cdn)
                        {
                            foreach (Integration.GSPIntegrationService.TaxPro.GSTR2A.MainDataCDN.NT note in CDNB.nt)
                            {
                                foreach (Integration.GSPIntegrationService.TaxPro.GSTR2A.MainDataCDN.ITEM item in note.itms)
                                {
                                    // Matches the b2b parameter order position for position.
                                    // note.val fills the invoice value slot, ntty fills the
                                    // invoice type slot, and pos is always an empty string. A note
                                    // with two items therefore gives two rows that share the note
                                    // value, number and date.
                                    set_data_arr.Add(
                                        new SetDataInfo(
                                                 LANRERIAIntUtility.DatabaseType.FCADB,
                                                LANRERIASetQuerySubType.SaveTaxproGSTR2A,
                                                new QueryParamML[] {
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.GUID, System.Guid.NewGuid()),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.GUID, apiData.division_id),

                                                            new QueryParamML(LANRERIAIntUtility.ParamTypeML.GUID,
                                                                                    LANRERIAWebServiceStaticData
                                                                                    .GetUserDataRights(apiData, out branch_id)
                                                                                    .DefaultBranchID),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(CDNB.ctin) ),

                                                     // Tax
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.csamt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.samt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.rt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.txval) ),
                                                    // Tax
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.camt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(item.itm_det.iamt) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DOUBLE,
                                                                       LANRERIAIntUtility.LANRERIAConvert.ToDouble(note.val) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(note.ntty) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        ""),   // Not available in cdn
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.DATE,
                                                                        LANRERIAIntUtility.LANRERIAConvert.
                                                                        ToDateTimeFrom_DDMMYYYY(LANRERIAIntUtility.
                                                                        LANRERIAConvert.ToString(note.idt)) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(note.rchrg) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(note.inum) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        LANRERIAIntUtility.LANRERIAConvert.ToString(note.chksum) ),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.STR1,
                                                                        gstin),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.INT,
                                                                        month),
                                                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.INT,
                                                                        year)

                                                   }));
                                }

                            }
                        }

                    }


                    // Sends the whole list in one call. If both sections are empty, the list still
                    // holds the delete, so the rows for that gstin, month and year are cleared and
                    // nothing replaces them.
                    LANRERIAWebDataUtility.SetData(apiData, set_data_arr);

                }
            }

            [DataContract]
            internal partial class GSTR2B
            {
                /// <summary>
                /// Finds a token in three places, in this order. First, an otp that starts with
                /// "TOKEN=" is treated as the token itself, with no network call. Next comes a
                /// non-blank token stored under "gstn_gstr2b". Last, a new token is requested from
                /// the integration layer and stored under that key, but only on success.
                /// </summary>
                private static LANRERIAIntUtility.LANRERIAServiceRetObject GetToken(string gstin, string otp, string gstn_user_name)
                {
                    // Replace removes every "TOKEN=", not just the prefix. "TOKEN=abc" becomes
                    // "abc", and "TOKEN=aTOKEN=b" becomes "ab". This is the form that
                    // GenerateOTPGSTR2B returns, so its IDValue can be passed back here as the
                    // otp.
                    if (otp.StartsWith("TOKEN="))
                    {
                        return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Err8000,
                                                            otp.Replace("TOKEN=", ""));
                    }
                    // IsNullOrWhiteSpace treats a stored blank token the same as no token, so the
                    // method goes on to request a new one.
                    string auth_token = LANRERIAWebServiceStaticData.GetTaxProAccessToken(gstin, "gstn_gstr2b");
                    if (!string.IsNullOrWhiteSpace(auth_token))
                    {
                        return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Err8000,
                                                                auth_token);
                    }

                    Integration.IntegrationRetObject ret_obj = Integration.GSPIntegrationService.
                                                TaxPro.GSTR2B.GetToken(gstin, otp, gstn_user_name);
                    // A failed or null reply returns before anything is stored, so a bad token
                    // never replaces a good stored one.
                    if (ret_obj == null || ret_obj.ReturnCode != Integration.IntegrationServiceError.Err8000)
                        return FWDataFunctions.ReturnFromIntegration(ret_obj);
                    LANRERIAWebServiceStaticData.SetTaxProAccessToken(gstin, "gstn_gstr2b", ret_obj.Message);
                    return FWDataFunctions.ReturnFromIntegration(ret_obj);
                }

                /// <summary>
                /// If a token is already stored under "gstn_gstr2b", no OTP is requested. The
                /// method returns Err8000 with IDValue set to "TOKEN=" plus the token, and the
                /// Message stays "Error". A caller that passes that IDValue as the otp to GetGstr2B
                /// skips the token request. Otherwise the method looks up the GSTN user name and
                /// asks the integration layer to send an OTP.
                /// </summary>
                internal static LANRERIAIntUtility.LANRERIAServiceRetObject GenerateOTPGSTR2B(APIExtendedData apiData, string gstin)
                {
                    string auth_token = LANRERIAWebServiceStaticData.GetTaxProAccessToken(gstin, "gstn_gstr2b");
                    // This object is used only on the stored-token path. There its code is changed
                    // to Err8000 but its Message text "Error" is kept.
                    LANRERIAIntUtility.LANRERIAServiceRetObject ret_obj_val = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Err0, "Error");
                    if (!string.IsNullOrWhiteSpace(auth_token))
                    {
                        ret_obj_val.ReturnCode = LANRERIAIntUtility.LANRERIAServiceError.Err8000;
                        ret_obj_val.IDValue = "TOKEN=" + auth_token;
                        return ret_obj_val;
                    }


                    UserInfo user_info = FCAGSPIntegrationService.GetLANRERIAUserInfo(apiData, gstin);
                    string gstn_user_name = user_info.GSTNUserName;

                    // No token or otp is passed here. The OTP it triggers is the one that later
                    // goes, without a prefix, into GetGstr2B and on to the integration GetToken.
                    Integration.IntegrationRetObject ret_obj = Integration.GSPIntegrationService.
                                            TaxPro.GSTR2B.GenerateOTPGSTR2B(gstin, gstn_user_name);

                    return FWDataFunctions.ReturnFromIntegration(ret_obj);
                }

                /// <summary>
                /// The unqualified GetToken call resolves to the private GSTR2B.GetToken, so it
                /// uses the "gstn_gstr2b" key and the "TOKEN=" prefix, not the shared
                /// TaxPro.GetToken. On success it returns the integration result unchanged, with no
                /// deserializing as in GSTR2A.
                /// </summary>
                private static LANRERIAIntUtility.LANRERIAServiceRetObject GetGstr2B(APIExtendedData apiData, string gst_no, int month, int year, string otp)
                {
                    UserInfo user_info = FCAGSPIntegrationService.GetLANRERIAUserInfo(apiData, gst_no);
                    string gstn_user_name = user_info.GSTNUserName;

                    LANRERIAIntUtility.LANRERIAServiceRetObject ret_obj = GetToken(gst_no, otp, gstn_user_name);
                    if (ret_obj.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.Err8000)
                        return ret_obj;

                    // Here the token comes before month and year, unlike the GSTR2A call.
                    Integration.IntegrationRetObject ret_obj_integration = Integration.GSPIntegrationService
                                    .TaxPro.GSTR2B.GetGstr2B(gst_no, ret_obj.Message, month, year, otp,
                                                                                gstn_user_name);

                    if (ret_obj_integration == null || ret_obj_integration.ReturnCode != Integration.IntegrationServiceError.Err8000)
                        return FWDataFunctions.ReturnFromIntegration(ret_obj_integration);

                    // Stores the token again after a successful fetch. When GetToken has just
                    // taken it from a "TOKEN=" otp, this is the first time it is written under
                    // "gstn_gstr2b".
                    LANRERIAWebServiceStaticData.SetTaxProAccessToken(gst_no, "gstn_gstr2b", ret_obj.Message);

                    return FWDataFunctions.ReturnFromIntegration(ret_obj_integration);
                }
            } 

        }
    }


}
