/*
 * Builds the pieces of a printed or exported report: heading lines, a caption-and-value summary of
 * the active filters, and user and time stamps. GenerateReportFile takes the heading strings that
 * those helpers prepare. It loads company details, date and time masks and the column settings for
 * the report, binds the data set to a grid, pivot or tree report control placed on a Form, and
 * exports it to a file in the temp folder. The other helpers expand selected IDs to their
 * recursive children, strip placeholder tokens from SQL text, work out a payroll month period,
 * pick SQL fragments for the two sides of a mapping register, and turn filter detail rows into
 * print control properties. Failure mostly shows as an empty string or null, with database
 * messages passed back through strErrorInfo.
 */
namespace SyreZa
{
    using LANRERIAIntUserControl;
    using LANRERIAIntUtility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The FWReportFunction.
    /// </summary>
    internal static partial class FWReportFunction
    {
        #region Methods

        /// <summary>
        /// The GetRecursiveChild.
        /// </summary>
        /// <param name="apiData">The apiData<see cref="APIExtendedData"/>.</param>
        /// <param name="selectedIDs">The selectedIDs<see cref="string"/>.</param>
        /// <param name="TableName">The TableName<see cref="string"/>.</param>
        /// <param name="strErrorInfo">The strErrorInfo<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private static string GetRecursiveChild(APIExtendedData apiData, string selectedIDs, string TableName, out string strErrorInfo)
        {
            string strOutput = string.Empty;
            strErrorInfo = string.Empty;

            // Blank IDs or a blank table name return an empty list without touching the database,
            // and strErrorInfo stays empty.
            if (string.IsNullOrWhiteSpace(selectedIDs) || string.IsNullOrWhiteSpace(TableName))
            {
                return string.Empty;
            }

            // Quotes already in the list are doubled before the commas are expanded, so the quotes
            // added here are not doubled themselves. For example "1,2" becomes "'1,2'" and then
            // "'1','2'", a quoted list ready to pass as the query argument.
            selectedIDs = "'" + selectedIDs.Replace("'", "''") + "'";
            selectedIDs = selectedIDs.Replace(",", "','");

            DataSet ds = null;
            // The table name is compared without regard to case through ToUpper. The employee
            // posting table has its own recursive query, which takes only the ID list; every other
            // table goes through the generic query, which takes the table name and the list.
            if (TableName.ToUpper() == "PayMstEmployeePosting".ToUpper())
            {
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectRecursiveEmployee, apiData.db_name, new object[] { selectedIDs }, true, out strErrorInfo, true);
            }
            else
            {
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectRecursiveAllChildID, apiData.db_name, new object[] { TableName, selectedIDs }, true, out strErrorInfo, true);
            }

