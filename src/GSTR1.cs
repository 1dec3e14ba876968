/*
 * Builds the GSTR-1 return payload for one GSTIN and date range. It runs one report query per
 * section (nil-rated, B2B, B2C large and small, exports, credit/debit notes, HSN, tax liability,
 * documents), maps each row into the matching input object, and hands the filled object to the
 * integration layer, which produces the JSON plus error and success tables. GetDataset is the
 * shared query path: it picks a report design ID for the section, writes the GSTIN into the shared
 * filter and runs the report generator. Access tokens are cached per GSTIN in static web-service
 * data, and GetToken and GenerateOTPGSTR1 check that cache before asking for a token or OTP.
 * GetLANRERIAUserInfo reads branch credentials from MstBranchGSTIN, and SaveGSTRFilingLog records
 * a filing row and writes that filing's JSON to a log folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyreZa
{
    /// <summary>
    /// Static entry points for the GST integration, grouped by provider and return type in nested
    /// classes; it keeps no state of its own, and all caching goes through
    /// LANRERIAWebServiceStaticData.
    /// </summary>
    internal static class FCAGSPIntegrationService
    {
        /// <summary>
        /// Credentials read from one MstBranchGSTIN row; a default-constructed instance leaves all
        /// three fields null, which is what callers receive when no row matches.
        /// </summary>
        private class UserInfo
        {
            internal string GSTNUserName;
            internal string UserName;
            internal string UserPassword;
        }
        /// <summary>
        /// Reads the first MstBranchGSTIN row matching the GSTIN and the caller's division.
        /// GSTNUserName always comes from the same column, while ForEWay picks the EWay or Einv
        /// user name and password pair. A null apiData or an empty result returns an instance with
        /// null fields rather than throwing.
        /// </summary>
        private static UserInfo GetLANRERIAUserInfo(APIExtendedData apiData, string GSTN, bool ForEWay)
        {
            if (apiData == null)
            {
                return new UserInfo();
            }
            UserInfo ui = new UserInfo();
            string DBErrMsg = string.Empty;
            // Null becomes empty, and each single quote is doubled so it stays inside the SQL
            // string literal, e.g. AB'C becomes AB''C.
            string SafeGSTN = (GSTN ?? string.Empty).Replace("'", "''");
            // division_id is concatenated into the query as it stands, and the final true argument
            // is passed through to GetMiscData.
            System.Data.DataSet ds = FWDataFunctions.GetMiscData("Select *  from MstBranchGSTIN  Where GSTIN = '" + SafeGSTN + "' and DivisionID = '" + apiData.division_id + "'", apiData.db_name, out DBErrMsg, true);
            if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // When several rows share the GSTIN and division, only the first one returned is
                // used.
                System.Data.DataRow row = ds.Tables[0].Rows[0];
                ui.GSTNUserName = LANRERIAIntUtility.LANRERIAConvert.ToString(row["GSTNUserName"]);
                if (ForEWay)
                {
                    ui.UserName = LANRERIAIntUtility.LANRERIAConvert.ToString(row["EWayUserName"]);
                    ui.UserPassword = LANRERIAIntUtility.LANRERIAConvert.ToString(row["EWayPassword"]);
                }
                else
                {
                    ui.UserName = LANRERIAIntUtility.LANRERIAConvert.ToString(row["EinvUserName"]);
                    ui.UserPassword = LANRERIAIntUtility.LANRERIAConvert.ToString(row["EinvPassword"]);
                }
            }
            return ui;
        }
        /// <summary>
        /// Upserts one gstr_filing row per filing type, GSTN and period, then writes JSON to a file
        /// named after that row's ID. Dates are matched by day, month and year only, so time-of-day
        /// differences still find the same row. Because the ID is reused, a repeated filing for the
        /// same period overwrites the same log file.
        /// </summary>
        private static void SaveGSTRFilingLog(APIExtendedData apiData, Integration.GSPIntegrationService.GSTRFilingType FilingType, string GSTN, DateTime FromDate, DateTime ToDate, string JsonData)
        {
            if (apiData == null)
            {
                return;
            }
            // Quotes are removed here, not doubled, so AB'C becomes ABC, and the stripped value is
            // also what the insert stores. A null GSTN throws at this point, after the apiData
            // check.
            GSTN = GSTN.Replace("'", "");
            string DBErrMsg = "";
            // For an int-backed enum, GetHashCode yields its numeric value; the insert below uses
            // the same expression, so the lookup and the stored filing_type agree.
            System.Data.DataSet ds = FWDataFunctions.GetMiscData("Select ID from gstr_filing  where filing_type = " + FilingType.GetHashCode() + " and gstn = '" + GSTN + "'" +
                " and day(from_date) = " + FromDate.Day + " and month(from_date) = " + FromDate.Month + " and year(from_date) = " + FromDate.Year +
                " and day(to_date) = " + ToDate.Day + " and month(to_date) = " + ToDate.Month + " and year(to_date) = " + ToDate.Year, apiData.db_name, out DBErrMsg, true);
            List<SetDataInfo> QRList = new List<SetDataInfo>();
            Guid g = Guid.Empty;
            if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // An existing row keeps its ID; only updated_at is refreshed, and created_at stays
                // as it was first written.
                g = LANRERIAIntUtility.LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["id"]);
                QRList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.Qry, " update gstr_filing set updated_at = GetDate() where id = '" + g + "' "));
            }
            else
            {
                // New filings get a fresh ID that becomes both the row key and the log file name.
                g = Guid.NewGuid();
                QRList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.Qry, FCADBQueries.LANRERIASetQuerySubType.SaveGSTRFiling, new QueryParamML[] {
                    new QueryParamML( LANRERIAIntUtility.ParamTypeML.ID, g),
                    new QueryParamML( LANRERIAIntUtility.ParamTypeML.CreatedAt, DateTime.Now),
                    new QueryParamML( LANRERIAIntUtility.ParamTypeML.Integer, FilingType.GetHashCode()),
                    new QueryParamML( LANRERIAIntUtility.ParamTypeML.Date, FromDate),
                    new QueryParamML( LANRERIAIntUtility.ParamTypeML.Date, ToDate),
                    new QueryParamML( LANRERIAIntUtility.ParamTypeML.String, GSTN)
                    }));
            }
            // The database write runs before the file write, so a failure writing the file still
            // leaves the row inserted or updated.
            LANRERIAWebDataUtility.SetData(apiData, QRList);
            // The file path is the configured log folder, a backslash, then the GUID and a .json
            // extension.
            string FilePath = LANRERIAIntUtility.LANRERIAResourceUtility.GetPath(LANRERIAIntUtility.LANRERIAPath.FCAGSTFilingLogFolderPath) + "\\"
                + g + ".json";
            System.IO.File.WriteAllText(FilePath, JsonData);
        }

        /// <summary>
        /// Runs one GSTR-1 section report for a GSTIN. The switch maps seven section types to fixed
        /// design IDs; any other type, such as taxliab, cdnur or document as called below, leaves
        /// DeclareDesigID as an empty string. The passed filter is changed in place.
        /// </summary>
        internal static System.Data.DataSet GetDataset(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster ReportType, string gstin, LANRERIAIntUtility.LANRERIAWebReportFilter ReportFilter)
        {
            string DeclareDesigID = string.Empty;
            switch (ReportType)
            {
                case LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_b2b: DeclareDesigID = "B5B62EF2-87B4-4F76-BB36-F36A28BDF598"; break;
                case LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_cdnr: DeclareDesigID = "47F43E07-5A6C-470F-BEC9-3FEFDA2221E8"; break;
                case LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_exports: DeclareDesigID = "C7BAB790-FCEE-487F-8EAB-4E683C1F5A15"; break;
                case LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_hsn: DeclareDesigID = "2331FCB1-25D7-415B-B43E-83CF68811000"; break;
                case LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_b2cl: DeclareDesigID = "53AEB5D3-EB9A-42B1-95AC-EA2F2E0A9F2A"; break;
                case LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_b2cs: DeclareDesigID = "1DA01BD6-26FE-477E-960C-F82BFB42D282"; break;
                case LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_nilrates: DeclareDesigID = "56B4F934-2554-40F2-B580-FBBD068E1679"; break;
            }
            // These writes happen on every call because GetGSTR1Json reuses one filter for all
            // sections: Misc2IDs always holds the quote-stripped GSTIN and Misc1IDs is cleared.
            ReportFilter.Misc2IDs.id = gstin.Replace("'", "");
            ReportFilter.Misc1IDs.id = "";
            int TotalRecords = 0;
            string DBErrMsg, DBWarningMsg, SQLCommandText, XmlErrorHTMLString, SpName = "";
            // SetDefault runs after the ID fields are assigned and before the generator reads the
            // filter.
            ReportFilter.SetDefault();
            // Only the dataset reaches the caller; the record count and the message outputs stay
            // local to this method.
            System.Data.DataSet dsReport = FWReportFunction.GenerateDataSetForDataReport(apiData, ReportType, LANRERIAIntUtility.LANRERIAConvert.ToGuid(DeclareDesigID),
                ReportFilter, ref TotalRecords, out DBErrMsg, out DBWarningMsg, out SQLCommandText, out XmlErrorHTMLString, SpName);
            return dsReport;
        }
        /// <summary>
        /// Calls routed to the TaxPro provider classes under Integration.GSPIntegrationService.
        /// </summary>
        internal class TaxPro
        {
            /// <summary>
            /// Passes the GST number to the provider search and converts its result with
            /// ReturnFromIntegration.
            /// </summary>
            internal static LANRERIAIntUtility.LANRERIAServiceRetObject SearchTaxPayer(APIExtendedData apiData, string gst_no)
            {
                Integration.IntegrationRetObject ir = Integration.GSPIntegrationService.TaxPro.SearchTaxPayer(gst_no);
                return FWDataFunctions.ReturnFromIntegration(ir);
            }
            /// <summary>
            /// Resolves a token from three sources in order: an otp argument already carrying the
            /// TOKEN= prefix, the cached token for the GSTIN, or a fresh provider call. The first
            /// two return DefaultError_AlreadyGenerated with the bare token. The prefix matches
            /// what GenerateOTPGSTR1 returns in IDValue, so a client can echo that value back here
            /// as the otp.
            /// </summary>
            static LANRERIAIntUtility.LANRERIAServiceRetObject GetToken(string gstin, string otp, string gstn_user_name)
            {
                if (otp.StartsWith("TOKEN="))
                {
                    // Strips the prefix, e.g. TOKEN=abc returns abc.
                    return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DefaultError_AlreadyGenerated, otp.Replace("TOKEN=", ""));
                }
                string AccessToken = LANRERIAWebServiceStaticData.GetTaxProAccessToken(gstin, "gstn");
                if (!string.IsNullOrWhiteSpace(AccessToken))
                {
                    return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DefaultError_AlreadyGenerated, AccessToken);
                }
                // Only a successful result is cached; a null or failed result is converted and
                // returned without touching the cache.
                Integration.IntegrationRetObject ir = Integration.GSPIntegrationService.TaxPro.GetToken(gstin, otp, gstn_user_name);
                if (ir == null || ir.ReturnCode != Integration.GSPIntegrationService.ErrorCode.Success)
                {
                    return FWDataFunctions.ReturnFromIntegration(ir);
                }
                // ir.Message holds the token. The key pair gstin and "gstn" is the same one
                // GenerateOTPGSTR1 checks, so after this succeeds the OTP step short-circuits.
                LANRERIAWebServiceStaticData.SetTaxProAccessToken(gstin, "gstn", ir.Message);
                return FWDataFunctions.ReturnFromIntegration(ir);
            }
            /// <summary>
            /// GSTR-1 operations: building the return JSON from report data and requesting the OTP
            /// that precedes token generation.
            /// </summary>
            [System.Runtime.Serialization.DataContract]
            internal class GSTR1
            {
                /// <summary>
                /// Fills one GSTR1_JSON_Input from the section reports and converts it to JSON.
                /// With use_iff true, the nil-rated and document sections are skipped; every other
                /// section always runs. The result starts as NoError with message "Error", and
                /// error descriptions are appended after that text. The JSON goes into
                /// JsonDataTable, the error and success tables into the two extension fields, and a
                /// suggested file name into IDValue.
                /// </summary>
                internal static LANRERIAIntUtility.LANRERIAServiceRetObject GetGSTR1Json(APIExtendedData apiData, string gstin, string from_date, string to_date, double gt, double cur_gt, bool use_iff)
                {
                    LANRERIAIntUtility.LANRERIAServiceRetObject ro = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.NoError, "Error");
                    LANRERIAIntUtility.LANRERIAWebReportFilter rf = new LANRERIAIntUtility.LANRERIAWebReportFilter();
                    rf.FromDate = from_date;
                    rf.ToDate = to_date;
                    // MiscTextBox1 gets the GSTIN wrapped in single quotes, while GetDataset
                    // stores a quote-stripped copy in Misc2IDs.
                    rf.MiscTextBox1 = "'" + gstin + "'";
                    // Both tables start empty and are handed to GetGSTR1JSON; any rows it adds are
                    // read after that call.
                    System.Data.DataTable errorList = new System.Data.DataTable();
                    System.Data.DataTable successList = new System.Data.DataTable();
                    Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input GSTR1Data = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input();
                    GSTR1Data.gstin = gstin;
                    // The input carries the same date strings as the filter, so the report queries
                    // and the payload cover one period.
                    GSTR1Data.from_date = rf.FromDate;
                    GSTR1Data.to_date = rf.ToDate;
                    GSTR1Data.gt = gt;
                    GSTR1Data.cur_gt = cur_gt;
                    GSTR1Data.use_iff = use_iff;
                    // The turnover flag is always false here, whatever the data.
                    GSTR1Data.turnover_lessthan_5cr = false;
                    System.Data.DataSet ds = null;
                    // dt is used only by the nil-rated section and stays null if that dataset is
                    // invalid, which the null check below handles.
                    System.Data.DataTable dt = null;
                    Integration.GSPIntegrationService.TaxPro.GSTR1.GSTNUpload g = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTNUpload();
                    // nil rated supplies
                    if (!use_iff)
                    {
                        // The shared filter rf goes to every section, and each GetDataset call
                        // resets its GSTIN fields, so all sections query the same GSTIN and dates.
                        ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_nilrates, gstin, rf);
                        if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                        {
                            dt = ds.Tables[0];
                        }
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in dt.Rows)
                            {
                                Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.NilRatesSupplies o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.NilRatesSupplies();
                                o.ExemptedAmount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["ExemptedAmount"]);
                                o.NonGSTSuppliesAmount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["NonGSTSuppliesAmount"]);
                                o.NillRatedAmount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["NillRatedAmount"]);
                                // Each nil-rated row keeps its own Seq value from the report.
                                o.Seq = LANRERIAIntUtility.LANRERIAConvert.ToInt(row["Seq"]);
                                GSTR1Data.nil_rates_supplies.Add(o);
                            }
                        }
                    }
                    // b2b
                    ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_b2b, gstin, rf);
                    // Every section follows this pattern: an invalid or empty dataset leaves that
                    // list empty and the method moves on, so no section stops the others.
                    if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.B2BInvoiceDetail o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.B2BInvoiceDetail();
                            // Columns are read by name; a dataset lacking one of these columns
                            // makes the DataRow indexer throw, which aborts the whole build.
                            o.place_of_supply = LANRERIAIntUtility.LANRERIAConvert.ToString(row["PlaceOfSupply"]);
                            o.gst = LANRERIAIntUtility.LANRERIAConvert.ToString(row["GSTIN"]);
                            o.InvNo = LANRERIAIntUtility.LANRERIAConvert.ToString(row["InvNo"]);
                            o.e_commerce_gstin = LANRERIAIntUtility.LANRERIAConvert.ToString(row["ECommerceGST"]);
                            o.party_state_code = LANRERIAIntUtility.LANRERIAConvert.ToString(row["party_state_code"]);
                            o.taxable = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Taxable"]);
                            o.invoice_value = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["InvoiceValue"]);
                            o.InvDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTime(row["InvDate"]);
                            o.reverse_charge = LANRERIAIntUtility.LANRERIAConvert.ToString(row["ReverseCharge"]);
                            o.invoice_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["InvoiceType"]);
                            o.tax_rate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TaxPer"]);
                            o.cgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["CGSTAmount"]);
                            o.sgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["SGSTAmount"]);
                            o.cess = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Cess"]);
                            GSTR1Data.b2b.Add(o);
                        }
                    }
                    // b2cl
                    ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_b2cl, gstin, rf);
                    if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.B2CLarge o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.B2CLarge();
                            o.place_of_supply = LANRERIAIntUtility.LANRERIAConvert.ToString(row["PlaceOfSupply"]);
                            o.InvNo = LANRERIAIntUtility.LANRERIAConvert.ToString(row["InvNo"]);
                            // inactive_gstn is set to 0 for every B2C large row.
                            o.inactive_gstn = 0;
                            o.e_commerce_gstin = LANRERIAIntUtility.LANRERIAConvert.ToString(row["ECommerceGST"]);
                            o.InvDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTime(row["InvDate"]);
                            o.invoice_value = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["InvoiceValue"]);
                            o.tax_rate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TaxPer"]);
                            o.taxable = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Taxable"]);
                            o.cgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["CGSTAmount"]);
                            o.cess = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Cess"]);
                            GSTR1Data.b2cl.Add(o);
                        }
                    }
                    // b2cs
                    ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_b2cs, gstin, rf);
                    if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.B2CSmall o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.B2CSmall();
                            o.e_commerce_gstin = LANRERIAIntUtility.LANRERIAConvert.ToString(row["ECommerceGST"]);
                            o.supply_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["supply_type"]);
                            o.taxable = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Taxable"]);
                            o.tax_rate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TaxPer"]);
                            o.type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["Type"]);
                            o.cgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["CGSTAmount"]);
                            o.sgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["SGSTAmount"]);
                            o.cess = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Cess"]);
                            o.place_of_supply = LANRERIAIntUtility.LANRERIAConvert.ToString(row["PlaceOfSupply"]);
                            // inactive_gstn is likewise set to 0 for every B2C small row.
                            o.inactive_gstn = 0;
                            GSTR1Data.b2cs.Add(o);
                        }
                    }
                    // exports
                    ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_exports, gstin, rf);
                    if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.ExportsSummary o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.ExportsSummary();
                            o.export_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["export_type"]);
                            o.InvNo = LANRERIAIntUtility.LANRERIAConvert.ToString(row["InvNo"]);
                            o.InvDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTime(row["InvDate"]);
                            o.invoice_value = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["InvoiceValue"]);
                            // The report's ShipDocNo and ShipDocDate columns feed the shipping
                            // tracking number and shipping date.
                            o.shipping_tracking_no = LANRERIAIntUtility.LANRERIAConvert.ToString(row["ShipDocNo"]);
                            o.shipping_date = LANRERIAIntUtility.LANRERIAConvert.ToDateTime(row["ShipDocDate"]);
                            o.port_code = LANRERIAIntUtility.LANRERIAConvert.ToString(row["PortCode"]);
                            o.TotalTaxableValue = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Taxable"]);
                            o.tax_rate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TaxPer"]);
                            o.cess_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Cess"]);
                            GSTR1Data.exp.Add(o);
                        }
                    }
                    // cdnr
                    ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_cdnr, gstin, rf);
                    if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.CreditDebitNote o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.CreditDebitNote();
                            o.gst_no = LANRERIAIntUtility.LANRERIAConvert.ToString(row["GSTNo"]);
                            o.InvNo = LANRERIAIntUtility.LANRERIAConvert.ToString(row["InvNo"]);
                            o.AgainstInvNo = LANRERIAIntUtility.LANRERIAConvert.ToString(row["AgainstInvNo"]);
                            o.place_of_supply = LANRERIAIntUtility.LANRERIAConvert.ToString(row["place_of_supply"]);
                            o.InvDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTime(row["InvDate"]);
                            o.AgainstInvDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTime(row["AgainstInvDate"]);
                            o.document_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["DocumentType"]);
                            o.reason = LANRERIAIntUtility.LANRERIAConvert.ToString(row["Reason"]);
                            o.note_voucher_value = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["NoteVoucherValue"]);
                            o.pre_gst = LANRERIAIntUtility.LANRERIAConvert.ToString(row["PreGST"]);
                            o.reverse_charge = LANRERIAIntUtility.LANRERIAConvert.ToString(row["reverse_charge"]);
                            o.invoice_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["invoice_type"]);
                            o.tax_rate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TaxPer"]);
                            o.taxable = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Taxable"]);
                            o.cgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["CGSTAmount"]);
                            o.sgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["SGSTAmount"]);
                            o.cess = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["cess"]);
                            GSTR1Data.cdnr.Add(o);
                        }
                    }
                    // cdnur
                    ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_cdnur, gstin, rf);
                    if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.CreditDebitNoteUnReg o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.CreditDebitNoteUnReg();
                            o.InvNo = LANRERIAIntUtility.LANRERIAConvert.ToString(row["InvNo"]);
                            o.AgainstInvNo = LANRERIAIntUtility.LANRERIAConvert.ToString(row["AgainstInvNo"]);
                            o.place_of_supply = LANRERIAIntUtility.LANRERIAConvert.ToString(row["place_of_supply"]);
                            o.InvDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTime(row["InvDate"]);
                            o.AgainstInvDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTime(row["AgainstInvDate"]);
                            o.document_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["DocumentType"]);
                            o.reason = LANRERIAIntUtility.LANRERIAConvert.ToString(row["Reason"]);
                            o.note_voucher_value = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["NoteVoucherValue"]);
                            o.pre_gst = LANRERIAIntUtility.LANRERIAConvert.ToString(row["PreGST"]);
                            o.ur_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["ur_type"]);
                            o.reverse_charge = LANRERIAIntUtility.LANRERIAConvert.ToString(row["reverse_charge"]);
                            o.invoice_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["invoice_type"]);
                            o.tax_rate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TaxPer"]);
                            o.taxable = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Taxable"]);
                            o.cgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["CGSTAmount"]);
                            o.sgst_tax_amount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["SGSTAmount"]);
                            o.cess = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Cess"]);
                            GSTR1Data.cdnur.Add(o);
                        }
                    }
                    // hsn
                    ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_hsn, gstin, rf);
                    if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.HSNSummary o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.HSNSummary();
                            o.HSNCode = LANRERIAIntUtility.LANRERIAConvert.ToString(row["HSNCode"]);
                            o.Unit = LANRERIAIntUtility.LANRERIAConvert.ToString(row["Unit"]);
                            o.HSNDescription = LANRERIAIntUtility.LANRERIAConvert.ToString(row["Description"]);
                            // The stored integer is cast to FCAGSTMasterType and ToString gives
                            // the member name; an integer with no defined member gives its digits
                            // instead, e.g. an undefined 7 becomes "7".
                            o.HSNType = ((LANRERIAIntUtility.FCAGSTMasterType)LANRERIAIntUtility.LANRERIAConvert.ToInt32(row["HSNType"])).ToString();
                            o.Qty = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Qty"]);
                            o.TaxableValue = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TaxableValue"]);
                            o.TotalIGST = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TotalIGST"]);
                            o.Tax_Rate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["Tax_Rate"]);
                            o.TotalSGST = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TotalSGST"]);
                            o.TotalCGST = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["TotalCGST"]);
                            o.cess = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["cess"]);
                            GSTR1Data.hsn.Add(o);
                        }
                    }
                    // taxliab summary
                    ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_taxliab, gstin, rf);
                    if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.TaxLiabilty o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.TaxLiabilty();
                            o.place_of_supply = LANRERIAIntUtility.LANRERIAConvert.ToString(row["place_of_supply"]);
                            o.supply_type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["supply_type"]);
                            o.tax_rate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["tax_rate"]);
                            o.taxable = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["taxable"]);
                            o.cess = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["cess"]);
                            o.CGST = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["cgst"]);
                            o.SGST = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["sgst"]);
                            o.IGST = LANRERIAIntUtility.LANRERIAConvert.ToDouble(row["igst"]);
                            GSTR1Data.taxliab.Add(o);
                        }
                    }
                    if (!use_iff)
                    {
                        ds = null;
                    }
                    // document
                    if (!use_iff)
                    {
                        // The document summary is added only when use_iff is false, matching the
                        // nil-rated section at the start.
                        ds = GetDataset(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.GSTR1_document, gstin, rf);
                        if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds))
                        {
                            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                            {
                                Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.DocumentSummary o = new Integration.GSPIntegrationService.TaxPro.GSTR1.GSTR1_JSON_Input.DocumentSummary();
                                o.type = LANRERIAIntUtility.LANRERIAConvert.ToString(row["type"]);
                                o.min_num = LANRERIAIntUtility.LANRERIAConvert.ToString(row["min_num"]);
                                o.max_num = LANRERIAIntUtility.LANRERIAConvert.ToString(row["max_num"]);
                                // Document counts are read as Int32, while the min and max numbers
                                // stay strings.
                                o.total = LANRERIAIntUtility.LANRERIAConvert.ToInt32(row["total"]);
                                o.cancelled = LANRERIAIntUtility.LANRERIAConvert.ToInt32(row["cancelled"]);
                                GSTR1Data.doc_summ.Add(o);
                            }
                        }
                    }
                    // GetGSTR1JSON receives the fully filled input together with the two tables it
                    // may add rows to.
                    ro.JsonDataTable = Integration.GSPIntegrationService.TaxPro.GSTR1.GetGSTR1JSON(GSTR1Data, errorList, successList);
                    if (errorList.Rows.Count > 0)
                    {
                        ro.JsonDataTableExtn = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(errorList);
                        foreach (System.Data.DataRow row in errorList.Rows)
                        {
                            // Each error row appends its Description, a space, its Reason and a
                            // newline to Message, which already holds "Error", e.g. "Error"
                            // followed by "Invoice 12 Missing" on the next line.
                            ro.Message += LANRERIAIntUtility.LANRERIAConvert.ToString(row["Description"]) + " " + LANRERIAIntUtility.LANRERIAConvert.ToString(row["Reason"]) + Environment.NewLine;
                        }
                    }
                    if (successList.Rows.Count > 0)
                    {
                        // Success rows are serialized separately, so a result can carry both error
                        // and success JSON at once.
                        ro.JsonDataTableExtn2 = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(successList);
                    }
                    string FileName = string.Empty;
                    // The file name is the from date, the to date, then GSTR1_ and the
                    // quote-stripped GSTIN. Each date is written as year, two-digit month and
                    // two-digit day, e.g. month 4 becomes 04.
                    DateTime Dt = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(rf.FromDate);
                    FileName += Dt.Year.ToString() + Dt.Month.ToString("D2") + Dt.Day.ToString("D2") + "_";
                    Dt = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(rf.ToDate);
                    FileName += Dt.Year.ToString() + Dt.Month.ToString("D2") + Dt.Day.ToString("D2") + "_";
                    FileName += "GSTR1_" + gstin.Replace("'", "") + ".json";
                    // Only the name is returned in IDValue; no file is written here.
                    ro.IDValue = FileName;
                    return LANRERIAWebGenericFunction.ReturnOK(ro);
                }
                /// <summary>
                /// Requests a GSTR-1 OTP unless a token is already cached for the GSTIN. A cached
                /// token is returned as DefaultError_AlreadyGenerated with IDValue set to TOKEN=
                /// plus the token, which GetToken recognises. Otherwise the GSTN user name from the
                /// branch lookup is sent; ForEWay is false, but only GSTNUserName is read, and it
                /// is null when no branch row matches.
                /// </summary>
                internal static LANRERIAIntUtility.LANRERIAServiceRetObject GenerateOTPGSTR1(APIExtendedData apiData, string gstin)
                {
                    // Quotes are stripped before the cache lookup, so the key matches the one
                    // GetToken stores for the same GSTIN.
                    gstin = gstin.Replace("'", "");
                    string AccessToken = LANRERIAWebServiceStaticData.GetTaxProAccessToken(gstin, "gstn");

                    LANRERIAIntUtility.LANRERIAServiceRetObject ro = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.NoError, "Error");
                    if (!string.IsNullOrWhiteSpace(AccessToken))
                    {
                        ro.ReturnCode = LANRERIAIntUtility.LANRERIAServiceError.DefaultError_AlreadyGenerated;
                        // Message is cleared so the initial "Error" text is not returned with a
                        // cached token.
                        ro.Message = "";
                        ro.IDValue = "TOKEN=" + AccessToken;
                        return ro;
                    }
                    UserInfo ui = GetLANRERIAUserInfo(apiData, gstin, false);
                    string GSTNUsername = ui.GSTNUserName;
                    Integration.IntegrationRetObject ir = Integration.GSPIntegrationService.TaxPro.GSTR1.GenerateOTPGSTR1(gstin, GSTNUsername);
                    return FWDataFunctions.ReturnFromIntegration(ir);
                }
            }
        }
    }
}
