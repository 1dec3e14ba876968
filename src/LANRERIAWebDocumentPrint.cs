/*
 * Builds printable output with DevExpress XtraReports for vouchers and configured reports: it
 * resolves print format IDs from the database, loads a layout file from the report repository,
 * binds it to a DataSet and exports it. PrintDocReport gets its data from
 * FWReportFunction.GenerateDataSetForDataReport, saves the generated document to a temp file,
 * reads that file back as bytes and returns it as JSON. SaveDocReportForReportIDToFile instead
 * collects parallel lists of SQL queries and table names from the report or document
 * configuration. It runs each query with the voucher ID as the argument, gathers the results into
 * one DataSet and exports a PDF. Both paths go through PerformExportPrint, which registers custom
 * functions and fills the report parameters before the document is created. Fields bound in a
 * layout can be collected to build a narrower select list for a table.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;


namespace SyreZa
{
    /// <summary>
    /// Stateless helpers: each method gets its data through its arguments and the database and
    /// keeps nothing between calls.
    /// </summary>
    internal static class LANRERIAWebDocumentPrint
    {
        #region Methods.1

        #region Methods.1.1


        /// <summary>
        /// This method will return the print format id based on the voucher data and Extin Data
        /// Document Type Select print format in document
        /// </summary>
        /// <param name="apiData">User info</param>
        /// <param name="entryType">Voucher type</param>
        /// <param name="VoucherID">Primary key of voucher</param>
        /// <param name="strErrorInfo">[OUTPUT] Error message</param>
        internal static Guid GetPrintFormatIDFromVoucherData(APIExtendedData apiData, LANRERIAMenuMaster entryType, Guid VoucherID, out string strErrorInfo)
        {
            // The out message starts empty, and a Guid.Empty result means no per-voucher format
            // was found.
            strErrorInfo = String.Empty;
            Guid PrintFormatID = Guid.Empty;

            // The document setup decides whether a print format is stored per voucher at all. When
            // SelectPrintFormatInDocument is not Yes, the method returns Guid.Empty without
            // querying.
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, entryType, out strErrorInfo);
            if (documentSetup.SelectPrintFormatInDocument == LANRERIAYesNo.Yes)
            {
                DataSet ds = null;

                // Cheque payments keep their format in the cash and bank voucher master as
                // ChequePrintFormatID, aliased to PrintFormatID so both queries can be read the
                // same way below. Every other voucher type reads it from the document extension
                // table.
                if (entryType == LANRERIAMenuMaster.ChequePayment)
                {
                    ds = FWDataFunctions.GetMiscData("Select ChequePrintFormatID as PrintFormatID From EtCBVoucherMaster Where ID = '" + VoucherID + "'", apiData.db_name, out strErrorInfo);
                }
                else
                {
                    ds = FWDataFunctions.GetMiscData("Select PrintFormatID From EtDocumentExtin Where ID = '" + VoucherID + "'", apiData.db_name, out strErrorInfo);
                }

                // A query error returns Guid.Empty, and the caller sees the message through
                // strErrorInfo.
                if (!String.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return PrintFormatID;
                }

                if (!(LANRERIAValidateData.IsNotValidDataSet(ds)))
                {
                    // Only the first row is used; a null or non-GUID cell converts through
                    // LANRERIAConvert.ToGuid.
                    PrintFormatID = LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["PrintFormatID"]);
                }
            }

            return PrintFormatID;
        }

        /// <summary>
        /// This method will return the print format id configured for authorization for the voucher type
        /// </summary>
        internal static Guid GetAuthorizationPrintFormatID(LANRERIAMenuMaster entryType, out string strErrorInfo)
        {
            // Returns the ID of the report format flagged IsDefaultForAuthorization for this
            // voucher type, or Guid.Empty when none is flagged or the query fails.
            strErrorInfo = String.Empty;
            Guid PrintFormatID = Guid.Empty;
            DataSet ds = null;

            // The voucher type is matched against ObjectID through entryType.GetHashCode(). A NULL
            // flag counts as 0 through IsNull. The query runs against the company database, not
            // apiData.db_name.
            ds = FWDataFunctions.GetMiscData("Select ID from RptDocReportMaster Where ObjectID = " + entryType.GetHashCode() + " And IsNull(IsDefaultForAuthorization, 0) = 1", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo);
            
            if (!String.IsNullOrWhiteSpace(strErrorInfo))
            {
                return PrintFormatID;
            }

            if (!(LANRERIAValidateData.IsNotValidDataSet(ds)))
            {
                // When several formats are flagged, only the first returned row is taken.
                PrintFormatID = LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["ID"]);
            }

            return PrintFormatID;
        }



        /// <summary>
        /// Produces a print package for a data report. It builds the report data set and loads the
        /// layout named in the report configuration. The generated document is saved to a temp
        /// file, its bytes and the data set as a string go into a LANRERIAWebPrintInfo, and that
        /// object is returned as JSON in JsonDataTable.
        /// </summary>
        static internal LANRERIAServiceRetObject PrintDocReport(APIExtendedData apiData, LANRERIAMenuMaster ReportType, string ReportID, string FormatID, LANRERIAWebReportFilter ReportFilter)
        {
            int FixLine = 0;
            string m_FilePath, m_FileName, m_TableName;
            // These out values from the data set generator are not used after the call.
            m_FilePath = m_FileName = m_TableName = "";

            //Verification of datas in ReportFilters object
            ReportFilter.SetDefault();

            // An empty division filter is widened to the combined-division ID, so the data set
            // covers all divisions instead of none.
            if (String.IsNullOrWhiteSpace(LANRERIAConvert.ToString(ReportFilter.DivisionIDs.id)))
            {
                ReportFilter.DivisionIDs.id = LANRERIAGuidConstants.DefCombinedDivisionID.ToString();
            }

            string strErrorInfo = "";
            // FixLine is passed by reference but is not read afterwards here.
            DataSet ds = FWReportFunction.GenerateDataSetForDataReport(apiData, ReportType, LANRERIAConvert.ToGuid(ReportID), ReportFilter, ref FixLine, out m_FilePath, out m_FileName, out m_TableName, out strErrorInfo, "");

            // toReturn only carries the JSON payload on success; every failure path returns a
            // fresh object instead.
            LANRERIAServiceRetObject toReturn = new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, "");
            LANRERIAWebPrintInfo printInfo = new LANRERIAWebPrintInfo();

            // A null data set is returned as an error, and the error text goes in the
            // message.
            if (ds == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, strErrorInfo);
            }

            // An empty but non-null data set still gets printed; only ReportDataString is left
            // unset.
            if (!(LANRERIAValidateData.IsNotValidDataSet(ds)))
            {
                printInfo.ReportDataString = LANRERIAConvert.DataSetToString(ds, true);
            }

            string strErrorMessage = "";
            // The report configuration supplies the layout file name, and any lookup message ends
            // the call as an error.
            LANRERIAWebReportConfigInfo objReport = LANRERIAWebServiceStaticData.GetReportConfiguration(apiData, ReportType, LANRERIAConvert.ToGuid(ReportID), out strErrorMessage);
            if (!string.IsNullOrWhiteSpace(strErrorMessage))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, strErrorMessage);
            }

            if (objReport == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, "GetReportConfiguration is NULL");
            }


            // Hands the caller's context to the report custom functions before the layout is
            // loaded and the document is generated.
            LANRERIAWebReportCustomFunction.SetData(apiData);

            // The layout file is named after the report type plus the configured file name. For
            // example, ReportType Sales and file name A.repx give the repository path followed by
            // \Sales_A.repx.
            string strPath1 = LANRERIAResourceUtility.GetPath(LANRERIAPath.DataReportRepositoryPath) + "\\" + ReportType.ToString() + "_" + objReport.Basic.FileName;

            DevExpress.XtraReports.UI.XtraReport xtraReport = new DevExpress.XtraReports.UI.XtraReport();
            xtraReport.LoadLayout(strPath1);
            if (xtraReport == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Unabble to load " + strPath1);
            }

            xtraReport.DataSource = ds;

            // A new GUID in the temp file name keeps concurrent prints from writing to the same
            // file.
            string reportPrintPdfPath = LANRERIAResourceUtility.GetPath(LANRERIAPath.TempFile) + "\\ReportPrint" + Guid.NewGuid() + ".repx";

            // LANRERIAErp makes PerformExportPrint save the generated document through the
            // printing system instead of exporting to PDF or Excel.
            if (!PerformExportPrint(apiData, xtraReport, LANRERIAFileTypes.LANRERIAErp, reportPrintPdfPath, 1, out strErrorMessage))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, strErrorMessage);
            }

            bool IsFileTooBig = false;
            // Reads the saved document back, capped at GetMaxArrayLength bytes; the capped-size
            // flag is not acted on here.
            printInfo.RepxData = LANRERIAConvert.FileToByteArray(reportPrintPdfPath, LANRERIAWebGenericFunction.GetMaxArrayLength(), out IsFileTooBig);

            // The temp file is removed once its bytes are in memory, so each call cleans up its
            // own output.
            if (System.IO.File.Exists(reportPrintPdfPath))
            {
                System.IO.File.Delete(reportPrintPdfPath);
            }

            toReturn.JsonDataTable = LANRERIAConvert.ClassToJson(printInfo);

            return LANRERIAWebGenericFunction.ReturnOK(toReturn);

        }


        #endregion

        #endregion


        #region SAVE REPORT

        /// <summary>
        /// Builds a report for one voucher or report ID, fills it by running each configured query
        /// with voucherID as its argument, and exports it to a temp PDF. It returns null on a null
        /// voucher, an empty format ID, a missing layout or a failing query. Otherwise it returns
        /// the report, its data and the PDF path.
        /// </summary>
        static internal PrintResult SaveDocReportForReportIDToFile(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid printFormatID, LANRERIAFileTypes fileType, object voucherID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            if (voucherID == null || printFormatID == Guid.Empty)
            {
                return null;
            }

            // Menu entries in the Reports category use report configuration; every other type uses
            // the document print format tables.
            bool m_IsReport = LANRERIAConvert.GetMainMenuType(VType) == FCAUICategory.Reports;

            PrintResult printResult = new PrintResult();

            // Hands the caller's context to the report custom functions before any query runs or
            // the PDF is produced.
            LANRERIAWebReportCustomFunction.SetData(apiData);

            int FixLine = 0;
            List<string> lstQuery = new List<string>();
            List<string> lstTable = new List<string>();

            if (m_IsReport)
            {
                // Reports are always gathered in design mode here, so the designer query of each
                // detail is used.
                printResult.report = GetDataReportInformationForID(apiData, VType, printFormatID, true, out lstQuery, out lstTable, out strErrorInfo);
            }
            else
            {
                // An empty voucher GUID switches the document path into design mode, which limits
                // queries to Where 1=2 and leaves out the IN filter and ordering.
                printResult.report = GetDocReportInformationForID(apiData, printFormatID, LANRERIAConvert.ToGuid(voucherID) == Guid.Empty, out lstQuery, out lstTable, out FixLine, out strErrorInfo);
            }

            if (printResult.report == null)
            {
                LANRERIAMessageLogger.LogMessage("LANRERIASoftReportUtility.SaveReportForReportIDToFile", string.Format("Unable to get report file for report ID {0}", printFormatID.ToString()), EventLogEntryType.Error);
                return null;
            }

            // The counter is advanced before any skip, so query i is always paired with table name
            // i, even when a query is blank.
            int i = -1;

            DataSet ds = new DataSet();


            foreach (string strQuery in lstQuery)
            {
                i++;
                DataSet mds = null;

                if (string.IsNullOrWhiteSpace(strQuery))
                {
                    continue;
                }

                // A missing voucher ID is replaced by the empty GUID text, so the query argument
                // always has a value.
                if (voucherID == null || string.IsNullOrWhiteSpace(voucherID.ToString()))
                {
                    Guid tempGuid = Guid.Empty;
                    voucherID = tempGuid.ToString();
                }

                // The voucher ID is passed as the single argument of the query, for example for
                // the comma-separated list parameter in the IN filter.
                mds = LANRERIAWebDataUtility.GetData(strQuery, apiData.db_name, new string[]{voucherID.ToString()}, true, out strErrorInfo); 
                // A failing query stops the build, and its error text is returned to the
                // caller.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (mds == null)
                {
                    LANRERIAMessageLogger.LogMessage("LANRERIASoftReportUtility.SaveReportForReportIDToFile", string.Format("Unable to Get data for report {0} query {1}", printResult.RepxFilePath, strQuery), EventLogEntryType.Error);
                    continue;
                }

                // The table is detached from its own DataSet first because a DataTable can belong
                // to only one DataSet at a time.
                DataTable dt = mds.Tables[0];
                mds.Tables.Remove(dt);

                dt.TableName = lstTable[i];
                // If two queries share a table name, the later result replaces the earlier one.
                if (ds.Tables.Contains(dt.TableName))
                {
                    ds.Tables.Remove(dt.TableName);
                }
                ds.Tables.Add(dt);

            }

            // Gives the combined data set a fixed name before it is bound to the layout.
            ds.DataSetName = "LANRERIADataSet";

            // The PDF goes to a uniquely named temp file whose path is handed back in ExportPath.
            string exportFilePath = LANRERIAResourceUtility.GetPath(LANRERIAPath.TempFile) + @"\" + Guid.NewGuid() + ".pdf";

            printResult.report.DataSource = ds;
            printResult.dsData = ds;
            printResult.ExportPath = exportFilePath;

            // The export result is not checked. On failure, strErrorInfo holds the exception
            // message while the PrintResult is still returned.
            PerformExportPrint(apiData, printResult.report, LANRERIAFileTypes.PDF, exportFilePath, 1, out strErrorInfo);

            return printResult;
        }



        /// <summary>
        /// Loads a data report layout and builds one query and one table name per usable report
        /// detail. Designer details get their query checked by running it with a Where 1=2 limit.
        /// XtraReport-class details get the IN filter on WhereInColumn and the ordering appended.
        /// Details that fail a check are skipped without an error.
        /// </summary>
        private static DevExpress.XtraReports.UI.XtraReport GetDataReportInformationForID(APIExtendedData apiData, LANRERIAMenuMaster ReportType, Guid ReportID, bool DesignMode, out List<string> lstDataQuery, out List<string> lstTableNames, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            lstDataQuery = new List<string>();
            lstTableNames = new List<string>();

            if (ReportID == Guid.Empty)
            {
                strErrorInfo = "Report ID can not be Blank";
                LANRERIAMessageLogger.LogMessage("GetReportInformationForID", "Report ID can not be Blank", EventLogEntryType.Error);
                return null;
            }

            // A lookup message or a missing configuration returns null with no lists filled.
            LANRERIAWebReportConfigInfo objReport = LANRERIAWebServiceStaticData.GetReportConfiguration(apiData, ReportType, ReportID, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            if (objReport == null)
            {
                LANRERIAMessageLogger.LogMessage("GetReportInformationForID", string.Format("No report found for ID {0}", ReportID.ToString()), EventLogEntryType.Error);
                return null;
            }

            DataSet dsSchema = new DataSet();


            string m_FileName = ReportType.ToString() + "_" + objReport.Basic.FileName;

            string strFilePath = LANRERIAResourceUtility.GetPath(LANRERIAPath.DataReportRepositoryPath) + @"\" + m_FileName;

            XtraReport xtraReport = new XtraReport();

            // A missing layout file is not an error: an empty XtraReport is returned and still
            // gets the queries.
            if (System.IO.File.Exists(strFilePath))
            {
                xtraReport.LoadLayout(strFilePath);
            }

            string dbName = LANRERIAWebServerConfiguration.GetCompanyDBName(null);

            foreach (LANRERIAWebReportConfig_ReportDetailInfo reportDetail in objReport.ReportDetail)
            {
                //QueryExecutionType 0 - Designer, 2 - .net code
                if (reportDetail.QueryExecutionType == LANRERIAReportDesignMode.AlwaysFromdesigner)
                {
                    if (!(LANRERIAValidateData.IsValidGUID(reportDetail.DesignerQuery.id)))
                    {
                        continue;
                    }
                }

                // Table names drop every space, so a data query named Sales Detail binds as
                // SalesDetail.
                String strTableName = LANRERIAConvert.ToString(reportDetail.DataQuery.name).Replace(" ", "");

                // DesignMode chooses between the designer query ID and the data query ID; only the
                // first returned row is used.
                DataSet mds = FWDataFunctions.GetMiscData("Select ID, SelectClause, Query from RptDataQueryMaster  Where ID IN ('" + (DesignMode ? LANRERIAConvert.ToGuid(reportDetail.DesignerQuery.id) : LANRERIAConvert.ToGuid(reportDetail.DataQuery.id)) + "')", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo);
                if (LANRERIAValidateData.IsNotValidDataSet(mds))
                {
                    continue;
                }

                DataRow queryRow = mds.Tables[0].Rows[0];

                // The stored select clause and query body are joined with a space before special
                // symbols are applied and report parameters are removed.
                string formattedQuery = LANRERIAConvert.ApplySpecialSymbol(LANRERIAConvert.ToString(queryRow["SelectClause"]) + " " + LANRERIAConvert.ToString(queryRow["Query"]));

                string newQuery = FWReportFunction.RemoveLANRERIAParams(formattedQuery, dbName);

                if (reportDetail.QueryExecutionType == LANRERIAReportDesignMode.AlwaysFromdesigner)
                {
                    string strLimit = string.Empty;

                    // The WHERE test is a plain substring check on the upper-cased text. When no
                    // WHERE appears, Where 1=2 is added so the check run returns columns and no
                    // rows.
                    if (!newQuery.ToUpper().Contains("Where".ToUpper()))
                    {
                        strLimit = " Where 1=2 ";
                    }

                    DataSet ds = LANRERIAWebDataUtility.GetData(newQuery + strLimit, apiData.db_name, null, true, out strErrorInfo, true);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        // A query that errors or returns no table skips the whole detail, so
                        // neither a query nor a table name is added for it.
                        continue;
                    }

                    if (ds == null || ds.Tables.Count <= 0)
                    {
                        continue;
                    }

                    ds.Tables[0].TableName = strTableName;
                    dsSchema = LANRERIAConvert.ReadSchemaIntoDataSet(ds.GetXmlSchema(), dsSchema);

                    // The stored query is the one without the Where 1=2 limit, so the real data is
                    // fetched later.
                    lstDataQuery.Add(newQuery);
                }
                else if (reportDetail.QueryExecutionType == LANRERIAReportDesignMode.AlwaysFromXtraReportClass)
                {
                    string reportQuery = string.Empty;
                    bool selectReplaced = false;
                    if (LANRERIAConvert.ToGuid(reportDetail.DataQuery.id) != Guid.Empty)
                    {
                        // A data query with no * and no WHERE is used exactly as stored, without a
                        // check run.
                        if (!formattedQuery.Contains("*") && !formattedQuery.ToUpper().Contains("Where".ToUpper()))
                        {
                            reportQuery = formattedQuery;
                            selectReplaced = true;
                        }
                    }

                    if (!selectReplaced)
                    {
                        // Otherwise the placeholder LANRERIA_REPORT_PARAM1 becomes And 1=2 and a
                        // WHERE is forced, so the check run returns no rows. On success the
                        // parameter-free query becomes the report query.
                        string tempQuery = formattedQuery.Replace("LANRERIA_REPORT_PARAM1", " And 1=2");
                        tempQuery = FWReportFunction.RemoveLANRERIAParams(tempQuery, dbName);

                        if (!tempQuery.ToUpper().Contains("Where".ToUpper()))
                        {
                            tempQuery += " Where 1=2 ";
                        }

                        DataSet ds = LANRERIAWebDataUtility.GetData(tempQuery, apiData.db_name, null, true, out strErrorInfo, true);
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        {
                            continue;
                        }

                        if (ds == null || ds.Tables.Count <= 0)
                        {
                            continue;
                        }

                        ds.Tables[0].TableName = strTableName;
                        reportQuery = newQuery;
                    }

                    if (!string.IsNullOrWhiteSpace(reportDetail.WhereInColumn))
                    {
                        // The IN filter takes the comma-separated list parameter through a
                        // table-valued function. For example, Select A From T Where X=1 with
                        // WhereInColumn T.ID becomes ... Where X=1 And T.ID IN (Select * From
                        // LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0)).
                        reportQuery = reportQuery + (reportQuery.ToUpper().Contains("Where".ToUpper()) ? " And " : " Where ") + reportDetail.WhereInColumn + " IN (Select * From LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0))";
                    }

                    if (!string.IsNullOrWhiteSpace(reportDetail.OrderByClause))
                    {
                        // Ordering is appended last, after any filter, so the ORDER BY stays at
                        // the end of the statement.
                        reportQuery = reportQuery + " Order By " + reportDetail.OrderByClause;
                    }

                    lstDataQuery.Add(reportQuery);
                }

                // The table name is added for every detail that got this far, which keeps it in
                // step with the query added in either branch.
                lstTableNames.Add(strTableName);

            }

            return xtraReport;
        }

        /// <summary>
        /// Loads a document print format layout and builds one query per usable query detail, named
        /// after the detail's TableName. The designer and data queries are read in one round trip
        /// and told apart by ID. The IN filter and ORDER BY are put in either inline or by
        /// appending. In design mode XtraReport-class details are limited to Where 1=2 with no
        /// filter. Outside design mode they may be reduced to the fields the layout binds.
        /// </summary>
        private static DevExpress.XtraReports.UI.XtraReport GetDocReportInformationForID(APIExtendedData apiData, Guid printFormatID, bool DesignMode, out List<string> lstDataQuery, out List<string> lstTableNames, out int FixLineInDetail, out string strErrorInfo)
        {

            strErrorInfo = string.Empty;
            lstDataQuery = new List<string>();
            lstTableNames = new List<string>();
            FixLineInDetail = 0;
           

            if (printFormatID == Guid.Empty)
            {
                strErrorInfo = "Print Format ID can not be Blank";
                LANRERIAMessageLogger.LogMessage("GetReportInformationForID", "Print Format ID can not be Blank", EventLogEntryType.Error);
                return null;
            }

            // The print format master supplies the layout file name and the list of query details.
            LANRERIAWebConfigurDocumentPrintFormatInfo objDocPrintFormat = LANRERIAWebServiceStaticData.GetDocReportMaster(apiData, printFormatID.ToString(), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            if (objDocPrintFormat == null)
            {
                LANRERIAMessageLogger.LogMessage("GetReportInformationForID", string.Format("No report found for ID {0}", printFormatID.ToString()), EventLogEntryType.Error);
                return null;
            }

            DataSet dsSchema = new DataSet();

            string m_FileName = objDocPrintFormat.FileName;
            // A format without a file name cannot be loaded, so null is returned and logged.
            if (string.IsNullOrWhiteSpace(m_FileName))
            {
                LANRERIAMessageLogger.LogMessage("GetReportInformationForID", string.Format("File name not found for report ID {0}", printFormatID.ToString()), EventLogEntryType.Error);
                return null;
            }

            string strFilePath = LANRERIAResourceUtility.GetPath(LANRERIAPath.DataReportRepositoryPath) + @"\" + m_FileName;

            XtraReport xtraReport = new XtraReport();

            // A missing layout file leaves an empty report with no bands, so no bound fields can
            // be found later.
            if (System.IO.File.Exists(strFilePath))
            {
                xtraReport.LoadLayout(strFilePath);
            }

            string dbName = LANRERIAWebServerConfiguration.GetCompanyDBName(null);

            foreach (LANRERIAWebConfigurDocumentPrintFormatQueryDetail queryDetail in objDocPrintFormat.QueryDetail)
            {
                //QueryExecutionType 0 - Designer, 2 - .net code
                if (queryDetail.QueryExecutionType == LANRERIAReportDesignMode.AlwaysFromdesigner)
                {
                    if (!(LANRERIAValidateData.IsValidGUID(queryDetail.DesignerQuery.id)))
                    {
                        continue;
                    }
                }

                // Details without a table name are skipped, because their result could not be
                // bound by name.
                if (string.IsNullOrWhiteSpace(queryDetail.TableName))
                {
                    continue;
                }

                // Both query IDs are fetched in one statement, and the loop below assigns each row
                // by comparing its ID.
                DataSet mds = FWDataFunctions.GetMiscData("Select ID, Query from RptDocQueryMaster  Where ID IN ('" + LANRERIAConvert.ToGuid(queryDetail.DesignerQuery.id) + "', '" + LANRERIAConvert.ToGuid(queryDetail.DataQuery.id) + "')", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo);
                
                if (LANRERIAValidateData.IsNotValidDataSet(mds))
                {
                    continue;
                }

                string NewQuery = "", mainQuery = "";
                foreach (DataRow queryRow in mds.Tables[0].Rows)
                {
                    // When the designer and data query IDs are the same, one row fills both
                    // NewQuery and mainQuery.
                    if (LANRERIAConvert.ToGuid(queryRow["ID"]) == LANRERIAConvert.ToGuid(queryDetail.DesignerQuery.id))
                    {
                        NewQuery = LANRERIAConvert.ApplySpecialSymbol(LANRERIAConvert.ToString(queryRow["Query"]));
                    }

                    if (LANRERIAConvert.ToGuid(queryRow["ID"]) == LANRERIAConvert.ToGuid(queryDetail.DataQuery.id))
                    {
                        mainQuery = LANRERIAConvert.ApplySpecialSymbol(LANRERIAConvert.ToString(queryRow["Query"]));
                    }
                }

                if (queryDetail.QueryExecutionType == LANRERIAReportDesignMode.AlwaysFromdesigner)
                {
                    string formattedQuery = NewQuery;

                    formattedQuery = FWReportFunction.RemoveLANRERIAParams(formattedQuery, dbName);

                    string strLimit = string.Empty;

                    // As in the data report path, Where 1=2 is added only when no WHERE text
                    // appears, so the check run returns the schema without rows.
                    if (!formattedQuery.ToUpper().Contains("Where".ToUpper()))
                    {
                        strLimit = " Where 1=2 ";
                    }

                    DataSet ds = LANRERIAWebDataUtility.GetData(formattedQuery + strLimit, apiData.db_name, null, true, out strErrorInfo, true);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        // A failing or empty check run skips the detail entirely, so it adds no
                        // query and no table name.
                        continue;
                    }

                    if (ds == null || ds.Tables.Count <= 0)
                    {
                        continue;
                    }

                    ds.Tables[0].TableName = queryDetail.TableName;
                    dsSchema = LANRERIAConvert.ReadSchemaIntoDataSet(ds.GetXmlSchema(), dsSchema);

                    string strWhere = string.Empty;
                    // If the placeholder is present, the IN filter goes inline in place of it.
                    // Otherwise the filter is appended, with And when s already has a Where, and
                    // only when WhereInColumn is set.
                    string s = LANRERIAConvert.ToString(mds.Tables[0].Rows[0]["Query"]);
                    if (s.Contains("LANRERIA_REPORT_PARAM1"))
                    {
                        s = s.Replace("LANRERIA_REPORT_PARAM1", " And " + queryDetail.WhereInColumn + " IN (Select * From LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0))");
                    }
                    else if (!string.IsNullOrWhiteSpace(queryDetail.WhereInColumn))
                    {
                        strWhere = strWhere + (s.ToUpper().Contains("Where".ToUpper()) ? " And " : " Where ") + queryDetail.WhereInColumn + " IN (Select * From LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0))";
                    }

                    // The ORDER BY is kept in strWhere so it follows whichever query text it is
                    // joined to below.
                    if (!string.IsNullOrWhiteSpace(queryDetail.OrderByClause))
                    {
                        strWhere = strWhere + " Order By " + queryDetail.OrderByClause;
                    }

                    // With a data query set, the stored data query is used when found: its
                    // placeholder is replaced by the IN filter, its parameters are removed, and
                    // strWhere is appended. If it is not found, the raw s is used.
                    if (LANRERIAConvert.ToGuid(queryDetail.DataQuery.id) != Guid.Empty)
                    {
                        if (string.IsNullOrWhiteSpace(mainQuery))
                        {
                            lstDataQuery.Add(s + strWhere);
                        }
                        else
                        {
                            string formattedMainQuery = mainQuery;
                            if (formattedMainQuery.Contains("LANRERIA_REPORT_PARAM1"))
                            {
                                formattedMainQuery = formattedMainQuery.Replace("LANRERIA_REPORT_PARAM1", " And " + queryDetail.WhereInColumn + " IN (Select * From LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0))");
                            }

                            formattedMainQuery = FWReportFunction.RemoveLANRERIAParams(formattedMainQuery, dbName);


                            lstDataQuery.Add(formattedMainQuery + strWhere);
                        }
                    }
                    else
                    {
                        lstDataQuery.Add(s + strWhere);
                    }
                }
                else if (queryDetail.QueryExecutionType == LANRERIAReportDesignMode.AlwaysFromXtraReportClass)
                {
                    string reportQuery = string.Empty;
                    bool selectReplaced = false;
                    if (LANRERIAConvert.ToGuid(queryDetail.DataQuery.id) != Guid.Empty)
                    {
                        // A data query with no * and no WHERE is used exactly as stored.
                        if (!mainQuery.Contains("*") && !mainQuery.ToUpper().Contains("Where".ToUpper()))
                        {
                            reportQuery = mainQuery;
                            selectReplaced = true;
                        }
                    }

                    if (!selectReplaced)
                    {
                        string tempQuery = NewQuery;

                        // In design mode the designer query only needs to return columns, so a
                        // missing WHERE becomes Where 1=2.
                        if (DesignMode)
                        {
                            if (!tempQuery.ToUpper().Contains("Where".ToUpper()))
                            {
                                tempQuery += " Where 1=2 ";
                            }

                            reportQuery = tempQuery;
                        }
                        else
                        {
                            reportQuery = tempQuery;
                            // get fields is used..
                            List<FieldDetails> lstUsedFields = GetBindedFieldsFromReport(xtraReport);
                            if (lstUsedFields != null && lstUsedFields.Count > 0)
                            {
                                // If none of the bound fields belong to this table,
                                // GenerateQueryForTable returns an empty string, which becomes the
                                // base of the report query.
                                reportQuery = GenerateQueryForTable(queryDetail.TableName, lstUsedFields);
                            }

                        }
                    }


                    // Filtering and ordering apply only outside design mode, so a design-mode
                    // query returns the full, unfiltered shape.
                    if (!DesignMode)
                    {
                        if (!string.IsNullOrWhiteSpace(queryDetail.WhereInColumn))
                        {
                            reportQuery = reportQuery + (reportQuery.ToUpper().Contains("Where".ToUpper()) ? " And " : " Where ") + queryDetail.WhereInColumn + " IN (Select * From LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0))";
                        }

                        if (!string.IsNullOrWhiteSpace(queryDetail.OrderByClause))
                        {
                            reportQuery = reportQuery + " Order By " + queryDetail.OrderByClause;
                        }

                    }

                    lstDataQuery.Add(reportQuery);
                }

                lstTableNames.Add(queryDetail.TableName);
            }

            return xtraReport;
        }



        /// <summary>
        /// Builds a plain select over the fields bound to tableName, with table names compared
        /// case-insensitively. For example, Header with bound fields Header.Amount, Lines.Qty and
        /// header.Date gives select  Amount, Date from Header. An empty string means no field
        /// matched.
        /// </summary>
        private static string GenerateQueryForTable(string tableName, List<FieldDetails> lstUsedFields)
        {
            string query = string.Empty;
            if (string.IsNullOrWhiteSpace(tableName) || lstUsedFields == null)
            {
                return query;
            }

            string strFields = string.Empty;

            foreach (FieldDetails strField in lstUsedFields)
            {
                if (String.Compare(tableName, strField.FieldReportTableName, true) == 0)
                {
                    strFields = strFields + " " + strField.FieldName + ",";
                }
            }

            if (string.IsNullOrWhiteSpace(strFields))
            {
                return string.Empty;
            }

            // Drops the trailing comma that each appended field leaves behind.
            strFields = strFields.Remove(strFields.Length - 1);

            query = "select " + strFields + " from " + tableName;

            return query;
        }


        /// <summary>
        /// Generates the report document and, when a path is given, writes it as PDF, Excel, text
        /// or a saved printing-system document. It returns false only for a null report or an
        /// exception during generation or export. An error from loading parameters stays in
        /// strErrorInfo even when true is returned.
        /// </summary>
        internal static bool PerformExportPrint(APIExtendedData apiData, DevExpress.XtraReports.UI.XtraReport report, LANRERIAFileTypes m_FileType, string exportFilePath, int copyNumber, out string strErrorInfo)
        {
            strErrorInfo = "";

            if (report == null)
            {
                return false;
            }

            // Copy numbers below 1 are raised to 1 before they reach the report parameter.
            if (copyNumber <= 0)
            {
                copyNumber = 1;
            }

            FWReportFunction.RegisterCustomFunctions();

            // Parameter prompting is turned off so the document is created without asking for
            // values.
            report.RequestParameters = false;

            //If parameters are not loaded, add them manually
            LoadParametersInReport(apiData, report, out strErrorInfo);

            // The copy number is set after LoadParametersInReport, because that call resets this
            // parameter to its default of 1.
            DevExpress.XtraReports.Parameters.Parameter currentCopyNo = report.Parameters["LANRERIAParamPrintCurrentCopyNumber"];
            if (currentCopyNo != null)
            {
                currentCopyNo.Value = copyNumber;
            }

            try
            {
                // The document is created even when no path is given; in that case nothing is
                // written.
                report.CreateDocument();

                if (!string.IsNullOrWhiteSpace(exportFilePath))
                {
                    // Asterisks and single quotes are removed from the path before writing.
                    exportFilePath = exportFilePath.Replace("*", "").Replace("'", "");

                    switch (m_FileType)
                    {
                        case LANRERIAFileTypes.PDF:
                            report.ExportToPdf(exportFilePath);
                            break;
                        case LANRERIAFileTypes.Excel:
                            report.ExportToXls(exportFilePath);
                            break;
                        case LANRERIAFileTypes.Text:
                            TextExportOptions txtOptions = new TextExportOptions();
                            // Value mode writes the underlying field values instead of their
                            // display text.
                            txtOptions.TextExportMode = TextExportMode.Value;
                            report.ExportToText(exportFilePath, txtOptions);
                            break;
                        case LANRERIAFileTypes.LANRERIAErp:
                            // The generated document is saved as-is through the printing system;
                            // PrintDocReport reads this file back as bytes.
                            report.PrintingSystem.SaveDocument(exportFilePath);
                            break;
                    }
                }
            }

            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessage("LANRERIASoftReportUtility.PerformExportPrint", ex.Message, EventLogEntryType.Error);
                strErrorInfo = ex.Message;
                return false;
            }

            return true;

        }

        /// <summary>
        /// Collects each distinct table and field pair bound anywhere in the report's bands,
        /// including inside nested controls and calculated fields. It returns null only for a null
        /// report.
        /// </summary>
        private static List<FieldDetails> GetBindedFieldsFromReport(DevExpress.XtraReports.UI.XtraReport report)
        {
            if (report == null)
            {
                return null;
            }

            List<FieldDetails> lstUsedFields = new List<FieldDetails>();

            foreach (DevExpress.XtraReports.UI.Band band in report.Bands)
            {
                foreach (DevExpress.XtraReports.UI.XRControl control in band.Controls)
                {
                    GetUsedFieldsFromControl(report, control, lstUsedFields);
                }
            }

            return lstUsedFields;
        }

        /// <summary>
        /// Records the data members of each binding on a control and each field of a pivot grid. It
        /// then recurses into child controls so that controls nested in containers are also
        /// covered.
        /// </summary>
        private static void GetUsedFieldsFromControl(DevExpress.XtraReports.UI.XtraReport xtraReport, DevExpress.XtraReports.UI.XRControl xrControl, List<FieldDetails> lstUsedFields)
        {
            if (xrControl == null || lstUsedFields == null)
            {
                return;
            }

            foreach (DevExpress.XtraReports.UI.XRBinding xrControlBinding in xrControl.DataBindings)
            {
                PopulateBindingField(xtraReport, lstUsedFields, xrControlBinding.DataMember);
            }

            DevExpress.XtraReports.UI.XRPivotGrid xrPivot = xrControl as DevExpress.XtraReports.UI.XRPivotGrid;
            if (xrPivot != null)
            {
                foreach (DevExpress.XtraReports.UI.PivotGrid.XRPivotGridField field in xrPivot.Fields)
                {
                    // Pivot fields carry only a field name, so the pivot's own DataMember supplies
                    // the table part.
                    PopulateBindingField(xtraReport, lstUsedFields, xrPivot.DataMember + "." + field.FieldName);
                }
            }

            foreach (DevExpress.XtraReports.UI.XRControl control in xrControl.Controls)
            {
                GetUsedFieldsFromControl(xtraReport, control, lstUsedFields);
            }
        }

        /// <summary>
        /// Adds one Table.Field binding to the list unless it is already there. A calculated field
        /// is replaced by the column references in its expression, so the fields it reads are added
        /// instead.
        /// </summary>
        private static void PopulateBindingField(DevExpress.XtraReports.UI.XtraReport report, List<FieldDetails> lstUsedFields, string strFieldFullName)
        {
            if (report == null || lstUsedFields == null || string.IsNullOrWhiteSpace(strFieldFullName))
            {
                return;
            }

            // Only the first two dot-separated parts are used, so Table.Field.Extra still records
            // Table and Field.
            string[] arrFields = strFieldFullName.Split('.');
            if (arrFields == null || arrFields.Length < 1)
            {
                return;
            }

            string strTableName, strFieldName;

            strTableName = string.Empty;
            strFieldName = string.Empty;

            if (arrFields.Length < 2)
            {
                //Table name might be subreport bind.
                return;
            }

            strTableName = arrFields[0];
            strFieldName = arrFields[1];

            // The duplicate check is case-sensitive on both parts.
            IEnumerable<FieldDetails> vFields = lstUsedFields.Where(tempFieldDetails => (tempFieldDetails.FieldName == strFieldName && tempFieldDetails.FieldReportTableName == strTableName));

            if (vFields != null && vFields.Count() > 0)
            {
                return;
            }

            // The field name alone is matched against the report's calculated fields, whatever the
            // table part is.
            DevExpress.XtraReports.UI.CalculatedField cField = GetCalculatedField(report, strFieldName);
            if (cField == null)
            {
                FieldDetails fDetails = new FieldDetails();
                fDetails.FieldReportTableName = strTableName;
                fDetails.FieldName = strFieldName;
                lstUsedFields.Add(fDetails);
            }
            else
            {
                //field is calculated, step into it
                string strPattern = @"\[(.*?)\]";
                // Each bracketed token in the expression is taken. For example, with DataMember
                // Lines, [Qty] * [Rate] + [Parameters.Tax] adds Lines.Qty and Lines.Rate and skips
                // the parameter.
                MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(cField.Expression, strPattern);

                for (int i = 0; i < matches.Count; i++)
                {
                    string strMatch = string.Copy(matches[i].Value);
                    strMatch = strMatch.Replace("[", "");
                    strMatch = strMatch.Replace("]", "");

                    string[] tempArr = strMatch.Split('.');
                    if (tempArr == null || tempArr.Length < 1)
                    {
                        continue;
                    }

                    if (tempArr.Length > 1 && String.Compare(tempArr[0], "Parameters", true) == 0)
                    {
                        //Indicates a parameter expression.
                        continue;
                    }
                    else if (tempArr.Length == 1)
                    {
                        //indicates column name
                        PopulateBindingField(report, lstUsedFields, cField.DataMember + "." + tempArr[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first calculated field whose Name equals the given name under a
        /// current-culture comparison, or null if none does.
        /// </summary>
        private static DevExpress.XtraReports.UI.CalculatedField GetCalculatedField(DevExpress.XtraReports.UI.XtraReport report, string calulatedFieldName)
        {
            DevExpress.XtraReports.UI.CalculatedField toRet = null;
            if (report == null || string.IsNullOrWhiteSpace(calulatedFieldName) || report.CalculatedFields == null)
            {
                return toRet;
            }

            DevExpress.XtraReports.UI.CalculatedFieldCollection calcFields = report.CalculatedFields;

            foreach (DevExpress.XtraReports.UI.CalculatedField tempF in calcFields)
            {
                if (string.Compare(calulatedFieldName, tempF.Name, StringComparison.CurrentCulture) == 0)
                {
                    toRet = tempF;
                    break;
                }
            }

            return toRet;
        }

        /// <summary>
        /// Fills report parameters with company details and period dates, creating any parameter
        /// the layout lacks. The three extra parameters are added first. If the company book info
        /// lookup reports an error, the method returns before any company parameter is set. If the
        /// company master does not deserialize, none are set either.
        /// </summary>
        internal static void LoadParametersInReport(APIExtendedData apiData, DevExpress.XtraReports.UI.XtraReport xtraReport, out string strErrorInfo)
        {
            strErrorInfo = "";

            if (xtraReport == null)
            {
                return;
            }

            LoadExtraParametersInReport(xtraReport);

            Dictionary<string, object> companyInfoData = new Dictionary<string, object>();

            LANRERIAServiceRetObject serviceReturnObject = FWConfigurationFunction.Display_CompanyInfo(apiData, apiData.company_id);
            // The company master comes back as JSON in JsonDataTable and is turned back into its
            // class here.
            FCANCompanyMasterInfo cInfo = LANRERIAConvert.JsonToClass(typeof(FCANCompanyMasterInfo), serviceReturnObject.JsonDataTable) as FCANCompanyMasterInfo;
            FCANCompanyInfo companyBookInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            if (cInfo != null)
            {
                companyInfoData.Add("PrintName", cInfo.Basic.PrintName);
                companyInfoData.Add("Address1", cInfo.Basic.Address1);
                companyInfoData.Add("Address2", cInfo.Basic.Address2);
                companyInfoData.Add("Address3", cInfo.Basic.Address3);
                companyInfoData.Add("City", cInfo.Basic.City);
                companyInfoData.Add("PIN", cInfo.Basic.PIN);
                companyInfoData.Add("State", cInfo.Basic.State);
                companyInfoData.Add("StateID", cInfo.Basic.StateID);
                companyInfoData.Add("Country", cInfo.Basic.Country);
                companyInfoData.Add("CountryID", cInfo.Basic.CountryID);
                companyInfoData.Add("Phone", cInfo.Basic.Phone);
                companyInfoData.Add("FAX", cInfo.Basic.FAX);
                companyInfoData.Add("Email", cInfo.Basic.Email);
                companyInfoData.Add("HomePage", cInfo.Basic.HomePage);

                companyInfoData.Add("BookPeriodFrom", companyBookInfo.BookPeriod.from_period);
                companyInfoData.Add("BookPeriodTo", companyBookInfo.BookPeriod.to_period);
                companyInfoData.Add("AccountPeriodFrom", companyBookInfo.AccountingPeriod.from_period);
                companyInfoData.Add("AccountPeriodTo", companyBookInfo.AccountingPeriod.to_period);
                companyInfoData.Add("PermissionPeriodFrom", companyBookInfo.PermissionPeriod.from_period);
                companyInfoData.Add("PermissionPeriodTo", companyBookInfo.PermissionPeriod.to_period);
                companyInfoData.Add("ReportPeriodFrom", companyBookInfo.ReportPeriod.from_period);
                companyInfoData.Add("ReportPeriodTo", companyBookInfo.ReportPeriod.to_period);

                // Several keys here contain spaces, and some are always set to an empty string
                // rather than read from the company data.
                companyInfoData.Add("PAN Number", cInfo.Statutory.PANNo);
                companyInfoData.Add("PANCircle", cInfo.Statutory.PANCircle);
                companyInfoData.Add("PANWard", cInfo.Statutory.PANWard);
                companyInfoData.Add("PANAssessOfficer", cInfo.Statutory.PANAssessOfficer);
                companyInfoData.Add("TAN", cInfo.Statutory.TAN);
                companyInfoData.Add("TDSPerson", cInfo.Statutory.TDSPerson);
                companyInfoData.Add("ExemptionNo", cInfo.Statutory.ExempNo);
                companyInfoData.Add("BusinessNature", cInfo.Statutory.BusiNature);
                companyInfoData.Add("EcoActCode", cInfo.Statutory.EcoActCode);
                companyInfoData.Add("Service Registration Number", "");
                companyInfoData.Add("SerNature", "");
                companyInfoData.Add("CSTNo", "");
                companyInfoData.Add("VATNo", "");
                companyInfoData.Add("ECCNo", "");
                companyInfoData.Add("RegNo", "");
                companyInfoData.Add("Range", "");
                companyInfoData.Add("ExciseDivision", "");
                companyInfoData.Add("Commission", "");
                companyInfoData.Add("Jurisdiction", "");
                companyInfoData.Add("ManfacturerCode", cInfo.Statutory.ManfacturerCode);
                companyInfoData.Add("LicenceNo", cInfo.Statutory.LicenceNo);
                companyInfoData.Add("SecBondNo", cInfo.Statutory.SecBondNo);
                companyInfoData.Add("WHLicNo", cInfo.Statutory.WHLicNo);
                companyInfoData.Add("GreenCard", cInfo.Statutory.GreenCard);
                companyInfoData.Add("EstCode", cInfo.Statutory.EstCode);
                companyInfoData.Add("ESINo", cInfo.Statutory.ESINo);
                companyInfoData.Add("PFNo", cInfo.Statutory.PFNo);

                foreach (string strKey in companyInfoData.Keys)
                {
                    bool bAdd = false;
                    // An existing parameter of the same name keeps its place in the collection,
                    // and only its value and type change.
                    DevExpress.XtraReports.Parameters.Parameter param = xtraReport.Parameters[strKey];
                    if (param == null)
                    {
                        param = new DevExpress.XtraReports.Parameters.Parameter();
                        bAdd = true;
                    }

                    param.Name = strKey;
                    // Null values become typed string parameters with an empty value; any other
                    // value sets the parameter type to its runtime type.
                    if (companyInfoData[strKey] == null)
                    {
                        param.Type = typeof(string);
                        param.Value = string.Empty;
                    }
                    else
                    {
                        param.Value = companyInfoData[strKey];
                        param.Type = companyInfoData[strKey].GetType();
                    }

                    if (bAdd)
                    {
                        xtraReport.Parameters.Add(param);
                    }
                }
            }

        }

        /// <summary>
        /// Makes sure the copy-number and report-period parameters exist. Because
        /// AddParameterInReport always writes the default, each call resets the copy number to 1
        /// and both periods to empty strings.
        /// </summary>
        public static void LoadExtraParametersInReport(DevExpress.XtraReports.UI.XtraReport xtraReport)
        {
            if (xtraReport == null)
            {
                return;
            }

            AddParameterInReport(xtraReport, "LANRERIAParamPrintCurrentCopyNumber", typeof(int), true, 1);

            AddParameterInReport(xtraReport, "LANRERIAReportPeriodStartFrom", typeof(string), true, "");
            AddParameterInReport(xtraReport, "LANRERIAReportPeriodStartTo", typeof(string), true, "");
        }

        /// <summary>
        /// Creates the parameter with the given type and visibility when the report lacks it. An
        /// existing parameter keeps its type and visibility, but in both cases the value is
        /// overwritten with defaultValue.
        /// </summary>
        private static void AddParameterInReport(DevExpress.XtraReports.UI.XtraReport xtraReport, string parameterName, Type typeOfParameter, bool visibleInEndUser, object defaultValue)
        {
            if (xtraReport == null || string.IsNullOrWhiteSpace(parameterName))
            {
                return;
            }

            DevExpress.XtraReports.Parameters.Parameter copyNoParam = xtraReport.Parameters[parameterName];
            if (copyNoParam == null)
            {
                copyNoParam = new DevExpress.XtraReports.Parameters.Parameter();

                copyNoParam.Name = parameterName;
                copyNoParam.Type = typeOfParameter;
                copyNoParam.Visible = visibleInEndUser;

                xtraReport.Parameters.Add(copyNoParam);
            }

            copyNoParam.Value = defaultValue;
        }

        /// <summary>
        /// Result of SaveDocReportForReportIDToFile: report is the layout bound to dsData, and
        /// ExportPath is the temp PDF it was exported to.
        /// </summary>
        internal class PrintResult
        {
            internal DevExpress.XtraReports.UI.XtraReport report;
            internal DataSet dsData;
            internal string ExportPath;
            internal string RepxFilePath;

        }

        #endregion

    }



}
