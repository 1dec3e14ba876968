/*
 * Builds the data behind a configured report and the name and address lines printed in its header.
 * GenerateDataSetForDataReport resolves the report ID and configuration and refreshes stock
 * valuation records. It then has GenerateQuery produce SQL and parameters, runs the query against
 * the caller's database and passes the result through FWReportModifyDataSet. Along the way it
 * fills the heading, detail and extra-info strings, and GetRange supplies the ageing ranges that
 * step needs. SetReportPrintDetail separately chooses the header name and addresses from the
 * company, division or branch record picked in the filter. Failures come back through
 * strErrorInfo, mostly with a null return.
 */
using LANRERIAIntUserControl.LANRERIAReportCommon;
using LANRERIAIntUserControl;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;

namespace SyreZa
{
    internal static partial class FWReportFunction
    {
        /// <summary>
        /// Returns null only when the company info lookup reports an error. Other lookup failures
        /// return an empty details object, so a caller cannot tell them apart from the Master
        /// choice without checking strErrorInfo.
        /// </summary>
        internal static LANRERIAReportPrintDetails SetReportPrintDetail(
         APIExtendedData apiData,
         LANRERIAWebReportFilter Filter,
         out string strErrorInfo)
        {
            strErrorInfo = "";
            // oInfo is read later only in the Branch case, to decide whether the name comes from
            // the division or from the company.
            FCANCompanyInfo oInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            LANRERIAReportPrintDetails oReportPrintDetails = new LANRERIAReportPrintDetails();
            // This placeholder result is replaced before it is read; only the Company case reads
            // it.
            LANRERIAServiceRetObject oRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // Any printAddress value not listed here falls through and returns the empty object
            // created above.
            switch (Filter.printAddress)
            {
                case LANRERIAPrintAddress.Master:
                    oReportPrintDetails = new LANRERIAReportPrintDetails();
                    break;

                case LANRERIAPrintAddress.Company:
                    oRetObject = FWConfigurationFunction.Display_CompanyInfo(apiData, apiData.company_id);
                    if (oRetObject.ReturnCode != LANRERIAServiceError.Success)
                        return new LANRERIAReportPrintDetails();
                    // The company record arrives as JSON and is converted. A result that is not an
                    // FCANCompanyMasterInfo gives null and an empty header.
                    FCANCompanyMasterInfo oCompanyInfo = LANRERIAConvert.JsonToClass(typeof(FCANCompanyMasterInfo), oRetObject.JsonDataTable) as FCANCompanyMasterInfo;
                    if (oCompanyInfo == null)
                        return new LANRERIAReportPrintDetails();
                    oReportPrintDetails.CompanyName = oCompanyInfo.Basic.Name;
                    oReportPrintDetails.Address1 = oCompanyInfo.Basic.Address1;
                    oReportPrintDetails.Address2 = oCompanyInfo.Basic.Address2 + ", " + oCompanyInfo.Basic.Address3;
                    // Layout is "City, State - PIN, Country", e.g. "Pune, Maharashtra - 411001,
                    // India".
                    oReportPrintDetails.Address3 = oCompanyInfo.Basic.City + ", " + oCompanyInfo.Basic.State + " - " + oCompanyInfo.Basic.PIN + ", " + oCompanyInfo.Basic.Country;
                    break;

                case LANRERIAPrintAddress.Division:
                    // Here strErrorInfo holds the division lookup's error text, which a caller
                    // sees alongside an empty object when oDivision is null.
                    LANRERIAWebDivisionMasterInfo oDivision = FWSaveDisplayMasterFunction.Display_Division(apiData, apiData.division_id, out strErrorInfo);
                    if (oDivision == null)
                        return new LANRERIAReportPrintDetails();
                    oReportPrintDetails.CompanyName = oDivision.PrintName;
                    oReportPrintDetails.Address1 = oDivision.Address.Address1;
                    oReportPrintDetails.Address2 = oDivision.Address.Address2 + ", " + oDivision.Address.Address3;
                    oReportPrintDetails.Address3 = oDivision.Address.City.name + ", " + oDivision.Address.State.name + " - " + oDivision.Address.PIN + ", " + oDivision.Address.Country.name;
                    break;

                case LANRERIAPrintAddress.Branch:
                    // When divisions are in use the name comes from the current division's print
                    // name. Otherwise it is the company name. If the division lookup returns null,
                    // the name is left unset.
                    if (oInfo.DivisionApplicable)
                    {
                        LANRERIAWebDivisionMasterInfo oDivision1 = FWSaveDisplayMasterFunction.Display_Division(apiData, apiData.division_id, out strErrorInfo);

                        if (oDivision1 != null)
                            oReportPrintDetails.CompanyName = oDivision1.PrintName;
                    }
                    else
                        oReportPrintDetails.CompanyName = oInfo.Name;


                    if (!string.IsNullOrWhiteSpace(Filter.BranchIDs.id))
                    {
                        // Only the first ID of a comma list is used, e.g. "B7,B9" prints B7's
                        // address. If the branch is not found, the address lines stay empty while
                        // the name set above is kept.
                        LANRERIAWebBranchWarehouseMasterInfo oBranch = FWSaveDisplayMasterFunction.Display_BranchWarehouse(apiData, Filter.BranchIDs.id.Split(',')[0], out strErrorInfo);

                        if (oBranch != null)
                        {
                            oReportPrintDetails.Address1 = oBranch.Address.Address1;
                            oReportPrintDetails.Address2 = oBranch.Address.Address2 + ", " + oBranch.Address.Address3;
                            oReportPrintDetails.Address3 = oBranch.Address.City.name + ", " + oBranch.Address.State.name + " - " + oBranch.Address.PIN + ", " + oBranch.Address.Country.name;
                        }
                    }
                    break;
            }

            return oReportPrintDetails;
        }

