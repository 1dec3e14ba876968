/*
 * Exposes the report service endpoints: printing document formats to PDF or designer layouts,
 * saving report layouts and configurations, and managing stored queries, data views, pivot
 * sub-views, charts, value ranges and SMS schedules, plus building report datasets. Nearly every
 * method follows one path: reject bad arguments with InvalidInputData, fetch the extended data for
 * the call from APIExtendedData, then either delegate to FWReportFunction or read and write
 * through FWDataFunctions and LANRERIAWebDataUtility. The extended data supplies user_id,
 * division_id, db_name, user_type and api_key, which drive default-report resolution, the menu
 * check and the layout return format. Results go back in a LANRERIAServiceRetObject whose
 * JsonDataTable or DocumentFile holds the payload, and the try blocks turn any exception into an
 * Error result carrying its message. The class keeps no fields, so each call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using DevExpress.XtraReports.UI;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Implements IFWReportInterface, with one service operation per public method; in methods that
    /// have a try block, failure reaches the caller as a return code on the result object rather
    /// than as a thrown exception.
    /// </summary>
    public class FWReportService : IFWReportInterface
    {
        /// <summary>
        /// Prints a document report by handing the type, ID, format and filter to
        /// LANRERIAWebDocumentPrint.PrintDocReport and returning its result through
        /// ReturnWithQuery; FormatID is not checked here.
        /// </summary>
        public LANRERIAServiceRetObject PrintDocReport(LANRERIAMenuMaster ReportType, string ReportID, string FormatID, LANRERIAWebReportFilter ReportFilter)
        {
            string exception = "";
            // Custom report functions are registered before validation, so they are in place
            // whenever a report is loaded later in this call, and registration happens even on
            // paths that return early.
            FWReportFunction.RegisterCustomFunctions();

            // The checks run in order, so only the first failing argument is reported; a None type
            // with a null ReportID returns only the ReportType message.
            if (ReportType == LANRERIAMenuMaster.None) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ReportType"));
            if (ReportID == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ReportID"));
            if (ReportFilter == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ReportFilter"));

            // The result starts as Error so that, if GetExtendedData cannot supply data, this same
            // object is what gets returned.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // GetExtendedData is handed retObject; a null return ends the call with retObject as
            // it stands after that call.
            var extnData = APIExtendedData.GetExtendedData(retObject);
            if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDocumentPrint.PrintDocReport(extnData, ReportType, ReportID, FormatID, ReportFilter));
        }

        /// <summary>
        /// Evaluates one custom report function by type and parameter list, delegating directly
        /// without registering functions or fetching extended data first.
        /// </summary>
        public LANRERIAServiceRetObject GetReportCustomFunctionValue(ReportCustomFunctionType FunctionType, List<string> ParameterList)
        {
            return FWReportFunction.GetReportCustomFunctionValue(FunctionType, ParameterList);
        }

        /// <summary>
        /// Renders the documents listed in VIDs with the given format to a PDF file, then returns
        /// the PDF bytes, the report layout and the bound data together as JSON in a
        /// LANRERIAWebPrintInfo. The PDF on disk is read once and deleted, so the caller receives
        /// the only copy.
        /// </summary>
        public LANRERIAServiceRetObject PrintDocument(LANRERIAMenuMaster VType, string FormatID, string FormatName, string VIDs)
        {
            string exception = "";
            FWReportFunction.RegisterCustomFunctions();

            if (VType == LANRERIAMenuMaster.None) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: VType"));
            if (FormatID == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: FormatID"));
            // VIDs is passed through LANRERIAConvert.ToString before the blank check, so null,
            // empty and whitespace-only strings are all rejected.
            if (string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(VIDs))) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: VIDs"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            var extnData = APIExtendedData.GetExtendedData(retObject);
            if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            // Passing LANRERIAFileTypes.pdf asks for an exported file; its path comes back in
            // ExportPath, and any problem text comes back in exception.
            var OutputPrintResult = LANRERIAWebDocumentPrint.SaveDocReportForReportIDToFile(extnData, VType, FormatID.ToGuid(), LANRERIAFileTypes.pdf, VIDs, out exception);

            LANRERIAWebPrintInfo response = new LANRERIAWebPrintInfo();
            // Only FileToByteArray below sets this flag; it stays false when there is no export
            // path.
            bool IsFileSizeExceeded = false;
            if (OutputPrintResult != null)
            {
                if (!string.IsNullOrWhiteSpace(OutputPrintResult.ExportPath))
                {
                    // An export path that names no file is reported as Error with the exception
                    // text from the save call, before any layout or data is packed.
                    if (File.Exists(OutputPrintResult.ExportPath))
                    {
                        // The size limit from GetMaxArrayLength is passed in, and
                        // IsFileSizeExceeded reports a file over that limit; the file is deleted
                        // right after, whether or not the limit was hit.
                        response.PDFData = OutputPrintResult.ExportPath.FileToByteArray(LANRERIAWebGenericFunction.GetMaxArrayLength(), out IsFileSizeExceeded);
                        File.Delete(OutputPrintResult.ExportPath);
                    }
                    else
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
                    }
                }
                if (OutputPrintResult.report != null)
                {
                    // The loaded XtraReport layout is serialized into memory and sent as RepxData
                    // alongside the PDF.
                    System.IO.Stream stream = new System.IO.MemoryStream();
                    OutputPrintResult.report.SaveLayout(stream);

                    response.RepxData = stream.MemoryStreamToByteArray();
                }
                // dsData is used without a null check, so the save call must fill it whenever it
                // returns a result.
                response.ReportDataString = OutputPrintResult.dsData.DataSetToString(true);

                // The size check comes after all fields are filled, but on overflow only the
                // PdfFileSizeExceeded result is returned and the packed response is dropped.
                if (IsFileSizeExceeded)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.PdfFileSizeExceeded, "PDF File Size Exceeded"));
                }
            }
            else
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.PdfFileSizeExceeded, "PDF File not Exist"));
            }

            // On success the whole response, with PDF bytes, layout and data string, travels as
            // JSON in the JsonDataTable of retObject, which is then handed to ReturnOK.
            retObject.JsonDataTable = response.ClassToJson();
            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }

        /// <summary>
        /// Loads a document format for editing rather than printing. The same save call is made
        /// with LANRERIAFileTypes.designer and no VIDs, and only the layout and the data string are
        /// returned, with PDFData left null.
        /// </summary>
        public LANRERIAServiceRetObject GetPrintDocumentDesigner(LANRERIAMenuMaster VType, string FormatID, string CopyFromReportID)
        {
            string exception = "";
            FWReportFunction.RegisterCustomFunctions();

            if (VType == LANRERIAMenuMaster.None) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: VType"));
            if (FormatID == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: FormatID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            var extnData = APIExtendedData.GetExtendedData(retObject);
            if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            // CopyFromReportID takes priority when it converts to a non-empty Guid, so the layout
            // of another report is opened instead; otherwise the layout of FormatID is loaded. For
            // example, a CopyFromReportID that converts to Guid.Empty falls back to FormatID.
            var OutputPrintResult = LANRERIAWebDocumentPrint.SaveDocReportForReportIDToFile(extnData, VType, CopyFromReportID.ToGuid() != Guid.Empty ? CopyFromReportID.ToGuid() : FormatID.ToGuid(), LANRERIAFileTypes.designer, "", out exception);

            LANRERIAWebPrintInfo response = new LANRERIAWebPrintInfo();
            bool IsFileSizeExceeded = false;
            if (OutputPrintResult != null)
            {
                response.PDFData = null;
                response.ReportDataString = OutputPrintResult.dsData.DataSetToString(true);
                if (OutputPrintResult.report != null)
                {
                    System.IO.Stream stream = new System.IO.MemoryStream();
                    OutputPrintResult.report.SaveLayout(stream);

                    response.RepxData = stream.MemoryStreamToByteArray();
                }

                if (IsFileSizeExceeded) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.PdfFileSizeExceeded, "PDF File Size Exceeded"));
            }
            else
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.PdfFileSizeExceeded, "PDF File not Exist"));
            }

            retObject.JsonDataTable = response.ClassToJson();
            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }

        /// <summary>
        /// Writes a repx layout edited by the client over the layout file in the data report
        /// repository. The target file name depends on whether the object belongs to the report
        /// designer menu.
        /// </summary>
        public LANRERIAServiceRetObject SaveDocumentDesigner(LANRERIADocumentDesignInput info)
        {
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Input: info");

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            var extnData = APIExtendedData.GetExtendedData(retObject);
            if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            // Objects under the W_Report_Designer main menu take their file name from the report
            // configuration; every other object takes it from the document report master.
            bool isPrintDesigner = info.ObjectType.GetMainMenuType() == FCAUICategory.W_Report_Designer;

            string error = "";
            string fileName = "";
            if (isPrintDesigner)
            {
                var config = LANRERIAWebServiceStaticData.GetReportConfiguration(extnData, info.ObjectType, info.FormatID.ToGuid(), out error);
                if (!string.IsNullOrWhiteSpace(error)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error);

                // The configured file name is prefixed with the name of the report type and an
                // underscore; for example, a type named X with file Y gives X_Y.
                fileName = config.Basic.ReportType.ToString() + "_" + config.Basic.FileName;
            }
            else
            {
                // Here FormatID is passed to the master lookup as a string, while the other branch
                // converts it to a Guid first.
                var master = LANRERIAWebServiceStaticData.GetDocReportMaster(extnData, info.FormatID.ToString(), out error); ;
                if (!string.IsNullOrWhiteSpace(error)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error);

                fileName = master.FileName;
            }

            string filePath = LANRERIAResourceUtility.GetPath(LANRERIAPath.DataReportRepositoryPath) + @"\" + fileName;
            System.IO.Stream stream = new MemoryStream(info.RepxData);
            // FromStream rebuilds the report from the RepxData bytes, and SaveLayout then writes
            // that layout to filePath under the repository.
            XtraReport report = DevExpress.XtraReports.UI.XtraReport.FromStream(stream, true);
            report.SaveLayout(filePath);

            // No content is returned; success is signalled only through ReturnOK on retObject.
            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }

        /// <summary>
        /// Saves a report configuration by delegating to FWReportFunction.SaveReportConfiguration;
        /// SaveNewReport below reuses the same call to store copies.
        /// </summary>
        public LANRERIAServiceRetObject SaveReportConfiguration(LANRERIAWebReportConfigInfo info)
        {
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info"));

            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                return FWUtilityFunction.ReturnWithQuery(FWReportFunction.SaveReportConfiguration(extnData, info));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Returns the configuration of one report as JSON. DesignMode is passed straight to
        /// FWReportFunction.DisplayReportConfiguration, the same call SaveNewReport uses to load
        /// its source.
        /// </summary>
        public LANRERIAServiceRetObject DisplayReportConfiguration(LANRERIAMenuMaster ObjectID, string ReportID, bool DesignMode)
        {
            string exception = "";

            if (ReportID == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ReportID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                var detail = FWReportFunction.DisplayReportConfiguration(extnData, ObjectID, ReportID, DesignMode, out exception);
                if (detail == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error"));

                retObject.JsonDataTable = detail.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Stores a named document print query in the company database under info.ID. The query
        /// text goes through RemoveSpecialSymbols and then ApplySpecialSymbol, while the name goes
        /// only through RemoveSpecialSymbols.
        /// </summary>
        public LANRERIAServiceRetObject SaveDocumentPrintQuery(LANRERIAWebQueryInfo info)
        {
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveDocQueryDetail, new QueryParamML(ParamTypeML.AutoRecordType, info.ID), new QueryParamML(ParamTypeML.string_type, info.Query.RemoveSpecialSymbols().ApplySpecialSymbol()), new QueryParamML(ParamTypeML.string_type, info.Name.RemoveSpecialSymbols()))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Loads one document print query together with the names of the reports that use it. An ID
        /// with no matching row still returns OK, with an empty LANRERIAWebQueryInfo that carries
        /// no ID.
        /// </summary>
        public LANRERIAServiceRetObject DisplayDocumentPrintQuery(string QueryID)
        {
            string exception = "";

            if (QueryID == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: QueryID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                // Each single quote is doubled so the ID stays inside the quoted literals of both
                // SQL strings below; for example, ab'c becomes ab''c.
                string safeQueryID = QueryID.Replace("'", "''");

                LANRERIAWebQueryInfo info = new LANRERIAWebQueryInfo();
                DataSet ds = FWDataFunctions.GetMiscData("Select * from RptDocQueryMaster Where ID = '" + safeQueryID + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(), out exception);
                // IsNotValidDataSet is negated, so the row is read only when the dataset holds
                // data, and then only the first row is used.
                if (!ds.IsNotValidDataSet())
                {
                    DataRow dr = ds.Tables[0].Rows[0];

                    info.ID = QueryID;
                    info.Name = LANRERIAConvert.ToString(dr["QueryNameDescription"]);
                    info.Query = LANRERIAConvert.ToString(dr["Query"]);

                    // A report counts as using the query when any of its detail rows names it as
                    // either the designer query or the data query; DISTINCT leaves one entry per
                    // report name even when several detail rows match.
                    DataSet dsReps = FWDataFunctions.GetMiscData("Select Distinct RptDocReportMaster.ReportName " +
                        " from RptDocReportDetail Det  LEFT OUTER JOIN RptDocReportMaster ON RptDocReportMaster.ID = Det.ReportID " +
                        " Where Det.DesignerQueryID = '" + safeQueryID + "' OR Det.DataQueryID = '" + safeQueryID + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(), out exception);
                    if (!dsReps.IsNotValidDataSet())
                    {
                        foreach (DataRow drRep in dsReps.Tables[0].Rows)
                        {
                            info.lstUsedIn.Add(LANRERIAConvert.ToString(drRep["ReportName"]));
                        }
                    }
                }

                retObject.JsonDataTable = info.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Creates a report by copying the configuration of CopyFromID and saving the copy under a
        /// fresh Guid, which leaves the source report unchanged.
        /// </summary>
        public LANRERIAServiceRetObject SaveNewReport(LANRERIAMenuMaster ObjectID, string NewReportName, string CopyFromID)
        {
            string exception = "";

            // CopyFromID must parse as a Guid; NewReportName is not checked.
            if (!CopyFromID.IsValidGUID()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: CopyFromID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                // ObjectID is used both to look up the source and as the type of the new report.
                // DesignMode is false for this load.
                var detail = FWReportFunction.DisplayReportConfiguration(extnData, ObjectID, CopyFromID, false, out exception);
                if (detail == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: CopyFromID"));

                // Only identity and heading fields are reset: a new ID, the type, a name and
                // heading equal to NewReportName, an empty sub-heading and an active state. Every
                // other field of detail carries over from the source.
                detail.Basic.ReportID = Guid.NewGuid().ToString();
                detail.Basic.ReportType = ObjectID;
                detail.Basic.ReportName = NewReportName;
                detail.Basic.Heading = NewReportName;
                detail.Basic.SubHeading = "";
                detail.Basic.Inactive = false;

                return FWUtilityFunction.ReturnWithQuery(FWReportFunction.SaveReportConfiguration(extnData, detail));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Saves a data report query as a select clause, an order-by clause and a description under
        /// info.ID. Both clauses go through ApplySpecialSymbol, and the description is stored as
        /// given.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ReportQuery(LANRERIAWebReportQueryInfo info)
        {
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveRptDataQueryMaster, new QueryParamML(ParamTypeML.AutoRecordType, info.ID), new QueryParamML(ParamTypeML.string_type, info.SelectClause.ApplySpecialSymbol()), new QueryParamML(ParamTypeML.string_type, info.OrderByClause.ApplySpecialSymbol()), new QueryParamML(ParamTypeML.string_type, info.Description))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Returns a data report query as JSON through FWReportFunction.Display_ReportQuery; the
        /// returned detail is serialized without a null check.
        /// </summary>
        public LANRERIAServiceRetObject Display_ReportQuery(string QueryID)
        {
            string exception = "";
            if (QueryID == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: QueryID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                var detail = FWReportFunction.Display_ReportQuery(extnData, QueryID, out exception);
                retObject.JsonDataTable = detail.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Lists the data reports of an object and marks which one is the default for the caller.
        /// Overrides in ConDefaultReportOverride take precedence over the IsDefault value that the
        /// list query returns.
        /// </summary>
        public LANRERIAServiceRetObject GetReportListForObject(LANRERIAMenuMaster MenuMaster)
        {
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                string exception = string.Empty;

                string filter = "";
                // With None no object filter is added, so the list covers all objects; the filter
                // string is the only argument passed to the ReportDataReportMasterForObject query.
                if (MenuMaster != LANRERIAMenuMaster.None) filter += " And objectID = " + MenuMaster.GetHashCode();

                DataSet dsReports = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.ReportDataReportMasterForObject, LANRERIAWebServerConfiguration.GetCompanyDBName(), new string[] { filter }, true, out exception);
                if (!string.IsNullOrWhiteSpace(exception))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
                }

                // An empty list is not an error: the method returns Success with an empty message
                // and no data.
                if (dsReports.IsNotValidDataSet()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));

                // Fetches every override for this object that names either the caller's user or
                // the caller's division; the narrower choice among them is made in memory below.
                DataSet dsDefaultReports = FWDataFunctions.GetMiscData("Select UserID, DivisionID, ReportID From ConDefaultReportOverride Where ObjectID = " + MenuMaster.GetHashCode() +
                                                                      " And (UserID = '" + extnData.user_id + "' OR DivisionID = '" + extnData.division_id + "')", extnData.db_name, out exception);
                if (!string.IsNullOrWhiteSpace(exception))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
                }

                // Overrides are chosen in order of precedence: user with division, then user
                // alone, then division alone. ISNULL turns null columns into Guid.Empty, so a row
                // with no division counts as user-only. For example, for user U in division D with
                // rows (U,D,R1), (U,null,R2) and (null,D,R3), R1 is picked; without the first row,
                // R2; with only the last, R3.
                if (!dsDefaultReports.IsNotValidDataSet())
                {
                    var defaultId = Guid.Empty;

                    {
                        // Select can match several rows, and the first one it returns at a given
                        // level wins.
                        var filterRows = dsDefaultReports.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + extnData.user_id + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + extnData.division_id + "'");
                        if (filterRows != null && filterRows.Length > 0) defaultId = filterRows[0]["ReportID"].ToGuid();
                    }

                    if (defaultId == Guid.Empty)
                    {
                        var filterRows = dsDefaultReports.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + extnData.user_id + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + Guid.Empty + "'");
                        if (filterRows != null && filterRows.Length > 0) defaultId = filterRows[0]["ReportID"].ToGuid();
                    }

                    if (defaultId == Guid.Empty)
                    {
                        var filterRows = dsDefaultReports.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + Guid.Empty + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + extnData.division_id + "'");
                        if (filterRows != null && filterRows.Length > 0) defaultId = filterRows[0]["ReportID"].ToGuid();
                    }

                    // When an override is found, every listed row is rewritten so that only the
                    // override's report holds 1; if that report is not in the list, all rows
                    // become 0. With no override, the IsDefault values from the list query stand.
                    if(defaultId != Guid.Empty)
                    {
                        foreach (DataRow dr in dsReports.Tables[0].Rows)
                        {
                            if (dr["ID"].ToGuid() == defaultId)
                                dr["IsDefault"] = 1;
                            else
                                dr["IsDefault"] = 0;
                        }
                    }
                }

                // Only the first table is returned, with the adjusted IsDefault column.
                retObject.JsonDataTable = dsReports.Tables[0].DataTableToJSon();

                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Lists the saved views of an object's reports and marks, per report, which view is the
        /// caller's default. It applies the same user and division precedence as
        /// GetReportListForObject, but one report at a time.
        /// </summary>
        public LANRERIAServiceRetObject GetViewListForObject(LANRERIAMenuMaster MenuMaster)
        {
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                string exception = "";

                string filter = "";
                // The column is qualified with RptDataReportMaster here, while the filter built
                // later for ConDefaultReportOverride uses the bare ObjectID column.
                if (MenuMaster != LANRERIAMenuMaster.None) filter += " And RptDataReportMaster.ObjectID = " + MenuMaster.GetHashCode();

                DataSet dsViewDetail = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.ReportDataViewDetailForObject, LANRERIAWebServerConfiguration.GetCompanyDBName(), new string[] { filter }, true, out exception);
                if (!string.IsNullOrWhiteSpace(exception))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
                }

                if (dsViewDetail.IsNotValidDataSet()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));

                filter = "";
                // The filter is rebuilt for the override table; with None, the overrides of the
                // caller for all objects are fetched.
                if (MenuMaster != LANRERIAMenuMaster.None) filter += " and ObjectID = " + MenuMaster.GetHashCode();

                DataSet dsDefaultReports = FWDataFunctions.GetMiscData("Select UserID, DivisionID, ReportID, ViewID From ConDefaultReportOverride Where (UserID = '" + extnData.user_id + "' OR DivisionID = '" + extnData.division_id + "')" + filter, extnData.db_name, out exception);
                if (!string.IsNullOrWhiteSpace(exception))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
                }

                if (!dsDefaultReports.IsNotValidDataSet())
                {
                    // Distinct report IDs are gathered so that the default of each report is
                    // resolved once.
                    List<Guid> reps = new List<Guid>();
                    foreach (DataRow dr in dsViewDetail.Tables[0].Rows)
                    {
                        Guid repID = dr["ReportID"].ToGuid();
                        if(!reps.Contains(repID))
                        {
                            reps.Add(repID);
                        }
                    }

                    foreach (Guid repID in reps)
                    {
                        var defaultId = Guid.Empty;

                        {
                            // This uses the same three-level precedence as for reports, limited to
                            // the rows of repID and reading ViewID instead of ReportID.
                            var filterRows = dsDefaultReports.Tables[0].Select("ReportID = '" + repID + "' And ISNULL(UserID, '" + Guid.Empty + "') = '" + extnData.user_id + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + extnData.division_id + "'");
                            if (filterRows != null && filterRows.Length > 0) defaultId = filterRows[0]["ViewID"].ToGuid();
                        }

                        if (defaultId == Guid.Empty)
                        {
                            var filterRows = dsDefaultReports.Tables[0].Select("ReportID = '" + repID + "' And ISNULL(UserID, '" + Guid.Empty + "') = '" + extnData.user_id + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + Guid.Empty + "'");
                            if (filterRows != null && filterRows.Length > 0) defaultId = filterRows[0]["ViewID"].ToGuid();
                        }

                        if (defaultId == Guid.Empty)
                        {
                            var filterRows = dsDefaultReports.Tables[0].Select("ReportID = '" + repID + "' And ISNULL(UserID, '" + Guid.Empty + "') = '" + Guid.Empty + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + extnData.division_id + "'");
                            if (filterRows != null && filterRows.Length > 0) defaultId = filterRows[0]["ViewID"].ToGuid();
                        }

                        // Only the rows of this report are touched, and views of reports without
                        // an override keep the IsDefault value from the query. If the override's
                        // view is not among this report's rows, all of them become 0.
                        if (defaultId != Guid.Empty)
                        {
                            foreach (DataRow dr in dsViewDetail.Tables[0].Rows)
                            {
                                if (dr["ReportID"].ToGuid() != repID)
                                    continue;

                                if (dr["ID"].ToGuid() == defaultId)
                                    dr["IsDefault"] = 1;
                                else
                                    dr["IsDefault"] = 0;
                            }
                        }
                    }
                }

                retObject.JsonDataTable = dsViewDetail.Tables[0].DataTableToJSon();
                // The return code and message are set directly here instead of going through
                // ReturnOK.
                retObject.ReturnCode = LANRERIAServiceError.Success;
                retObject.Message = "";
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Lists the charts attached to any data report of the given object, including their
        /// IsPreDefined flag. Unlike the two list methods above, None is not special-cased; its
        /// GetHashCode value goes into the subquery like any other.
        /// </summary>
        public LANRERIAServiceRetObject GetChartListForObject(LANRERIAMenuMaster MenuMaster)
        {
            string exception = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                //------------------------------------------------------------
                //Proceed
                //------------------------------------------------------------

                DataSet ds = FWDataFunctions.GetMiscData("Select ID, ChartName, ReportID, IsPreDefined From RptDataChartMaster Where ReportID IN " +
                    "(Select ID From RptDataReportMaster Where ObjectID = " + MenuMaster.GetHashCode() + ") ",
                         LANRERIAWebServerConfiguration.GetCompanyDBName(), out exception);

                //------------------------------------------------------------
                //Error Checks
                //------------------------------------------------------------

                if (!string.IsNullOrWhiteSpace(exception))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
                }
                // An empty result is Success with no data, as in the other list methods.
                if (ds.IsNotValidDataSet()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));

                //------------------------------------------------------------
                //Return Values
                //------------------------------------------------------------

                retObject.JsonDataTable = ds.Tables[0].DataTableToJSon();
                retObject.ReturnCode = LANRERIAServiceError.Success;
                retObject.Message = "";
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Deletes a saved view from the company database and, once that succeeds, deletes its
        /// division restriction rows from the designer database.
        /// </summary>
        public LANRERIAServiceRetObject DeleteReportView(string ViewID)
        {
            if (!ViewID.IsValidGUID()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ViewID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string exception = "";
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                retObject = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteView,
                    new QueryParamML(ParamTypeML.AutoRecordType, ViewID))));
                
                // The follow-up deletes run only when the view delete reports Success. Their own
                // result is not checked, and the method then falls through to a new Success
                // result.
                if (retObject.ReturnCode == LANRERIAServiceError.Success)
                {
                    List<SetDataInfo> lstQueryMaster = new List<SetDataInfo>();

                    // Both restriction deletes are keyed by the view ID and are sent together in
                    // one SetData call.
                    lstQueryMaster.Add(new SetDataInfo(DatabaseType.Designer, FCADBQueries.LANRERIASetQuerySubType.DeleteRestrictDivisionFormFormatID, new QueryParamML(ParamTypeML.AutoRecordType, ViewID)));
                    lstQueryMaster.Add(new SetDataInfo(DatabaseType.Designer, FCADBQueries.LANRERIASetQuerySubType.DeleteRestrictDivisionMapping, new QueryParamML(ParamTypeML.AutoRecordType, ViewID)));
                    FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, lstQueryMaster));
                }
                else
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));
        }

        /// <summary>
        /// Marks one saved view as the default through the UpdateRptDataViewDetailtoSetDefault
        /// query, keyed only by the view ID. When GetViewListForObject builds its list, user and
        /// division overrides still take precedence over this flag.
        /// </summary>
        public LANRERIAServiceRetObject SetReportViewAsDefault(string ViewID)
        {
            if (!ViewID.IsValidGUID()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ViewID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                //------------------------------------------------------------
                //Save View Data
                //------------------------------------------------------------
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateRptDataViewDetailtoSetDefault,
                    new QueryParamML(ParamTypeML.AutoRecordType, ViewID))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Inserts or updates a saved report view, with IsNewMode choosing which query runs.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ReportView(LANRERIAWebReportViewInfo info)
        {
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstQueryMaster = new List<SetDataInfo>();
            string exception = "";
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);
                
                //------------------------------------------------------------
                //Save View Data
                //------------------------------------------------------------
                if (info.IsNewMode)
                {
                    // An insert links the view to info.ReportID and stores the numeric client
                    // type, a constant 0 and the view detail as binary.
                    lstQueryMaster.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveReportView,
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ID),
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ReportID),
                        new QueryParamML(ParamTypeML.string_type, info.ViewName),
                        new QueryParamML(ParamTypeML.int_type, info.ViewClientType.GetHashCode()),
                        new QueryParamML(ParamTypeML.int_type, 0),
                        new QueryParamML(ParamTypeML.image_non, info.ViewDetail)));
                }
                else
                {
                    // An update changes only the name and the view detail, so the report link and
                    // the client type set at insert are kept.
                    lstQueryMaster.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateRptDataViewDetail,
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ID),
                        new QueryParamML(ParamTypeML.string_type, info.ViewName),
                        new QueryParamML(ParamTypeML.image_non, info.ViewDetail)));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, lstQueryMaster));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Pivot sub-views use the same insert and update split as SaveUpdate_ReportView, with the
        /// sub-detail queries in place of the view queries.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PivotReportDetailView(LANRERIAWebReportViewInfo info)
        {
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstQueryMaster = new List<SetDataInfo>();
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                if (info.IsNewMode)
                {
                    lstQueryMaster.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveReportViewSubDetail,
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ID),
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ReportID),
                        new QueryParamML(ParamTypeML.string_type, info.ViewName),
                        new QueryParamML(ParamTypeML.int_type, info.ViewClientType.GetHashCode()),
                        new QueryParamML(ParamTypeML.int_type, 0),
                        new QueryParamML(ParamTypeML.image_non, info.ViewDetail)));
                }
                else
                {
                    lstQueryMaster.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateRptDataViewSubDetail,
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ID),
                        new QueryParamML(ParamTypeML.string_type, info.ViewName),
                        new QueryParamML(ParamTypeML.image_non, info.ViewDetail)));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, lstQueryMaster));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        
        /// <summary>
        /// Deletes one pivot sub-view. Unlike DeleteReportView, no designer-database rows are
        /// removed, and the result of the delete itself is returned.
        /// </summary>
        public LANRERIAServiceRetObject DeletePivotReportSubView(string ViewID)
        {
            if (!ViewID.IsValidGUID()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ViewID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string exception = "";
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteSubView,
                    new QueryParamML(ParamTypeML.AutoRecordType, ViewID))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Sets one pivot sub-view as the default through its own update query, keyed by the
        /// sub-view ID.
        /// </summary>
        public LANRERIAServiceRetObject SetPivotReportSubViewAsDefault(string ViewID)
        {
            if (!ViewID.IsValidGUID()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ViewID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                //------------------------------------------------------------
                //Save View Data
                //------------------------------------------------------------
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateRptDataSubViewDetailtoSetDefault,
                    new QueryParamML(ParamTypeML.AutoRecordType, ViewID))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Builds the dataset of a data report for the given filter and returns its first table as
        /// JSON, with the row, column and grand totals in the extension fields.
        /// </summary>
        public LANRERIAServiceRetObject GenerateDataSetForDataReport(LANRERIAMenuMaster MenuMaster, string ReportID, LANRERIAWebReportFilter ReportFilter)
        {
            if (MenuMaster == LANRERIAMenuMaster.None) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: MenuMaster"));
            if (ReportFilter == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ReportFilter"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                //------------------------------------------------------------------------------------------
                //Check proper Security
                //------------------------------------------------------------------------------------------
                bool applicableMenu = extnData.user_type.MenuApplicableForCVEss(MenuMaster);
                // The menu must apply to the caller's user type; otherwise an Error is returned
                // before any data is read.
                if (!applicableMenu) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Report Not Available to the specified User Type"));

                //------------------------------------------------------------------------------------------
                //Proceed
                //------------------------------------------------------------------------------------------
                int TotalRecords = 0;
                string strRowTotal, strColumnTotal, strGrandTotal, exception;
                string customFilter = "";
                // The filter object passed in is changed in place. SetDefault is called on it
                // first, and then a blank DivisionIDs is set to the combined-division constant, so
                // an empty division selection means that constant.
                ReportFilter.SetDefault();
                if(string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(ReportFilter.DivisionIDs.id)))
                    ReportFilter.DivisionIDs.id = LANRERIAGuidConstants.DefCombinedDivisionID.ToString();
                
                // customFilter is empty here, so only ReportFilter narrows the data.
                DataSet dsData = FWReportFunction.GenerateDataSetForDataReport(extnData, MenuMaster, ReportID.ToGuid(), ReportFilter,
                    ref TotalRecords, out strRowTotal, out strColumnTotal, out strGrandTotal, out exception, customFilter);
                // A null dataset means failure, and its exception text becomes the error message.
                if (dsData == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));

                //------------------------------------------------------------
                //Return Values
                //------------------------------------------------------------
                if (!dsData.IsNotValidDataSet())
                {
                    retObject.JsonDataTable = dsData.Tables[0].DataTableToJSon();
                }
                else
                    retObject.WriteDatasetSchema(dsData);

                retObject.ReturnCode = LANRERIAServiceError.Success;
                // Message carries the exception text even on Success, so any text the generator
                // set reaches the caller.
                retObject.Message = exception;
                retObject.JsonDataTableExtn = strRowTotal;
                retObject.JsonDataTableExtn2 = strColumnTotal;
                retObject.JsonDataTableExtn3 = strGrandTotal;

                return FWUtilityFunction.ReturnWithQuery(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Returns the layout of a saved view: the raw bytes for the internal desktop client, and
        /// parsed column details as JSON for every other caller.
        /// </summary>
        public LANRERIAServiceRetObject GetReportViewLayout(string ViewID)
        {
            string exception = "";
            if (!ViewID.IsValidGUID()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ViewID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                //------------------------------------------------------------
                //Proceed
                //------------------------------------------------------------
                bool isPivot = false;
                byte[] ViewDetailFile = FWReportFunction.GetReportViewLayout(extnData, ViewID, out isPivot, out exception);

                // Callers whose api_key equals the internal desktop key get the stored bytes
                // unchanged in DocumentFile, and no XML parsing takes place.
                if (extnData.api_key == LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString())
                {
                    retObject.DocumentFile = ViewDetailFile;
                }
                else
                {
                    //------------------------------------------------------------
                    //Save File to Server
                    //------------------------------------------------------------
                    string ViewDetailFileName = "ViewDetail" + Guid.NewGuid().ToString() + ".txt";
                    string ViewDetailFilePath = string.Empty;
                    string ViewDetailMsg = string.Empty;

                    // The bytes are written to a temporary text file and read back as text; the
                    // new Guid in the file name keeps concurrent calls from sharing a file.
                    if (!LANRERIAResourceUtility.SaveFile(LANRERIAPath.TemporaryFiles, ViewDetailFileName, ViewDetailFile, out ViewDetailFilePath, out ViewDetailMsg))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ViewDetailMsg));
                    }
                    string ViewDetailXML = System.IO.File.ReadAllText(ViewDetailFilePath);

                    XmlDocument xd = new XmlDocument();
                    // Clearing XmlResolver stops XmlDocument from resolving external resources
                    // such as DTDs or entities while loading.
                    xd.XmlResolver = null;
                    // LoadXml throws on malformed text, and the catch turns that into an Error
                    // result with the parser's message.
                    xd.LoadXml(ViewDetailXML);
                    if (xd.ChildNodes == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid XML Format"));

                    // isPivot, set by GetReportViewLayout, chooses which column model the XML is
                    // flattened into. Both walkers start at the child nodes of the document with a
                    // null parent.
                    if (!isPivot)
                    {
                        List<LANRERIAViewColumnDetailInfo> lstColumns = new List<LANRERIAViewColumnDetailInfo>();
                        FWReportFunction.GetColumnDetailFromViewXML(xd.ChildNodes, null, lstColumns);
                        retObject.JsonDataTable = lstColumns.ClassToJson();
                    }
                    else
                    {
                        List<LANRERIAViewPivotColumnDetailInfo> lstColumns = new List<LANRERIAViewPivotColumnDetailInfo>();
                        FWReportFunction.GetPivotColumnDetailFromViewXML(xd.ChildNodes, null, lstColumns);
                        retObject.JsonDataTable = lstColumns.ClassToJson();
                    }
                }

                retObject.ReturnCode = LANRERIAServiceError.Success;
                retObject.Message = "";
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Returns the stored chart definition bytes of one chart in DocumentFile.
        /// </summary>
        public LANRERIAServiceRetObject GetReportChartLayout(string ChartID)
        {
            if (!ChartID.IsValidGUID()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ChartID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                //------------------------------------------------------------
                //Proceed
                //------------------------------------------------------------
                string exception = "";
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayReportChartView, LANRERIAWebServerConfiguration.GetCompanyDBName(), new string[] { ChartID }, true, out exception);
                if (!string.IsNullOrWhiteSpace(exception))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
                }
                
                // A missing chart gives Success with no file. Otherwise ChartDetail of the first
                // row is cast to byte[], and a DBNull value there throws into the catch.
                if (ds.IsNotValidDataSet()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));

                //------------------------------------------------------------
                //Return Values
                //------------------------------------------------------------



                retObject.DocumentFile = (byte[])ds.Tables[0].Rows[0]["ChartDetail"];
                retObject.ReturnCode = LANRERIAServiceError.Success;
                retObject.Message = "";
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Passes the report type, ID, filter and view straight to
        /// FWReportFunction.GetReportPrintPDF; no arguments are checked and no extended data is
        /// fetched here.
        /// </summary>
        public LANRERIAServiceRetObject GetReportPrintPDF(LANRERIAMenuMaster report_type, string report_id, LANRERIAWebReportFilter filter_data, string view_id)
        {
            return FWUtilityFunction.ReturnWithQuery(FWReportFunction.GetReportPrintPDF(report_type, report_id, filter_data, view_id));
        }

        /// <summary>
        /// Lists the pivot sub-views of one report. There is no try/catch, so exceptions propagate
        /// to the caller, and an empty result is an Error with Data Not Exist rather than Success.
        /// </summary>
        public LANRERIAServiceRetObject GetPivotReportSubDetailView(string ReportID)
        {
            string exception = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            var extnData = APIExtendedData.GetExtendedData(retObject);
            if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            //------------------------------------------------------------
            //Proceed
            //------------------------------------------------------------

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectSubDetailViews, LANRERIAWebServerConfiguration.GetCompanyDBName(), new string[] { ReportID }, false, out exception, true);

            //------------------------------------------------------------
            //Error Checks
            //------------------------------------------------------------

            if (!string.IsNullOrWhiteSpace(exception))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
            }
            if (ds.IsNotValidDataSet()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));

            //------------------------------------------------------------
            //Return Values
            //------------------------------------------------------------

            retObject.JsonDataTable = ds.Tables[0].DataTableToJSon();
            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }
                
        /// <summary>
        /// Reads the From and To ranges saved for an object and category from the caller's own
        /// database, db_name, sorted by FromValue ascending.
        /// </summary>
        public LANRERIAServiceRetObject GetRange(LANRERIAMenuMaster ObjectID, string CategoryID)
        {
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            var extnData = APIExtendedData.GetExtendedData(retObject);
            if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            string exception = string.Empty;
            // A null CategoryID is treated as empty, and single quotes are doubled before the
            // value goes into the literal; for example, null matches rows whose CategoryID is an
            // empty string.
            DataSet ds = FWDataFunctions.GetMiscData("Select FromValue, ToValue " +
                " From ConRange " +
                " Where ObjectID = " + ObjectID.GetHashCode() + " And CategoryID = '" + (CategoryID ?? "").Replace("'", "''") + "' Order By FromValue ",
                 extnData.db_name, out exception);

            //------------------------------------------------------------
            //Error Checks
            //------------------------------------------------------------

            if (!string.IsNullOrWhiteSpace(exception))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
            }
            // No rows gives Success with the text Data Not Exist, not an Error.
            if (ds.IsNotValidDataSet()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "Data Not Exist"));

            //------------------------------------------------------------
            //Return Values
            //------------------------------------------------------------

            retObject.JsonDataTable = ds.Tables[0].DataTableToJSon();
            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }

        /// <summary>
        /// Replaces the range list of an object and category with one delete of the existing rows
        /// followed by one insert per range, each with a new Guid.
        /// </summary>
        public LANRERIAServiceRetObject SaveRange(LANRERIAMenuMaster ObjectID, string CategoryID, List<LANRERIA_DecimalFromTo> lstRange)
        {
            // A null or empty list is rejected, so this method cannot clear all ranges.
            if (lstRange == null || lstRange.Count <= 0) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: lstRange"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            var extnData = APIExtendedData.GetExtendedData(retObject);
            if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            List<SetDataInfo> lstdataInfo = new List<SetDataInfo>();

            //------------------------------------------------------------------------------------------
            //Proceed
            //------------------------------------------------------------------------------------------
            string exception = "";
            try
            {
                //------------------------------------------------------------
                //Save Data
                //------------------------------------------------------------
                lstdataInfo.Add(new SetDataInfo(DatabaseType.Default, FCADBQueries.LANRERIASetQuerySubType.DeleteConRange, new QueryParamML(ParamTypeML.int_type, ObjectID.GetHashCode()), new QueryParamML(ParamTypeML.string_type, CategoryID)));
                // The delete is queued first so that it cannot remove the inserts that follow, and
                // all queries go to SetData in one list. For example, ranges 0–10 and 10–20 give
                // one delete followed by two inserts.
                foreach (var Period in lstRange)
                {
                    lstdataInfo.Add(new SetDataInfo(DatabaseType.Default, FCADBQueries.LANRERIASetQuerySubType.SaveConRange, new QueryParamML(ParamTypeML.AutoRecordType, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.int_type, ObjectID.GetHashCode()), new QueryParamML(ParamTypeML.string_type, CategoryID),
                        new QueryParamML(ParamTypeML.decimal_type, Period.From), new QueryParamML(ParamTypeML.decimal_type, Period.To)));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, lstdataInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Checks the input and the extended data, then hands the scheduler to
        /// FWConfigurationFunction.SaveUpdate_ReportSMSScheduler.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ReportSMSScheduler(LANRERIAWebReportSchedulerInfo info)
        {
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info_list"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            var extnData = APIExtendedData.GetExtendedData(retObject);
            if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_ReportSMSScheduler(extnData, info));
        }

        /// <summary>
        /// Rebuilds a saved SMS report schedule from its master row. It splits the pipe-joined time
        /// and day lists and adds the distribution IDs and the stored report filter.
        /// </summary>
        public LANRERIAServiceRetObject Display_ReportSMSScheduler(string ID)
        {
            string exception = string.Empty;

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                //------------------------------------------------------------------------------------------
                //Validate Security
                //------------------------------------------------------------------------------------------
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                //------------------------------------------------------------------------------------------
                //Fetch Data
                //------------------------------------------------------------------------------------------
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplaySchConSchedulerMaster, LANRERIAWebServerConfiguration.GetCompanyDBName(), new string[] { ID }, false, out exception);
                if (!string.IsNullOrWhiteSpace(exception))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception));
                }
                // Only the first row is read; an unknown ID gives an Error with Data Not Exist.
                if (ds.IsNotValidDataSet()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));

                LANRERIAWebReportSchedulerInfo info = new LANRERIAWebReportSchedulerInfo();
                var row = ds.Tables[0].Rows[0];
                info.ID = LANRERIAConvert.ToString(row["ID"]);
                info.Description = LANRERIAConvert.ToString(row["Description"]);
                // Inactive is true only when the column converts to 1; any other value means
                // active.
                info.Inactive = row["Inactive"].ToInt32() == 1;

                // Stored integers are cast straight to enums, so a value outside the defined
                // members gives an unnamed enum value rather than an error.
                info.ReportMenu = (LANRERIAMenuMaster)(row["ObjectID"].ToInt32());
                info.Report.SetValue(LANRERIAConvert.ToString(row["ReportID"]), LANRERIAConvert.ToString(row["ReportName"]));
                info.View.SetValue(LANRERIAConvert.ToString(row["ViewID"]), LANRERIAConvert.ToString(row["ViewName"]));

                info.AttachmentType = (LANRERIAFileTypes)(row["AttachmentType"].ToInt32());

                info.SendToMails = LANRERIAConvert.ToString(row["EmailIds"]);
                info.Subject = LANRERIAConvert.ToString(row["EmailSubject"]);
                info.Body = LANRERIAConvert.ToString(row["EmailBodyText"]);

                info.Date = row["CreationDate"].ToDateTimeString();
                info.StartDate = row["StartDate"].ToDateTimeString();
                info.EndDate = row["EndDate"].ToDateTimeString();
                info.PeriodType = (LANRERIASchedulerReportPeriodType)(row["ReportPeriodType"].ToInt32());
                info.Days = row["ReportPeriodForDays"].ToInt32();
                info.LessDays = row["ReportPeriodLessDays"].ToInt32();

                info.FrequencyType = (LANRERIASchedulerFrequencyTypeEnum)(row["ScheduleType"].ToInt32());
                info.SchedulerType = (LANRERIASchedulerType)(row["SchedulerType"].ToInt32());
                string Times = LANRERIAConvert.ToString(row["ScheduleDateTimes"]);
                if (!string.IsNullOrWhiteSpace(Times))
                {
                    var valArr = Times.Split('|');
                    if (valArr != null && valArr.Length > 0)
                    {
                        // Weekly and Monthly schedules use only the first entry, parsed and
                        // reformatted as SingleScheduleTime; for example, t1|t2 keeps only t1.
                        // Other frequencies, or a blank first entry, go to the loop instead.
                        if ((info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Weekly || info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Monthly) && !string.IsNullOrWhiteSpace(valArr[0]))
                        {
                            info.SingleScheduleTime = valArr[0].ToDateTimeFromString().ToDateTimeString();
                        }
                        else
                        {
                            foreach (string val in valArr)
                            {
                                if (string.IsNullOrWhiteSpace(val)) continue;

                                LANRERIAWebReportSchedulerDateTimeDetail dt = new LANRERIAWebReportSchedulerDateTimeDetail();
                                // Each entry fills both Date and Time with the same string, and
                                // blank entries are skipped, so a||b gives two details.
                                dt.Date = val;
                                dt.Time = val;
                                info.SchedulerDateTimes.Add(dt);
                            }
                        }
                    }
                }

                string Days = LANRERIAConvert.ToString(row["ScheduleDays"]);
                if (!string.IsNullOrWhiteSpace(Days))
                {
                    var valArr = Days.Split('|');
                    if (valArr != null && valArr.Length > 0)
                    {
                        foreach (string val in valArr)
                        {
                            if (string.IsNullOrWhiteSpace(val)) continue;

                            // Days matter only for Weekly, as DayOfWeek numbers where 0 is Sunday,
                            // and for Monthly, as day numbers. For example, 1|3 gives Monday and
                            // Wednesday when Weekly, or days 1 and 3 when Monthly; other
                            // frequencies ignore the column.
                            if (info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Weekly)
                            {
                                info.Weekdays.Add((DayOfWeek)val.ToInt32());
                            }
                            else if (info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Monthly)
                            {
                                info.MonthDays.Add(val.ToInt32());
                            }
                        }
                    }
                }

                //------------------------------------------------------------------------------------------
                //Distribution
                //------------------------------------------------------------------------------------------
                info.DistributionIDs = FWDataFunctions.GetCommonMappingString(extnData, info.ID, LANRERIAMappingType.SchedulerSMSDistributionMapping, out exception);

                // A blank ReportParameter leaves ReportParameter as the constructor set it.
                // Otherwise the JSON is deserialized, and the as-cast gives null if the returned
                // object is not a LANRERIAWebReportFilter.
                string strReportParameter = LANRERIAConvert.ToString(row["ReportParameter"]);
                if (!string.IsNullOrWhiteSpace(strReportParameter))
                {
                    info.ReportParameter = LANRERIAConvert.JsonToClass(typeof(LANRERIAWebReportFilter), strReportParameter) as LANRERIAWebReportFilter;
                }

                retObject.JsonDataTable = info.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Inserts or updates a report chart. New charts are linked to info.ReportID with a null
        /// third ID and a false flag, while updates change only the name and the chart detail.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ReportChart(LANRERIAWebReportChartInfo info)
        {
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstQueryMaster = new List<SetDataInfo>();
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);
                
                //------------------------------------------------------------
                //Save Data
                //------------------------------------------------------------
                if (info.IsNewMode)
                {
                    lstQueryMaster.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveReportDataChartDetail,
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ID),
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ReportID),
                        new QueryParamML(ParamTypeML.AutoRecordType, null),
                        new QueryParamML(ParamTypeML.string_type, info.ChartName),
                        new QueryParamML(ParamTypeML.bit_type, false),
                        new QueryParamML(ParamTypeML.image_non, info.ChartDetail)));
                }
                else
                {
                    lstQueryMaster.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateRptDataChartDetail,
                        new QueryParamML(ParamTypeML.AutoRecordType, info.ID),
                        new QueryParamML(ParamTypeML.string_type, info.ChartName),
                        new QueryParamML(ParamTypeML.image_non, info.ChartDetail)));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, lstQueryMaster));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Deletes a chart by ID; the ID must parse as a Guid.
        /// </summary>
        public LANRERIAServiceRetObject DeleteReportChart(string ChartID)
        {
            if (!ChartID.IsValidGUID()) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: ChartID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extnData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteChart,
                    new QueryParamML(ParamTypeML.AutoRecordType, ChartID))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Exports a report through FWReportFunction.ExportReport; info is passed on without a null
        /// check here, and any exception becomes an Error result.
        /// </summary>
        public LANRERIAServiceRetObject ExportReport(LANRERIAWebReportExportInfo info)
        {
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var extnData = APIExtendedData.GetExtendedData(retObject);
                if (extnData == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                return FWUtilityFunction.ReturnWithQuery(FWReportFunction.ExportReport(extnData, info));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
    }
}