            // A query error returns an empty string with the message left in strErrorInfo. An
            // empty or invalid data set also returns an empty string, but with no message.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return @"";
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return string.Empty;
            }

            // Values from the ID column of the first table are joined with commas. The flag
            // records whether any row was appended, so the trailing comma is removed only when one
            // exists. For example, rows 7 and 9 give "7,9," and then "7,9".
            StringBuilder request = new StringBuilder();
            bool hasValue = false;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                request.Append(dr["ID"] + ",");
                hasValue = true;
            }

            if (hasValue)
            {
                request.Remove(request.Length - 1, 1);
            }

            strOutput = request.ToString();

            return strOutput;
        }

        /// <summary>
        /// Gets the report heading.
        /// </summary>
        /// <param name="MenuMaster">The menu master.</param>
        /// <param name="ReportID">The report identifier.</param>
        /// <param name="ReportInfo">The report information.</param>
        /// <param name="Filter">The filter.</param>
        /// <returns>The report heading.</returns>
        private static string GetReportHeading(LANRERIAMenuMaster MenuMaster, Guid ReportID, LANRERIAWebReportConfigInfo ReportInfo, LANRERIAWebReportFilter Filter)
        {
            // With no filter, an empty heading is returned even when the report has a configured
            // heading.
            if (Filter == null)
            {
                return "";
            }

            string strHeading = string.Empty;

            // Both dates are parsed from the filter strings. A value equal to
            // LANRERIAConvert.DBMinimumDate is treated below as not set.
            DateTime fromDate = LANRERIAConvert.ToDateTimeFromString(Filter.FromDate);
            DateTime toDate = LANRERIAConvert.ToDateTimeFromString(Filter.ToDate);

            // The live stock register builds its own title from the first combo choice: 0 gives
            // "Issue To " and any other value gives "Received From ", followed by the Misc3IDs
            // text as it stands.
            if (MenuMaster == LANRERIAMenuMaster.rptRD_LiveStockRegister)
            {
                if (Filter.Combo1 == 0)
                {
                    strHeading = "Issue To ";
                }
                else
                {
                    strHeading = "Received From ";
                }

                strHeading = strHeading + Filter.Misc3IDs;
            }
            else
            {
                // Other reports use the configured heading, looked up through the resource
                // utility. Without a configuration the heading stays empty and only the date
                // suffix, if any, is added.
                if (ReportInfo != null && ReportInfo.Basic != null)
                {
                    strHeading = LANRERIAResourceUtility.GetStringValue("None", ReportInfo.Basic.Heading, "ReportHeading");
                }
            }

            // When both dates are set, the suffix is " From dd/MM/yyyy To dd/MM/yyyy". When only
            // one is set, it is " As On " with that date. When neither is set, nothing is added.
            // The suffix starts with a space, so with an empty heading the result begins with a
            // space.
            if (fromDate != LANRERIAConvert.DBMinimumDate && toDate != LANRERIAConvert.DBMinimumDate)
            {
                strHeading = strHeading + " From " + fromDate.ToString("dd/MM/yyyy") + " To " + toDate.ToString("dd/MM/yyyy");
            }
            else if (fromDate != LANRERIAConvert.DBMinimumDate)
            {
                strHeading = strHeading + " As On " + fromDate.ToString("dd/MM/yyyy");
            }
            else if (toDate != LANRERIAConvert.DBMinimumDate)
            {
                strHeading = strHeading + " As On " + toDate.ToString("dd/MM/yyyy");
            }

            return strHeading;
        }

        /// <summary>
        /// The GetReportDetailString.
        /// </summary>
        /// <param name="apiData">The apiData<see cref="APIExtendedData"/>.</param>
        /// <param name="Filter">The Filter<see cref="LANRERIAWebReportFilter"/>.</param>
        /// <param name="FilterConfiguration">The FilterConfiguration<see cref="List{LANRERIAWebReportConfig_FilterDetailInfo}"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private static string GetReportDetailString(APIExtendedData apiData, LANRERIAWebReportFilter Filter, List<LANRERIAWebReportConfig_FilterDetailInfo> FilterConfiguration)
        {
            if (Filter == null)
            {
                return "";
            }

            try
            {
                // Maps each configured control name to its caption. The first entry for a name
                // wins and later duplicates are skipped, so Add never meets a repeated key.
                Dictionary<string, string> dicCaptionList = new Dictionary<string, string>();
                foreach (LANRERIAWebReportConfig_FilterDetailInfo item in FilterConfiguration)
                {
                    if (!dicCaptionList.ContainsKey(item.ControlName))
                    {
                        dicCaptionList.Add(item.ControlName, item.Caption);
                    }
                }

                // Each filter section is appended in a fixed order as "Caption: names, ". The
                // caption is the one configured for that text box, or a built-in fallback such as
                // "Division" when none is configured, and sections with blank names add nothing.
                // For example, if only a branch named "Main" is selected and no caption is
                // configured, the result is "Branch: Main, ", trailing separator included.
                StringBuilder filterDetailStr = new StringBuilder(string.Empty);
                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtDivision") ? dicCaptionList["txtDivision"] : "Division", Filter.DivisionIDs.name));
                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtRegion") ? dicCaptionList["txtRegion"] : "Region", Filter.RegionIDs.name));
                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtBranch") ? dicCaptionList["txtBranch"] : "Branch", Filter.BranchIDs.name));
                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtWarehouse") ? dicCaptionList["txtWarehouse"] : "Warehouse", Filter.WareHouseIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtToBranch") ? dicCaptionList["txtToBranch"] : "To Branch", Filter.ToBranchIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtGLGroup") ? dicCaptionList["txtGLGroup"] : "GL Group", Filter.GLGroupIDs.name));
                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtLedger") ? dicCaptionList["txtLedger"] : "Ledger", Filter.LedgerIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtSubLedger") ? dicCaptionList["txtSubLedger"] : "Sub Ledger", Filter.SubLedgerIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtPartyGL") ? dicCaptionList["txtPartyGL"] : "Party GL", Filter.PartyGLIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtParty") ? dicCaptionList["txtParty"] : "Party", Filter.PartyIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtSubParty") ? dicCaptionList["txtSubParty"] : "Sub Party", Filter.SubPartyIDs.name));

                // The sales executive section falls back to the caption "Salesman", not "Sales
                // Executive".
                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtSalesExecutive") ? dicCaptionList["txtSalesExecutive"] : "Salesman", Filter.SalesExecutiveIDs.name));
                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtTerritory") ? dicCaptionList["txtTerritory"] : "Territory", Filter.TerritoryIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtMainGroup") ? dicCaptionList["txtMainGroup"] : "Main Group", Filter.MainGroupIds.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtGroup") ? dicCaptionList["txtGroup"] : "Group", Filter.GroupIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtSubGroup") ? dicCaptionList["txtSubGroup"] : "Sub Group", Filter.SubGroupIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtItem") ? dicCaptionList["txtItem"] : "Item", Filter.ItemIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtSubItem") ? dicCaptionList["txtSubItem"] : "Sub Item", Filter.SubItemIDs.name));

                filterDetailStr.Append(GetFLTDisplayValue(dicCaptionList.ContainsKey("txtUPC") ? dicCaptionList["txtUPC"] : "UPC", Filter.UPCIDs.name));

                return filterDetailStr.ToString();
            }
            catch (Exception ex)
            {
                // Any exception, for example from a null configuration list or a null ID holder on
                // the filter, is logged under this method's name. The method then returns an empty
                // string instead of a partial summary.
                LANRERIAMessageLogger.LogMessageException("GetReportDetailString", ex, true);
            }

            return string.Empty;
        }

        /// <summary>
        /// The GetFLTDisplayValue.
        /// </summary>
        /// <param name="Caption">The Caption<see cref="string"/>.</param>
        /// <param name="DisplayText">The DisplayText<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private static string GetFLTDisplayValue(string Caption, string DisplayText)
        {
            // Blank display text drops the whole entry, caption included, so unused filters leave
            // nothing in the summary.
            if (string.IsNullOrWhiteSpace(DisplayText))
            {
                return string.Empty;
            }

            // Every entry ends with ", " so that entries can simply be concatenated; the last
            // entry keeps its trailing separator.
            return Caption + ": " + DisplayText + ", ";
        }

        /// <summary>
        /// Gets the report print extra information.
        /// </summary>
        /// <param name="apiData">The apiData<see cref="APIExtendedData"/>.</param>
        /// <param name="ReportID">The ReportID<see cref="Guid"/>.</param>
        /// <param name="ReportConfig">The ReportConfig<see cref="LANRERIAWebReportConfigInfo"/>.</param>
        /// <param name="Filter">The filter<see cref="LANRERIAWebReportFilter"/>.</param>
        /// <param name="strErrorInfo">The strErrorInfo<see cref="string"/>.</param>
        /// <returns>The <see cref="string" />.</returns>
        private static string GetReportPrintExtraInfo(APIExtendedData apiData, Guid ReportID, LANRERIAWebReportConfigInfo ReportConfig, LANRERIAWebReportFilter Filter, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Without a basic configuration, no extra print line is produced.
            if (ReportConfig == null || ReportConfig.Basic == null)
            {
                return "";
            }

            string strHeading = string.Empty;
            // The current user's full name is fetched only when the configuration asks for it. Any
            // message from that lookup is passed back in strErrorInfo, while the text built so far
            // is still returned.
            if (ReportConfig.Basic.PrintUserName)
            {
                strHeading = strHeading + "User Name - " + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.FullName;
            }

            // The view name, when the filter has one, and a bracketed timestamp taken from
            // DateTime.Now are added only when date-time printing is switched on.
            if (ReportConfig.Basic.PrintDateTime)
            {
                if (Filter != null && !string.IsNullOrWhiteSpace(Filter.ViewName))
                {
                    strHeading = strHeading + "View Name - " + Filter.ViewName;
                }

                strHeading = strHeading + " (" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss") + ")";
            }

            return strHeading;
        }
        #endregion Methods

        /// <summary>
        /// The GetReportPrintPDF.
        /// </summary>
        /// <param name="report_type">The report_type<see cref="LANRERIAMenuMaster"/>.</param>
        /// <param name="report_id">The report_id<see cref="string"/>.</param>
        /// <param name="filter_data">The filter_data<see cref="LANRERIAWebReportFilter"/>.</param>
        /// <param name="view_id">The view_id<see cref="string"/>.</param>
        /// <returns>The <see cref="LANRERIAServiceRetObject"/>.</returns>
        internal static LANRERIAServiceRetObject GetReportPrintPDF(LANRERIAMenuMaster report_type, string report_id, LANRERIAWebReportFilter filter_data, string view_id)
        {
            // Only view_id is checked, and only for null; an empty string passes. Every non-null
            // view_id gets a NotImplemented result with an empty message, and the other arguments
            // are not read.
            if (view_id == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FCAERR_REQD_INPUT, "Invalid Input : view_id");
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.NotImplemented, "");
        }

        /// <summary>
        /// The GenerateReportFile.
        /// </summary>
        /// <param name="apiData">The apiData<see cref="APIExtendedData"/>.</param>
        /// <param name="suggestedFileName">The suggestedFileName<see cref="string"/>.</param>
        /// <param name="fileType">The fileType<see cref="LANRERIAFileTypes"/>.</param>
        /// <param name="menuMaster">The menuMaster<see cref="LANRERIAMenuMaster"/>.</param>
        /// <param name="reportID">The reportID<see cref="Guid"/>.</param>
        /// <param name="dsForReport">The dsForReport<see cref="DataSet"/>.</param>
        /// <param name="dataReportParameters">The dataReportParameters<see cref="LANRERIADataReportParameters"/>.</param>
        /// <param name="ReportHeading">The ReportHeading<see cref="string"/>.</param>
        /// <param name="ReportSubHeading">The ReportSubHeading<see cref="string"/>.</param>
        /// <param name="ReportDetailString">The ReportDetailString<see cref="string"/>.</param>
        /// <param name="strErrorInfo">The strErrorInfo<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        internal static string GenerateReportFile(APIExtendedData apiData, string suggestedFileName, LANRERIAFileTypes fileType, LANRERIAMenuMaster menuMaster, Guid reportID, DataSet dsForReport, LANRERIAWebReportFilter dataReportParameters, string ReportHeading, string ReportSubHeading, string ReportDetailString, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // An invalid data set, a blank file name or missing parameters return an empty path
            // while strErrorInfo stays empty, so the empty return alone shows that no file was
            // made.
            if (LANRERIAValidateData.IsNotValidDataSet(dsForReport) || string.IsNullOrWhiteSpace(suggestedFileName) || dataReportParameters == null)
            {
                return string.Empty;
            }

            // The division setup supplies the general date and time settings and the finance setup
            // that every view type below uses. A lookup error stops here with its message in
            // strErrorInfo.
            FCANCompanyDivisionSetup divSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }

            // The suggested file name is combined with the temp folder path. This path is what the
            // method returns when export succeeds.
            string strOutFilePath = LANRERIAResourceUtility.GetFilePath(LANRERIAResourceUtility.GetPath(LANRERIAPath.TempPath), suggestedFileName);

            // The report control built below is added to this Form, which is never shown here; it
            // serves only as the control's parent while the report is generated and exported.
            Form FormToCreateReport = new Form();

            // Get Parameters
            Guid viewID = LANRERIAConvert.ToGuid(dataReportParameters.GetParamValue(LANRERIADataReportParameterNameEnum.DSP_ViewID));
            // The view type number selects the grid, pivot or tree branch below, and the view ID
            // selects the saved layout that is loaded for it.
            LANRERIADataReportViewClientType viewType = (LANRERIADataReportViewClientType)LANRERIAConvert.ToInt32(dataReportParameters.GetParamValue(LANRERIADataReportParameterNameEnum.DSP_ViewType));

            LANRERIAGeneral generalSetup = divSetup.General;
            FCANCompanyDivisionSetup.FinanceSetup financeSetup = divSetup.Finance;

            // The company name and address lines for the printout come from the JSON table
            // returned by the company info call.
            LANRERIAServiceRetObject retObjinfo = FWConfigurationFunction.Display_CompanyInfo(apiData, apiData.company_id);
            FCANCompanyMasterInfo cmpInfo = LANRERIAConvert.JsonToClass(typeof(FCANCompanyMasterInfo), retObjinfo.JsonDataTable) as FCANCompanyMasterInfo;

            // Date and time masks are built from the general setup and handed to the report
            // control for formatting date and time columns.
            string strDateMask = LANRERIAConvert.GetDateMaskFormat(generalSetup.ReportDateFormat, generalSetup.DateSeparator);
            string strTimeMask = LANRERIAConvert.GetTimeMaskFormat(generalSetup.TimeFormat);

            // Column settings for this report ID are read from the company database named by the
            // server configuration, not from apiData.db_name. A query error stops generation here.
            DataSet dsReportColConfig = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.ReportSelectReportColConfig, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { reportID }, true, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }

            ////ReportColumnConfiguration
            Dictionary<string, LANRERIAReportColumnConfiguration> dicRptColConfiguration = LANRERIAReportColumnConfiguration.ConvertDSToReportColumnConfigration(dsReportColConfig);

            // The print details carry the company block and three heading lines, in this order:
            // the main heading, the sub heading and the filter summary.
            LANRERIAIntUserControl.LANRERIAReportCommon.LANRERIAReportPrintDetails PrintDetails = new LANRERIAIntUserControl.LANRERIAReportCommon.LANRERIAReportPrintDetails();
            PrintDetails.CompanyName = cmpInfo.Basic.Name;
            PrintDetails.Address1 = cmpInfo.Basic.Address1;
            PrintDetails.Address2 = cmpInfo.Basic.Address2;
            PrintDetails.Address3 = cmpInfo.Basic.Address3;
            PrintDetails.HeadingLine1 = ReportHeading;
            PrintDetails.HeadingLine2 = ReportSubHeading;
            PrintDetails.HeadingLine3 = ReportDetailString;

            string strErrorDetail = "";
            // Grid, multi-line header grid and accounting style views share the grid path. The
            // factory returns the grid object that suits the given view type.
            if (viewType == LANRERIADataReportViewClientType.GridView || viewType == LANRERIADataReportViewClientType.MultiLineGridHeaderView || viewType == LANRERIADataReportViewClientType.AccountingStyleView)
            {
                LANRERIAReportGridView gv = LANRERIAUserControlUtility.CreateGridviewObjectForReport(viewType, out strErrorDetail);
                FormToCreateReport.Controls.Add(gv);
                try
                {
                    // The grid is bound to the first table of the set and its columns are created
                    // from that data before GenerateReportLANRERIA applies the saved layout and
                    // the column settings.
                    gv.DataSource = dsForReport;
                    gv.DataMember = dsForReport.Tables[0].TableName;
                    gv.MainView.PopulateColumns();

                    MemoryStream lyt = LANRERIAWebServiceStaticData.GetLayoutForView(viewID, out strErrorInfo);

                    // No extra customising parameters are passed; the dictionary stays empty.
                    Dictionary<CustomizingParameters, object> lstParam = new Dictionary<CustomizingParameters, object>();

                    gv.GenerateReportLANRERIA(menuMaster, viewType, dsForReport, dicRptColConfiguration, financeSetup.DisplayBalanceWith, strDateMask, strTimeMask, lyt, lstParam);

                    // Running balances are computed after the report has been generated, so the
                    // calculation sees the applied layout and column setup.
                    gv.CalculateRunningBalance(LANRERIADataReportRunningBalanceCalcMode.Active);

                    /////ResetGroupAndSortColumnForRunningBalance->Have written this function because some-time we use Fields rather than FieldName in GridView. It will create problem.
                    gv.ResetGroupAndSortColumnForRunningBalance();

                    // Only PDF, HTML, TXT and Excel are exported. Any other file type returns an
                    // empty path even though the grid was already built.
                    if (fileType == LANRERIAFileTypes.PDF || fileType == LANRERIAFileTypes.HTML || fileType == LANRERIAFileTypes.TXT || fileType == LANRERIAFileTypes.Excel)
                    {
                        gv.ExportToFile(fileType, PrintDetails, null, strOutFilePath);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch
                {
                    // Any exception while binding, generating or exporting is swallowed and an
                    // empty path is returned.
                    return string.Empty;
                }
            }
            else if (viewType == LANRERIADataReportViewClientType.PivotView)
            {
                // The pivot path does no explicit binding or column population; the data set goes
                // straight to GenerateReportLANRERIA together with the layout.
                LANRERIAReportPivotChart pv = LANRERIAUserControlUtility.CreatePivotviewObjectForReport();
                FormToCreateReport.Controls.Add(pv);
                try
                {
                    MemoryStream lyt = LANRERIAWebServiceStaticData.GetLayoutForView(viewID, out strErrorInfo);

                    pv.GenerateReportLANRERIA(menuMaster, dsForReport, dicRptColConfiguration, financeSetup.DisplayBalanceWith, strDateMask, strTimeMask, lyt);

                    // The same four file types as the grid path are exported; any other type
                    // returns an empty path.
                    if (fileType == LANRERIAFileTypes.PDF || fileType == LANRERIAFileTypes.HTML || fileType == LANRERIAFileTypes.TXT || fileType == LANRERIAFileTypes.Excel)
                    {
                        pv.ExportToFile(fileType, PrintDetails, null, strOutFilePath);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch
                {
                    return string.Empty;
                }
            }
            else if (viewType == LANRERIADataReportViewClientType.TreeView)
            {
                // The tree path is the only one that also passes the report parameters into report
                // generation.
                LANRERIAReportTreeView tv = LANRERIAUserControlUtility.CreateTreeviewObjectForReport();
                FormToCreateReport.Controls.Add(tv);
                try
                {
                    MemoryStream lyt = LANRERIAWebServiceStaticData.GetLayoutForView(viewID, out strErrorInfo);

                    tv.GenerateReportLANRERIA(menuMaster, dsForReport, dicRptColConfiguration, financeSetup.DisplayBalanceWith, strDateMask, strTimeMask, lyt, dataReportParameters, null);

                    if (fileType == LANRERIAFileTypes.PDF || fileType == LANRERIAFileTypes.HTML || fileType == LANRERIAFileTypes.TXT || fileType == LANRERIAFileTypes.Excel)
                    {
                        tv.ExportToFile(fileType, PrintDetails, null, strOutFilePath);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch
                {
                    return string.Empty;
                }
            }

            else
            {
                // Any other view type produces no file and returns an empty path.
                return string.Empty;
            }

            // Only reached once the grid, pivot or tree view has exported the file.
            return strOutFilePath;
        }

        /// <summary>
        /// The RemoveLANRERIAParams.
        /// </summary>
        /// <param name="query">The query<see cref="string"/>.</param>
        /// <param name="companyDBName">The companyDBName<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        internal static string RemoveLANRERIAParams(string query, string companyDBName)
        {
            string strQuery = query;
            // None of these three names is a prefix of another, so stripping one family cannot cut
            // into tokens of the others.
            List<string> lstParamNames = new List<string>() { "LANRERIA_REPORT_PARAM", "LANRERIA_WIDGET_PARAM", "LANRERIA_LIST_PARAM" };

            foreach (string paramName in lstParamNames)
            {
                // Each placeholder name is tried with every letter suffix A to Z, so
                // "LANRERIA_REPORT_PARAM_A" through "_Z" are removed before any numbered forms are
                // looked at.
                for (char ch = 'A'; ch <= 'Z'; ch++)
                {
                    // ch.ToString().Trim() is a single letter, so each pass removes tokens such as
                    // LANRERIA_LIST_PARAM_C wherever they occur in the text.
                    strQuery = strQuery.Replace(paramName + "_" + ch.ToString().Trim(), "");
                }

                // Numbers are stripped from 50 down to 0 so that longer tokens go first; counting
                // up would turn "LANRERIA_REPORT_PARAM12" into "2" once "LANRERIA_REPORT_PARAM1"
                // was removed. The loop stops early once the name no longer appears at all.
                for (int i = 50; i >= 0 && strQuery.Contains(paramName); i--)
                {
                    // For example, a query holding only LANRERIA_WIDGET_PARAM7 loses that token
                    // when i reaches 7, and the loop then ends at its next check.
                    strQuery = strQuery.Replace(paramName + i.ToString().Trim(), "");
                }
            }

            // The company database name is inserted last, so text inside that name is never
            // touched by the stripping above.
            strQuery = strQuery.Replace("LANRERIA_REPORT_COMPANYNAME", companyDBName);

            return strQuery;
        }

        /// <summary>
        /// The GetPayrollMonthPeriod.
        /// </summary>
        /// <param name="month">The month<see cref="int"/>.</param>
        /// <param name="year">The year<see cref="int"/>.</param>
        /// <param name="PayrollCalculateUpto">The PayrollCalculateUpto<see cref="int"/>.</param>
        /// <returns>The <see cref="LANRERIAPeriod"/>.</returns>
        private static LANRERIAPeriod GetPayrollMonthPeriod(int month, int year, int PayrollCalculateUpto)
        {
            LANRERIAPeriod objAccPeriod = new LANRERIAPeriod();

            // When month or year is 0, the new period is returned as created, with whatever
            // default dates LANRERIAPeriod gives it.
            if (month == 0 || year == 0)
            {
                return objAccPeriod;
            }

            // frDate is the first day of the month and toDate its last day. A month outside 1 to
            // 12 makes the DateTime constructor throw.
            DateTime frDate = new DateTime(year, month, 1);
            DateTime toDate = frDate.AddMonths(1).AddDays(-1);

            // A cut-off of 0 is treated as 32, and both mean the plain calendar month.
            if (PayrollCalculateUpto == 0)
            {
                PayrollCalculateUpto = 32;
            }

            // A cut-off past the month's last day also falls back to the calendar month; for
            // example, 31 in a 30-day month gives day 1 to day 30.
            if (PayrollCalculateUpto == 32 || PayrollCalculateUpto > toDate.Day)
            {
                objAccPeriod.FromDate = frDate;
                objAccPeriod.ToDate = toDate;
            }
            else
            {
                // Otherwise the period ends on the cut-off day and starts the day after the same
                // day one month earlier. For example, month 3 with cut-off 25 runs from the 26th
                // of month 2 to the 25th of month 3. A negative cut-off makes the DateTime
                // constructor throw.
                objAccPeriod.ToDate = new DateTime(year, month, PayrollCalculateUpto);
                objAccPeriod.FromDate = objAccPeriod.ToDate.AddMonths(-1).AddDays(1);
            }

            return objAccPeriod;
        }

        /// <summary>
        /// The GetTableNameFormMappingRegister.
        /// </summary>
        /// <param name="mappingType">The mappingType<see cref="LANRERIAMappingType"/>.</param>
        /// <param name="strTable1">The strTable1<see cref="string"/>.</param>
        /// <param name="strTable2">The strTable2<see cref="string"/>.</param>
        private static void GetTableNameFormMappingRegister(LANRERIAMappingType mappingType, out string strTable1, out string strTable2)
        {
            // Both outputs start empty, so a mapping type with no case below yields two empty
            // strings.
            strTable1 = string.Empty;
            strTable2 = string.Empty;
            // Each fragment is a bracketed derived table with ID and Name columns, ready to use as
            // a table source in a larger query.
            string table_job = "(Select ID, Name From MstBusinessPartner)";
            string table_job_sub = "(Select ID, Name From MstBusinessPartnerSub)";
            // Warehouse and sub warehouse rows share one table and are told apart by MasterType.
            // It is compared with the enum member's hash code, which for an int-based enum is its
            // numeric value.
            string table_wh = "(Select ID, Name From MstBranchWarehouse Where MasterType = " + LANRERIAMenuMaster.MstWareHouse.GetHashCode() + ")";
            string table_wh_sub = "(Select ID, Name From MstBranchWarehouse Where MasterType = " + LANRERIAMenuMaster.MstWareHouseSub.GetHashCode() + ")";
            string table_div = "(Select ID, Name From MstDivision)";
            string table_cost = "(Select ID, Name From MstCurrency)";
            string table_itm = "(Select ID, Name From MstItem)";
            string table_itm_sub = "(Select ID, Name From MstItemSubGroup)";
            string table_itm_grp = "(Select ID, Name From MstItemGroup)";

            // For cases named X-to-Y, such as item to division, strTable1 holds the X side and
            // strTable2 the Y side. Some cases set only one side and many set neither.
            switch (mappingType)
            {
                case LANRERIAMappingType.MappingBusinessPartner:
                    strTable1 = table_job;
                    strTable2 = table_wh;
                    break;
                case LANRERIAMappingType.MappingBusinessPartnerToDivision:
                    strTable1 = table_job;
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingBusinessPartnerToCurrency:
                    strTable1 = table_job;
                    strTable2 = table_cost;
                    break;
                case LANRERIAMappingType.MappingItemToDivision:
                    strTable1 = table_itm;
                    strTable2 = table_div;
                    break;
                // Branch sides in this switch use the division table fragment.
                case LANRERIAMappingType.MappingWareHouseToBranch:
                    strTable1 = table_wh;
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingSubWareHouseToWareHouse:
                    strTable1 = table_wh_sub;
                    strTable2 = table_wh;
                    break;
                case LANRERIAMappingType.MappingSubWareHouseToBranch:
                    strTable1 = table_wh_sub;
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingItemGroupToDivision:
                    strTable1 = table_itm_grp;
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingItemSubGroupToBranch:
                    strTable1 = table_itm_sub;
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingSalesJobberBrickard:
                    strTable1 = table_job_sub;
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingSalesJobberCurrency:
                    strTable1 = table_job_sub;
                    strTable2 = table_cost;
                    break;
                case LANRERIAMappingType.MappingSubLedgerToBranch:
                    strTable1 = "(Select ID, Name From MstSubLedger)";
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingEmployeeToLeave:
                    strTable1 = "(Select ID, Name From PayMstEmployee)";
                    strTable2 = "(Select ID, Name From PayMstLeave)";
                    break;
                case LANRERIAMappingType.MappingLedgerToCurrency:
                    strTable1 = "(Select ID, Name From MstLedger)";
                    strTable2 = table_cost;
                    break;
                case LANRERIAMappingType.MappingLeaveToDivision:
                    strTable1 = "(Select ID, Name From PayMstLeave)";
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingProjectToDivision:
                    strTable1 = "(Select ID, Name From MstProject)";
                    strTable2 = table_div;
                    break;
                // From this case on, strTable1 stays empty except in the timer mapping.
                case LANRERIAMappingType.MappingItemToWarehouse:
                    strTable1 = "";
                    strTable2 = table_wh;
                    break;
                case LANRERIAMappingType.MappingPaymentMethodFromMaster:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingCustomerCategory:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingSupplierCategory:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingLedgerType:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingBusinessPartnerAfterLogin:
                    strTable1 = "";
                    strTable2 = table_wh;
                    break;
                case LANRERIAMappingType.MappingBusinessPartnerAfterLoginToDivision:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingWareHouse:
                    strTable1 = "";
                    strTable2 = table_wh;
                    break;
                case LANRERIAMappingType.MappingSubWareHouse:
                    strTable1 = "";
                    strTable2 = table_wh;
                    break;
                case LANRERIAMappingType.MappingSubWareHouseToWareHouseOfType:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingSchedule:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingLeaveCategory:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingPayrollVariableCategory:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingPayrollFormulaToEmployee:
                    strTable1 = "";
                    strTable2 = "(Select ID, Name From PayMstEmployee)";
                    break;
                case LANRERIAMappingType.MappingFinYear:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingTimer:
                    strTable1 = "(Select ID, Name From PayMstEmployee)";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingAccountingPeriod:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingPayrollPeriod:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingPayrollMonth:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingProjectType:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingItemToGST:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingBusinessPartnerToOperationalWareHouse:
                    strTable1 = "";
                    strTable2 = table_div;
                    break;
                case LANRERIAMappingType.MappingSubLedgerToOwnCoDivision:
                    strTable1 = "";
                    strTable2 = table_wh;
                    break;
                case LANRERIAMappingType.MappingCurrencyToSymbol:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingCurrencyToOtherDetail:
                    strTable1 = "";
                    strTable2 = "";
                    break;
                case LANRERIAMappingType.MappingWareHouseToOperationalRegister:
                    strTable1 = "";
                    strTable2 = "(Select ID, Name From MstProjectSite)";
                    break;
                case LANRERIAMappingType.MappingAsperIndAs:
                    strTable1 = "";
                    strTable2 = "";
                    break;
            }
        }

        /// <summary>
        /// The FillControlDetail.
        /// </summary>
        /// <param name="apiData">The apiData<see cref="APIExtendedData"/>.</param>
        /// <param name="filterdetail">The filterdetail<see cref="List{LANRERIAReportFilterDetail}"/>.</param>
        /// <param name="menuMaster">The menuMaster<see cref="LANRERIAMenuMaster"/>.</param>
        /// <param name="strErrorInfo">The strErrorInfo<see cref="string"/>.</param>
        /// <returns>The <see cref="List{PrintControlProperty}"/>.</returns>
        private static List<PrintControlProperty> FillControlDetail(APIExtendedData apiData, List<LANRERIAReportFilterDetail> filterdetail, LANRERIAMenuMaster menuMaster, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // A null filter list returns null rather than an empty list.
            if (filterdetail == null)
            {
                return null;
            }

            // Both maximum attribute sequence numbers stay 0 unless the inventory setup turns
            // attributes on and the query returns a matching row.
            int maxItemSeqCount = 0;
            int maxItemSubDetailSeqCount = 0;

            FCANCompanyDivisionSetup divSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            // The max-sequence query runs only when item or item sub-detail attributes are set at
            // some level. Its first table holds a MaxSeq value for each attribute Type.
            if (divSetup.Inventory.SetItemAttributeAtLevel != LANRERIAItemPropertyAtLevel.None || divSetup.Inventory.SetItemSubDetailAttributeAtLevel != LANRERIAItemPropertyAtLevel.None)
            {
                DataSet dsMaxSeq = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMaxAttributeApplicable, apiData.db_name, null, true, out strErrorInfo, true);

                // A query error returns null with the message in strErrorInfo.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                DataRow[] dr = null;
                if (!LANRERIAValidateData.IsNotValidDataSet(dsMaxSeq))
                {
                    if (divSetup.Inventory.SetItemAttributeAtLevel != LANRERIAItemPropertyAtLevel.None)
                    {
                        // Rows are chosen with a DataTable filter on Type equal to the attribute
                        // category's hash code, and the first match's MaxSeq is used.
                        dr = dsMaxSeq.Tables[0].Select("Type = " + LANRERIAMenuMaster.mstItemAttributeCategory.GetHashCode());
                        if (dr != null && dr.Length > 0)
                        {
                            maxItemSeqCount = LANRERIAConvert.ToInt32(dr[0]["MaxSeq"]);
                        }
                    }

                    if (divSetup.Inventory.SetItemSubDetailAttributeAtLevel != LANRERIAItemPropertyAtLevel.None)
                    {
                        // The sub-detail count is looked up the same way, with the sub attribute's
                        // hash code as the Type.
                        dr = dsMaxSeq.Tables[0].Select("Type = " + LANRERIAMenuMaster.mstItemAttributeSub.GetHashCode());
                        if (dr != null && dr.Length > 0)
                        {
                            maxItemSubDetailSeqCount = LANRERIAConvert.ToInt32(dr[0]["MaxSeq"]);
                        }
                    }
                }
            }

            // One print property is built for each filter detail that passes both checks below,
            // kept in input order.
            List<PrintControlProperty> objList = new List<PrintControlProperty>();

            foreach (LANRERIAReportFilterDetail objDT in filterdetail)
            {
                LANRERIADataReportParameterNameEnum dataReportParamName;
                // Control names that are not members of the parameter enum are skipped.
                // Enum.TryParse is case-sensitive here and also accepts numeric strings.
                bool status = Enum.TryParse<LANRERIADataReportParameterNameEnum>(objDT.ControlName, out dataReportParamName);
                if (!status)
                {
                    continue;
                }

                // IsSetUpAllowed decides for each parameter, given the two maximum sequence counts
                // and the menu, whether the control is kept. Each call overwrites strErrorInfo, so
                // after the loop it holds only the last call's result.
                if (!IsSetUpAllowed(apiData, dataReportParamName, maxItemSeqCount, maxItemSubDetailSeqCount, menuMaster, out strErrorInfo))
                {
                    continue;
                }

                // Fields are copied one-to-one from the filter detail; Caption becomes the label
                // caption and Operator becomes the field operator.
                PrintControlProperty objProp = new PrintControlProperty();
                objProp.ControlName = objDT.ControlName;
                objProp.ControlLabelCaption = objDT.Caption;
                objProp.FilterFieldName = objDT.FilterFieldName;
                objProp.SelectionOption = objDT.SelectionOption;
                objProp.FltName = objDT.FltName;
                objProp.FieldOperator = objDT.Operator;
                objProp.ParamName = objDT.ParamName;
                objProp.ComboItems = objDT.ComboItems;
                objProp.DefaultValue = objDT.DefaultValue;
                objProp.FltCriterion = objDT.FltCriterion;

                objList.Add(objProp);
            }

            return objList;
        }
    }
}