        /// <summary>
        /// Appends the message and a newline to a fixed file path. File.AppendAllText creates the
        /// file if it is absent but throws if the folder does not exist.
        /// </summary>
        internal static void TempLog(string message)
        {
            string logFile = "D:\\Log\\log.txt";
            File.AppendAllText(logFile, message + Environment.NewLine);
        }

        internal static DataSet GenerateDataSetForDataReport(
            APIExtendedData apiData,
            LANRERIAMenuMaster menuMaster,
            Guid ReportID,
            LANRERIAWebReportFilter Filter,
            ref int iLedgerIndex,
            out string ReportHeading,
            out string ReportDetailString,
            out string ReportPrintExtraInfo,
            out string strErrorInfo,
            string selectedIDs = ""
            )
        {
            ReportHeading = string.Empty;
            ReportDetailString = string.Empty;
            ReportPrintExtraInfo = string.Empty;
            strErrorInfo = "";
            try
            {
                // A Blank menu or a missing filter stops the run before any lookup or query is
                // made.
                if (menuMaster == LANRERIAMenuMaster.Blank || Filter == null)
                {
                    strErrorInfo = "Menu Master or Filter Class is blank";
                    return null;
                }

                // An empty ReportID falls back to the menu's default report. It is rejected only
                // if that default is also empty.
                if (ReportID == Guid.Empty)
                    ReportID = GetDefaultReportID(apiData, menuMaster, out strErrorInfo);

                if (ReportID == Guid.Empty)
                {
                    strErrorInfo = "Invalid Report ID";
                    return null;
                }

                // Changing base currency ID to the current base currency based on setup data
                LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo).General.BaseCurrencyID);

                // The configuration must carry its Basic, FilterDetail and ReportDetail parts,
                // since the query, heading and dataset changes below read them.
                LANRERIAWebReportConfigInfo oReportConfig = LANRERIAWebServiceStaticData.GetReportConfiguration(apiData, menuMaster, ReportID, out strErrorInfo);
                if (oReportConfig == null)
                {
                    strErrorInfo = "Unable to get Report Configuration";
                    return null;
                }
                if (oReportConfig.Basic == null)
                {
                    strErrorInfo = "Unable to get Report Configuration Basic";
                    return null;
                }
                if (oReportConfig.FilterDetail == null)
                {
                    strErrorInfo = "Unable to get Report Configuration FilterDetail";
                    return null;
                }
                if (oReportConfig.ReportDetail == null)
                {
                    strErrorInfo = "Unable to get Report Configuration ReportDetail";
                    return null;
                }

