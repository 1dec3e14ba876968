/*
 * Builds a GSTR3B return from database figures, passes it through the integration layer, and then
 * uploads, files and records it. GetData reads three things: a summary row, inter-state supply
 * rows and offset rows. It fills a GSTR3BData and gets back a GSTR3BOutput, whose data_save and
 * data_off parts it returns as JSON. UploadGSTR3B calls GetData first, gets a token with the OTP
 * and posts the data_save JSON. It then writes a filing log and, when apiData is present, stores
 * derived monthly figures through SaveGSTRReturnFileFigure. FileGSTR3B stands apart from the
 * others: it gets a token and files for the given period without reading any data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using LANRERIAIntUtility;
using static SyreZa.FCAGSPIntegrationService.TaxPro;
using static SyreZa.CommitAPI;
using LANRERIAIntUserControl;
using IntegrationRetObject = Integration.IntegrationRetObject;
using GSTRFilingType = Integration.GSPIntegrationService.GSTRFilingType;
using GSTRReturnFileFigure = Integration.GSPIntegrationService.GSTRReturnFileFigure;
using GSTR3BData = Integration.GSPIntegrationService.TaxPro.GSTR3B.GSTR3BData;
using GSTR3BInterSupplyDet = Integration.GSPIntegrationService.TaxPro.GSTR3B.GSTR3BInterSupplyDet;
using GSTR3BInterSupplyMadeTo = Integration.GSPIntegrationService.TaxPro.GSTR3B.GSTR3BInterSupplyMadeTo;
using GSTR3BOffSetDet = Integration.GSPIntegrationService.TaxPro.GSTR3B.GSTR3BOffSetDet;
using GSTR3BOutput = Integration.GSPIntegrationService.TaxPro.GSTR3B.GSTR3BOutput;

namespace SyreZa
{
    internal static partial class FCAGSPIntegrationService
    {
        internal partial class TaxPro
        {
            /// <summary>
            /// Groups the steps for one return. Every member is static and no state is kept between
            /// calls, so each request passes gst_no, the period and the OTP again.
            /// </summary>
            [DataContract]
            internal class GSTR3B
            {
                /// <summary>
                /// Returns OkInformation with JsonDataTable set to the serialized data_save and
                /// JsonDataTableExtn set to data_off. A failed or null integration reply is mapped
                /// through FWDataFunctions.ReturnFromIntegration instead. from_date only narrows
                /// the database query, while to_date also goes into the record that is sent out.
                /// </summary>
                internal static LANRERIAServiceRetObject GetData(APIExtendedData apiData, string gst_no, string from_date, string to_date)
                {
                    // Step 1 - Get the Data from Database

                    LANRERIAWebReportFilter WebFilter = new LANRERIAWebReportFilter();
                    // The filter carries the date strings unchanged, so the query gets the same
                    // text the caller passed.
                    WebFilter.FromDate = from_date.ToString();
                    WebFilter.ToDate = to_date.ToString();

                    // The query is chosen by the menu entry redServices__get3B and scoped to
                    // gst_no and the date filter. The rest of this method reads its result by
                    // table position.
                    DataSet dsGSTR3B = GetDataset(apiData, LANRERIAMenuMaster.redServices__get3B, gst_no, WebFilter);

                    if (LANRERIAValidateData.IsNotValidDataSet(dsGSTR3B))
                    {
                        // An empty result is returned with LANRERIAServiceError.None, not
                        // OkInformation, which is how callers tell that there is no data.
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Data does not exist with given criteria");
                    }

                    // Table order is fixed. Table 0 is the summary with one column per section
                    // amount, table 1 lists inter-state supplies by nature and state, and table 2
                    // lists offset lines. Indexing throws if fewer than three tables come back.
                    DataTable dtGSTR3B = dsGSTR3B.Tables[0];
                    DataTable dtGSTR3BInterSupplyDet = dsGSTR3B.Tables[1];
                    DataTable dtGSTR3BOffSetDet = dsGSTR3B.Tables[2];

                    // Only the first summary row is read; any further rows are ignored.
                    DataRow drGSTR3B = dtGSTR3B.Rows[0];

                    DateTime d = LANRERIAConvert.ToDateTimeFromString(to_date);

                    // Step 2 - Prepare a Class To Send To Integration Service
                    GSTR3BData GSTR3BRec = new GSTR3BData();

                    // to_date is sent as the original string, not as a parsed DateTime.
                    GSTR3BRec.to_date = to_date;
                    GSTR3BRec.gst_no = gst_no;

                    // Each section in table 0 maps to a group of fields named after it, so column
                    // _31A_IGST goes into _31A.igst. These values are passed on as converted,
                    // without rounding, unlike the inter-state amounts below.
                    GSTR3BRec._31A.taxable = LANRERIAConvert.ToDouble(drGSTR3B["_31A_Taxable"]);
                    GSTR3BRec._31A.igst = LANRERIAConvert.ToDouble(drGSTR3B["_31A_IGST"]);
                    GSTR3BRec._31A.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_31A_CGST"]);
                    GSTR3BRec._31A.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_31A_SGST"]);
                    GSTR3BRec._31A.cess = LANRERIAConvert.ToDouble(drGSTR3B["_31A_Cess"]);

                    GSTR3BRec._31B.taxable = LANRERIAConvert.ToDouble(drGSTR3B["_31B_Taxable"]);
                    GSTR3BRec._31B.igst = LANRERIAConvert.ToDouble(drGSTR3B["_31B_IGST"]);
                    GSTR3BRec._31B.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_31B_CGST"]);
                    GSTR3BRec._31B.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_31B_SGST"]);
                    GSTR3BRec._31B.cess = LANRERIAConvert.ToDouble(drGSTR3B["_31B_Cess"]);

                    GSTR3BRec._31C.taxable = LANRERIAConvert.ToDouble(drGSTR3B["_31C_Taxable"]);
                    GSTR3BRec._31C.igst = LANRERIAConvert.ToDouble(drGSTR3B["_31C_IGST"]);
                    GSTR3BRec._31C.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_31C_CGST"]);
                    GSTR3BRec._31C.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_31C_SGST"]);
                    GSTR3BRec._31C.cess = LANRERIAConvert.ToDouble(drGSTR3B["_31C_Cess"]);

                    GSTR3BRec._31D.taxable = LANRERIAConvert.ToDouble(drGSTR3B["_31D_Taxable"]);
                    GSTR3BRec._31D.igst = LANRERIAConvert.ToDouble(drGSTR3B["_31D_IGST"]);
                    GSTR3BRec._31D.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_31D_CGST"]);
                    GSTR3BRec._31D.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_31D_SGST"]);
                    GSTR3BRec._31D.cess = LANRERIAConvert.ToDouble(drGSTR3B["_31D_Cess"]);

                    GSTR3BRec._31E.taxable = LANRERIAConvert.ToDouble(drGSTR3B["_31E_Taxable"]);
                    GSTR3BRec._31E.igst = LANRERIAConvert.ToDouble(drGSTR3B["_31E_IGST"]);
                    GSTR3BRec._31E.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_31E_CGST"]);
                    GSTR3BRec._31E.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_31E_SGST"]);
                    GSTR3BRec._31E.cess = LANRERIAConvert.ToDouble(drGSTR3B["_31E_Cess"]);

                    // Every row of table 1 becomes one GSTR3BInterSupplyDet, so an empty table
                    // adds nothing to InterSupplyDet.
                    if (dtGSTR3BInterSupplyDet != null)
                    {
                        foreach (DataRow drInterSupply in dtGSTR3BInterSupplyDet.Rows)
                        {
                            GSTR3BInterSupplyDet GSTR3BInterSupplyRec = new GSTR3BInterSupplyDet();

                            // Both amounts are rounded to two decimals, so 1234.567 becomes
                            // 1234.57.
                            GSTR3BInterSupplyRec.taxable = Math.Round(LANRERIAConvert.ToDouble(drInterSupply["taxable"]), 2);
                            GSTR3BInterSupplyRec.tax = Math.Round(LANRERIAConvert.ToDouble(drInterSupply["tax_amount"]), 2);
                            // The row holds a state name, and ToStateCode turns it into the code
                            // that the record carries.
                            GSTR3BInterSupplyRec.state_code = LANRERIAConvert.ToStateCode(LANRERIAConvert.ToString(drInterSupply["state_name"]));

                            // nature is matched by exact text against three fixed phrases. Any
                            // other text, including a change of case or spacing, leaves
                            // supplies_mode_to unset by this loop.
                            if (LANRERIAConvert.ToString(drInterSupply["nature"]) == "Supplies made to Unregistered Person")
                            {
                                GSTR3BInterSupplyRec.supplies_mode_to = GSTR3BInterSupplyMadeTo.UnregisteredPerson;
                            }
                            else if (LANRERIAConvert.ToString(drInterSupply["nature"]) == "Supplies made to Composition Taxable Person")
                            {
                                GSTR3BInterSupplyRec.supplies_mode_to = GSTR3BInterSupplyMadeTo.CompositionTaxablePerson;
                            }
                            else if (LANRERIAConvert.ToString(drInterSupply["nature"]) == "Supplies made to UIN Holders")
                            {
                                GSTR3BInterSupplyRec.supplies_mode_to = GSTR3BInterSupplyMadeTo.UINHolders;
                            }

                            GSTR3BRec.InterSupplyDet.Add(GSTR3BInterSupplyRec);
                        }
                    }

                    // Section 4 groups carry only the tax heads and no taxable value. They follow
                    // the same column naming, section then head, as section 3.
                    GSTR3BRec._4A1.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4A1_IGST"]);
                    GSTR3BRec._4A1.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A1_CGST"]);
                    GSTR3BRec._4A1.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A1_SGST"]);
                    GSTR3BRec._4A1.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4A1_Cess"]);

                    GSTR3BRec._4A2.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4A2_IGST"]);
                    GSTR3BRec._4A2.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A2_CGST"]);
                    GSTR3BRec._4A2.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A2_SGST"]);
                    GSTR3BRec._4A2.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4A2_Cess"]);

                    GSTR3BRec._4A3.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4A3_IGST"]);
                    GSTR3BRec._4A3.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A3_CGST"]);
                    GSTR3BRec._4A3.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A3_SGST"]);
                    GSTR3BRec._4A3.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4A3_Cess"]);

                    GSTR3BRec._4A4.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4A4_IGST"]);
                    GSTR3BRec._4A4.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A4_CGST"]);
                    GSTR3BRec._4A4.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A4_SGST"]);
                    GSTR3BRec._4A4.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4A4_Cess"]);

                    GSTR3BRec._4A5.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4A5_IGST"]);
                    GSTR3BRec._4A5.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A5_CGST"]);
                    GSTR3BRec._4A5.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4A5_SGST"]);
                    GSTR3BRec._4A5.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4A5_Cess"]);

                    GSTR3BRec._4B1.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4B1_IGST"]);
                    GSTR3BRec._4B1.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4B1_CGST"]);
                    GSTR3BRec._4B1.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4B1_SGST"]);
                    GSTR3BRec._4B1.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4B1_Cess"]);

                    GSTR3BRec._4B2.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4B2_IGST"]);
                    GSTR3BRec._4B2.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4B2_CGST"]);
                    GSTR3BRec._4B2.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4B2_SGST"]);
                    GSTR3BRec._4B2.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4B2_Cess"]);

                    GSTR3BRec._4C.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4C_IGST"]);
                    GSTR3BRec._4C.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4C_CGST"]);
                    GSTR3BRec._4C.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4C_SGST"]);
                    GSTR3BRec._4C.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4C_Cess"]);

                    GSTR3BRec._4D1.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4D1_IGST"]);
                    GSTR3BRec._4D1.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4D1_CGST"]);
                    GSTR3BRec._4D1.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4D1_SGST"]);
                    GSTR3BRec._4D1.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4D1_Cess"]);

                    GSTR3BRec._4D2.igst = LANRERIAConvert.ToDouble(drGSTR3B["_4D2_IGST"]);
                    GSTR3BRec._4D2.cgst = LANRERIAConvert.ToDouble(drGSTR3B["_4D2_CGST"]);
                    GSTR3BRec._4D2.sgst = LANRERIAConvert.ToDouble(drGSTR3B["_4D2_SGST"]);
                    GSTR3BRec._4D2.cess = LANRERIAConvert.ToDouble(drGSTR3B["_4D2_Cess"]);

                    // Section 5 amounts are single figures split into inter-state and intra-state
                    // rather than by tax head.
                    GSTR3BRec._5A_InterState = LANRERIAConvert.ToDouble(drGSTR3B["_5A_InterState"]);
                    GSTR3BRec._5A_IntraState = LANRERIAConvert.ToDouble(drGSTR3B["_5A_IntraState"]);
                    GSTR3BRec._5B_InterState = LANRERIAConvert.ToDouble(drGSTR3B["_5B_InterState"]);
                    GSTR3BRec._5B_IntraState = LANRERIAConvert.ToDouble(drGSTR3B["_5B_IntraState"]);

                    if (dtGSTR3BOffSetDet != null)
                    {
                        // Each offset row copies its Description into trans_typ, along with the
                        // cash, interest, late fee and per-head credit amounts, without rounding.
                        foreach (DataRow drOffSetDet in dtGSTR3BOffSetDet.Rows)
                        {
                            GSTR3BOffSetDet GSTR3BOffSetDetRec = new GSTR3BOffSetDet();

                            GSTR3BOffSetDetRec.trans_typ = LANRERIAConvert.ToString(drOffSetDet["Description"]);
                            GSTR3BOffSetDetRec.paid_in_cash = LANRERIAConvert.ToDouble(drOffSetDet["paid_in_cash"]);
                            GSTR3BOffSetDetRec.interest = LANRERIAConvert.ToDouble(drOffSetDet["interest"]);
                            GSTR3BOffSetDetRec.itc_integrated_tax = LANRERIAConvert.ToDouble(drOffSetDet["itc_integrated_tax"]);
                            GSTR3BOffSetDetRec.itc_central_tax = LANRERIAConvert.ToDouble(drOffSetDet["itc_central_tax"]);
                            GSTR3BOffSetDetRec.itc_state_tax = LANRERIAConvert.ToDouble(drOffSetDet["itc_state_tax"]);
                            GSTR3BOffSetDetRec.late_fee = LANRERIAConvert.ToDouble(drOffSetDet["late_fee"]);
                            GSTR3BOffSetDetRec.itc_cess = LANRERIAConvert.ToDouble(drOffSetDet["itc_cess"]);

                            GSTR3BRec.offset_detail.Add(GSTR3BOffSetDetRec);
                        }
                    }

                    // Step 3 - Call Get GSTR3B Web Method
                    IntegrationRetObject retObjG2B = Integration.GSPIntegrationService.TaxPro.GSTR3B.GetData(GSTR3BRec);

                    // A null reply and any nonzero ReturnCode both count as failure and go to
                    // ReturnFromIntegration, which builds the result the caller sees.
                    if (retObjG2B == null || retObjG2B.ReturnCode != 0)
                    {
                        return FWDataFunctions.ReturnFromIntegration(retObjG2B);
                    }

                    // On success, Message holds the JSON of a GSTR3BOutput. Its two parts are
                    // serialized again separately, so callers can use the data to save apart from
                    // the offset data.
                    GSTR3BOutput GstrInput = LANRERIAConvert.JsonToClass(typeof(GSTR3BOutput), retObjG2B.Message) as GSTR3BOutput;

                    LANRERIAServiceRetObject Ret = new LANRERIAServiceRetObject(LANRERIAServiceError.OkInformation, "");

                    // UploadGSTR3B posts exactly this JsonDataTable and also passes it to the
                    // filing log and to UpdateReturnFileClass.
                    Ret.JsonDataTable = LANRERIAConvert.ClassToJson(GstrInput.data_save);
                    Ret.JsonDataTableExtn = LANRERIAConvert.ClassToJson(GstrInput.data_off);

                    return Ret;
                }

                /// <summary>
                /// Runs the upload in a fixed order: fetch through GetData, user lookup, token,
                /// post, filing log, then the return file figures. Each early return hands back the
                /// result of the step that stopped it. The figures are stored only after the post
                /// has succeeded.
                /// </summary>
                internal static LANRERIAServiceRetObject UploadGSTR3B(APIExtendedData apiData, string gst_no, string from_date, string to_date, string otp)
                {
                    #region Step 1 - Fetch Data to Post
                    // Fetch Data to Post

                    LANRERIAServiceRetObject retObjData = GetData(apiData, gst_no, from_date, to_date);

                    // A null from GetData is turned into an error result here, before any token is
                    // requested.
                    if (retObjData == null)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Unable to get data to save GSTR3B ");
                    }

                    // GetData reports "no data" with LANRERIAServiceError.None rather than null,
                    // so anything other than OkInformation is passed back unchanged and nothing is
                    // uploaded.
                    if (retObjData.ReturnCode != LANRERIAServiceError.OkInformation)
                    {
                        return retObjData;
                    }

                    #endregion Step 1 - Fetch Data to Post

                    // The GSTN user name for this gst_no is used both to request the token and in
                    // the post.
                    UserInfo UserRec = GetLANRERIAUserInfo(apiData, gst_no, false);
                    string API_User_Name = UserRec.GSTNUserName;

                    // Step 2 - Get Token    

                    LANRERIAServiceRetObject retToken = GetToken(gst_no, otp, API_User_Name);

                    // The Message of the token result is the token passed to the post, so nothing
                    // is posted unless OkInformation came back. The OTP is sent again with the
                    // post itself.
                    if (retToken.ReturnCode != LANRERIAServiceError.OkInformation)
                    {
                        return retToken;
                    }

                    // Step 5 - Post

                    IntegrationRetObject retObjSave = Integration.GSPIntegrationService.TaxPro.GSTR3B.UploadGSTR3B(
                        gst_no, retToken.Message, retObjData.JsonDataTable, to_date, otp, API_User_Name);

                    // The same failure rule as in GetData applies: a null reply or nonzero
                    // ReturnCode stops the method before anything is logged or saved.
                    if (retObjSave == null || retObjSave.ReturnCode != 0)
                    {
                        return FWDataFunctions.ReturnFromIntegration(retObjSave);
                    }

                    // Step 6 - Save Log

                    SaveGSTRFilingLog(apiData, GSTRFilingType.GSTR3B,
                        gst_no, LANRERIAConvert.ToDateTimeFromString(from_date), LANRERIAConvert.ToDateTimeFromString(to_date), retObjData.JsonDataTable);

                    // Step 9 - Update GSTR Return file Figure in DB

                    if (apiData != null)
                    {
                        // The record starts with only gst_no and the period; its amount fields are
                        // filled from the uploaded JSON below.
                        GSTRReturnFileFigure GSTRFileFigureRec = new GSTRReturnFileFigure();
                        GSTRFileFigureRec.gstn = gst_no;
                        GSTRFileFigureRec.from_date = from_date;
                        GSTRFileFigureRec.to_date = to_date;

                        // This must run before SaveGSTRReturnFileFigure, because the save reads
                        // the amount fields that this call fills. Without it, the stored figures
                        // would be whatever the record held after construction.
                        Integration.GSPIntegrationService.TaxPro.GSTR3B.UpdateReturnFileClass(retObjData.JsonDataTable, GSTRFileFigureRec);

                        // The result of this save is not checked, so OkInformation is returned
                        // below once the post has succeeded, whatever the log and figure saves
                        // report.
                        SaveGSTRReturnFileFigure(apiData, GSTRFileFigureRec);
                    }

                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OkInformation, "");
                }

                /// <summary>
                /// Replaces the stored figures for one gst_no and month. It builds a delete and an
                /// insert for the central database and hands both to LANRERIAWebDataUtility.SetData
                /// in that order. A null info gives an error result, and an exception is logged and
                /// reported as an error result instead of being thrown.
                /// </summary>
                private static LANRERIAServiceRetObject SaveGSTRReturnFileFigure
                    (APIExtendedData apiData, GSTRReturnFileFigure info)
                {
                    if (info == null)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Invalid Input : info");
                    }

                    // Ret starts as an error, so only the result of SetData can turn it into
                    // anything else.
                    LANRERIAServiceRetObject Ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

                    try
                    {
                        List<SetDataInfo> list = new List<SetDataInfo>();

                        // Year and month come from to_date only; from_date in info is not stored.
                        DateTime to_date = LANRERIAConvert.ToDateTimeFromString(info.to_date);

                        // The delete is listed first, so running again for the same gst_no and
                        // month replaces the earlier figures. It takes year then month, while the
                        // insert below takes month then year.
                        list.Add(new SetDataInfo(DatabaseType.CentralDB,
                          FCADBQueries.LANRERIASetQuerySubType.DeleteGSTReturnFileFigure,
                          new QueryParamML(ParamTypeML.String, info.gstn),
                          new QueryParamML(ParamTypeML.Int, to_date.Year),
                          new QueryParamML(ParamTypeML.Int, to_date.Month)));

                        // These totals are derived here rather than read. output_taxable sums the
                        // three output taxable kinds, and output_tax sums all four output heads
                        // including cess. For example, igst 100, cgst 50, sgst 50 and cess 10 give
                        // output_tax 210 and output_cess 10.
                        double output_taxable = info.output_taxable_register + info.output_taxable_zero_rate + info.output_taxable_nil;
                        double output_tax = info.output_igst + info.output_cgst + info.output_sgst + info.output_cess;
                        double output_cess = info.output_cess;

                        double input_taxable = info.input_import_goods_taxable + info.input_import_service_taxable +
                            info.input_rev_taxable + info.other_input_taxable;

                        // input_tax adds only the igst fields of the two import kinds, but all
                        // four heads of the input_rev and other_input groups.
                        double input_tax = info.input_import_goods_igst + info.input_import_service_igst + info.input_rev_igst +
                            info.input_rev_cgst + info.input_rev_sgst + info.input_rev_cess + info.other_input_igst + info.other_input_cgst +
                            info.other_input_sgst + info.other_input_cess;

                        // input_cess sums the only two input cess fields; the import groups have
                        // no cess field.
                        double input_cess = info.other_input_cess + info.input_rev_cess;

                        // Parameter order must match the SaveGSTReturnFileFigure query. It is a
                        // new id, the UTC save time, gstn, month, year, the 21 raw amounts from
                        // info, and then the six totals, with the two cess totals last.
                        list.Add(new SetDataInfo(DatabaseType.CentralDB,
                          FCADBQueries.LANRERIASetQuerySubType.SaveGSTReturnFileFigure,
                          new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                          new QueryParamML(ParamTypeML.DateTime, DateTime.UtcNow),
                          new QueryParamML(ParamTypeML.String, info.gstn),
                          new QueryParamML(ParamTypeML.Int, to_date.Month),
                          new QueryParamML(ParamTypeML.Int, to_date.Year),
                          new QueryParamML(ParamTypeML.Double, info.output_taxable_register),
                          new QueryParamML(ParamTypeML.Double, info.output_taxable_zero_rate),
                          new QueryParamML(ParamTypeML.Double, info.output_taxable_nil),
                          new QueryParamML(ParamTypeML.Double, info.output_igst),
                          new QueryParamML(ParamTypeML.Double, info.output_cgst),
                          new QueryParamML(ParamTypeML.Double, info.output_sgst),
                          new QueryParamML(ParamTypeML.Double, info.output_cess),
                          new QueryParamML(ParamTypeML.Double, info.input_import_goods_taxable),
                          new QueryParamML(ParamTypeML.Double, info.input_import_goods_igst),
                          new QueryParamML(ParamTypeML.Double, info.input_import_service_taxable),
                          new QueryParamML(ParamTypeML.Double, info.input_import_service_igst),
                          new QueryParamML(ParamTypeML.Double, info.input_rev_taxable),
                          new QueryParamML(ParamTypeML.Double, info.input_rev_igst),
                          new QueryParamML(ParamTypeML.Double, info.input_rev_cgst),
                          new QueryParamML(ParamTypeML.Double, info.input_rev_sgst),
                          new QueryParamML(ParamTypeML.Double, info.input_rev_cess),
                          new QueryParamML(ParamTypeML.Double, info.other_input_taxable),
                          new QueryParamML(ParamTypeML.Double, info.other_input_igst),
                          new QueryParamML(ParamTypeML.Double, info.other_input_cgst),
                          new QueryParamML(ParamTypeML.Double, info.other_input_sgst),
                          new QueryParamML(ParamTypeML.Double, info.other_input_cess),

                          new QueryParamML(ParamTypeML.Double, output_taxable),
                          new QueryParamML(ParamTypeML.Double, output_tax),
                          new QueryParamML(ParamTypeML.Double, input_taxable),
                          new QueryParamML(ParamTypeML.Double, input_tax),
                          new QueryParamML(ParamTypeML.Double, output_cess),
                          new QueryParamML(ParamTypeML.Double, input_cess)
                          ));

                        // Both statements go to SetData in one call, with the delete first.
                        Ret = LANRERIAWebDataUtility.SetData(apiData, list);
                    }
                    catch (Exception ex)
                    {
                        // The method name is logged with the exception. The returned message
                        // starts with API: and the method name, followed by the exception text on
                        // a new line.
                        LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);

                        Ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: " +
                            "SaveGSTRReturnFileFigure" + Environment.NewLine + ex.Message.ToString());
                    }

                    return Ret;
                }

                /// <summary>
                /// Files the return for the period without fetching or posting any data: user
                /// lookup, a token with the OTP, then the integration file call. Unlike the other
                /// methods, it always passes the integration reply through ReturnFromIntegration,
                /// on success as well as on failure. from_date and to_date are sent on as the
                /// strings received.
                /// </summary>
                internal static LANRERIAServiceRetObject FileGSTR3B(APIExtendedData apiData, string gst_no, string from_date, string to_date, string otp)
                {
                    UserInfo UserRec = GetLANRERIAUserInfo(apiData, gst_no, false);
                    string API_User_Name = UserRec.GSTNUserName;

                    // Step 1 - Get Token    

                    LANRERIAServiceRetObject retToken = GetToken(gst_no, otp, API_User_Name);

                    // A failed token result is returned as is, and the file call is not made.
                    if (retToken.ReturnCode != LANRERIAServiceError.OkInformation)
                    {
                        return retToken;
                    }

                    IntegrationRetObject retObjFile = Integration.GSPIntegrationService.TaxPro.GSTR3B.FileGSTR3B(
                         gst_no, retToken.Message, from_date, to_date, otp, API_User_Name);

                    return FWDataFunctions.ReturnFromIntegration(retObjFile);
                }
            }
        }
    }
}