                // A valuation level other than None chooses the option-based insert of stock
                // valuation records. Otherwise the menu-based insert runs. Either way it happens
                // before the query is built, which can then read those records.
                if (oReportConfig.Basic.ValuationLevelinPL != StockValuationLevelinProfitLoss.None)
                    InsertStockValuationRecords_OptionBased(apiData, oReportConfig.Basic.ValuationLevelinPL, Filter, out strErrorInfo);
                else
                    InsertStockValuationRecords(apiData, menuMaster, Filter, out strErrorInfo);

                // For importing data from TaxPro returned by API
                if ((menuMaster == LANRERIAMenuMaster.SalesRegisterReports || menuMaster == LANRERIAMenuMaster.PurchaseRegisterReports)
                    && Filter != null && Filter.Check1)
                    GetGSTR2A(apiData, Filter, out strErrorInfo);

                List<object> oParamObjectList = null;
                // GenerateQuery returns the SQL text and fills oParamObjectList with the values it
                // refers to. Blank SQL is logged and ends the run.
                string sql = GenerateQuery(apiData, menuMaster, ReportID, Filter, oReportConfig, selectedIDs, out oParamObjectList, out strErrorInfo);
                if (string.IsNullOrWhiteSpace(sql))
                {
                    strErrorInfo = "Unable to generate query for report ID " + ReportID.ToString() + ", Error1: " + strErrorInfo;
                    LANRERIAMessageLogger.LogMessage("GenerateDataSet", strErrorInfo, System.Diagnostics.EventLogEntryType.Error);
                    return null;
                }

                string[] ConParamNames = null;
                // BuildQuery merges the parameter values into the query and reports the parameter
                // names that GetData needs with the final SQL.
                sql = LANRERIAQueryUtility.BuildQuery(string.Empty, sql, out ConParamNames, oParamObjectList.ToArray());

                // The heading, detail and extra-info strings are filled before the data is
                // fetched, so they are already set when a later step returns null.
                ReportHeading = GetReportHeading(menuMaster, ReportID, oReportConfig, Filter);
                ReportDetailString = GetReportDetailString(apiData, Filter, oReportConfig.FilterDetail);
                ReportPrintExtraInfo = GetReportPrintExtraInfo(apiData, ReportID, oReportConfig, Filter, out strErrorInfo);

                sql = RemoveLANRERIAParams(sql, LANRERIAWebServerConfiguration.GetCompanyDBName());

                // An error text from GetData is checked before the null check, so a query error
                // returns null without the "Unable to generate dataset" log entry.
                DataSet dataSet = LANRERIAWebDataUtility.GetData(sql, apiData.db_name, ConParamNames, true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                if (dataSet == null)
                {
                    strErrorInfo = string.Format("Unable to generate dataset for query {0}", sql);
                    LANRERIAMessageLogger.LogMessage("GenerateDataSet", strErrorInfo, System.Diagnostics.EventLogEntryType.Error);
                    return null;
                }

                FWReportModifyDataSet oDataSet = new FWReportModifyDataSet();
                // Ageing menus reload Filter.AgeingList from ConRange on each run. This changes
                // the caller's filter object before ModifyDataSet reads it.
                if (LANRERIAConvert.IsAgeingCase(menuMaster))//if ageing - every time range will be different
                    Filter.AgeingList = GetRange(apiData, menuMaster, "");
                // ModifyDataSet may replace dataSet and advance iLedgerIndex through their ref
                // parameters. Any error text it sets makes this method return null.
                oDataSet.ModifyDataSet(apiData, ref dataSet, menuMaster, ReportID, oReportConfig, ref iLedgerIndex, Filter, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                // An empty result is still returned, not null, so callers must read strErrorInfo
                // to know whether it counts as "no records".
                if (LANRERIAValidateData.IsNotValidDataSet(dataSet))
                {
                    // For an enum, GetHashCode gives its numeric value, so menus below 5000 are
                    // the voucher reports. Above 5000 an empty dataset is returned with the error
                    // cleared.
                    if (menuMaster.GetHashCode() < 5000)// For Voucher Report
                    {
                        switch (menuMaster)
                        {
                            case LANRERIAMenuMaster.ProductionRequestRegisterReports:
                            case LANRERIAMenuMaster.JobOrderRegisterReports:
                            case LANRERIAMenuMaster.JobIssueRegisterReports:
                            case LANRERIAMenuMaster.JobReceiptRegisterReports:
                            case LANRERIAMenuMaster.ExpenseVoucherRegisterReports:
                            case LANRERIAMenuMaster.ExpenseVoucherAgeingReports:
                            case LANRERIAMenuMaster.TimeAndAttendanceRegisterReports:
                            case LANRERIAMenuMaster.ProductionOrderRegisterReports:
                            case LANRERIAMenuMaster.StockJournalRegisterReports:
                            case LANRERIAMenuMaster.MaterialIssueRegisterReports:
                            case LANRERIAMenuMaster.MaterialReceiptRegisterReports:
                            case LANRERIAMenuMaster.ProductionCostingRegisterReports:
                            case LANRERIAMenuMaster.StockJournalTempRegisterReports:
                            case LANRERIAMenuMaster.BOMEstimationRegisterReports:
                                // These voucher registers treat an empty result as normal and
                                // return it without a message or log entry.
                                strErrorInfo = "";
                                break;

                            default:
                                // Every other voucher report returns the empty dataset together
                                // with this message, which is also logged.
                                strErrorInfo = "No record exists for given criteria";
                                LANRERIAMessageLogger.LogMessage("GenerateDataSet", strErrorInfo, System.Diagnostics.EventLogEntryType.Error);
                                break;
                        }

                        return dataSet;
                    }
                }
                strErrorInfo = "";
                return dataSet;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a helper above, is logged and its message
                // returned with a null dataset.
                LANRERIAMessageLogger.LogMessageException("LANRERIADataReportUtility.GenerateDataSetForDataReport", ex);
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the ranges stored in ConRange for this menu's numeric value and category,
        /// ordered by FromValue. A query error or no rows gives an empty list, never null.
        /// </summary>
        private static List<LANRERIA_DecimalFromTo> GetRange(APIExtendedData apiData, LANRERIAMenuMaster ObjectID, string CategoryID)
        {
            string strErrorInfo = string.Empty;
            // A null category counts as empty. Backslashes are doubled and single quotes are
            // doubled so the text stays inside the SQL literal, e.g. O'Neil becomes O''Neil.
            string sCategoryID = (CategoryID ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");
            DataSet ds = FWDataFunctions.GetMiscData("Select FromValue, ToValue " +
                        " From ConRange " +
                        " Where ObjectID = " + ObjectID.GetHashCode() + " And CategoryID = '" + sCategoryID + "'" +
                        " Order By FromValue ", apiData.db_name, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return new List<LANRERIA_DecimalFromTo>();
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return new List<LANRERIA_DecimalFromTo>();
            List<LANRERIA_DecimalFromTo> oList = new List<LANRERIA_DecimalFromTo>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Each row becomes one from/to pair converted to double, e.g. FromValue 0 and
                // ToValue 30 give the 0–30 range.
                oList.Add(new LANRERIA_DecimalFromTo(LANRERIAConvert.ToDouble(dr["FromValue"]), LANRERIAConvert.ToDouble(dr["ToValue"])));
            }
            return oList;
        }

        private static void GetGSTR2A(APIExtendedData apiData, LANRERIAWebReportFilter Filter, out string strErrorInfo)
        {
            strErrorInfo = "";
            LANRERIAServiceRetObject oRetObject = null;
            if (oRetObject != null && oRetObject.ReturnCode == LANRERIAServiceError.Error)
            {
                SaveInTaxProTable(apiData, oRetObject.JsonDataTable, Filter.Misc1IDs.name, Filter.Month, Filter.Year, out strErrorInfo);
            }
        }
    }
}
