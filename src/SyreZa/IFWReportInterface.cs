/*
 * Declares the WCF web contract through which clients print documents, design report layouts, and
 * manage report queries, views, pivot sub-views, charts, ranges, SMS schedules and exports. Each
 * operation maps an HTTP verb and URI template onto one method, and query-string text is converted
 * to the typed parameters before the method runs. Every result is returned as a
 * LANRERIAServiceRetObject serialized to JSON. WebGet operations carry all input in the query
 * string. The POST operations use the bare body style, so the single parameter not named in the
 * template is read from the raw JSON body.
 */
using DevExpress.XtraReports.UI;
using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Xml;
using System;

namespace SyreZa
{
    /// <summary>
    /// The REST contract of FWReportService: one operation per public method, named by its UriTemplate.
    /// </summary>
    [ServiceContract]
    public partial interface IFWReportInterface
    {
        /// <summary>
        /// ReportType, ReportID and FormatID are bound from the query string, and ReportFilter is
        /// the unwrapped request body, so the client posts the filter object itself rather than
        /// wrapping it in a property named ReportFilter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PrintDocReport?ReportType={ReportType}&ReportID={ReportID}&FormatID={FormatID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject PrintDocReport(LANRERIAMenuMaster ReportType, string ReportID, string FormatID, LANRERIAWebReportFilter ReportFilter);

        /// <summary>
        /// The body is a bare JSON array whose elements become ParameterList in order; FunctionType
        /// must convert to a ReportCustomFunctionType member, or the request fails before the
        /// method is called.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReportCustomFunctionValue?FunctionType={FunctionType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GetReportCustomFunctionValue(ReportCustomFunctionType FunctionType, List<string> ParameterList);

        /// <summary>
        /// All four inputs travel in the query string, and the contract passes VIDs through as one
        /// unsplit string, so reserved characters in it must be URL-encoded by the caller.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PrintDocument?VType={VType}&FormatID={FormatID}&FormatName={FormatName}&VIDs={VIDs}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject PrintDocument(LANRERIAMenuMaster VType, string FormatID, string FormatName, string VIDs);

        /// <summary>
        /// CopyFromReportID is an ordinary query value; an omitted string query value reaches the
        /// method as null rather than an empty string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPrintDocumentDesigner?VType={VType}&FormatID={FormatID}&CopyFromReportID={CopyFromReportID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPrintDocumentDesigner(LANRERIAMenuMaster VType, string FormatID, string CopyFromReportID);

        /// <summary>
        /// The whole LANRERIADocumentDesignInput object is the request body, and nothing is taken
        /// from the URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveDocumentDesigner", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveDocumentDesigner(LANRERIADocumentDesignInput info);

        /// <summary>
        /// This uses the same bare-body pattern as SaveDocumentDesigner, with
        /// LANRERIAWebReportConfigInfo as the posted object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveReportConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveReportConfiguration(LANRERIAWebReportConfigInfo info);

        /// <summary>
        /// DesignMode is bound from query text and must parse as a Boolean, so a value that does
        /// not convert rejects the request.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DisplayReportConfiguration?ObjectID={ObjectID}&ReportID={ReportID}&DesignMode={DesignMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DisplayReportConfiguration(LANRERIAMenuMaster ObjectID, string ReportID, bool DesignMode);

        /// <summary>
        /// The entire body is one LANRERIAWebQueryInfo, whereas DisplayDocumentPrintQuery takes
        /// only a QueryID in the URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveDocumentPrintQuery", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveDocumentPrintQuery(LANRERIAWebQueryInfo info);

        /// <summary>
        /// QueryID is taken as plain text, and no type conversion happens at the contract level.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DisplayDocumentPrintQuery?QueryID={QueryID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DisplayDocumentPrintQuery(string QueryID);

        /// <summary>
        /// Although this operation creates a report, it is a GET, so NewReportName must be
        /// URL-encoded when it contains spaces, ampersands or other reserved characters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SaveNewReport?ObjectID={ObjectID}&NewReportName={NewReportName}&CopyFromID={CopyFromID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SaveNewReport(LANRERIAMenuMaster ObjectID, string NewReportName, string CopyFromID);

        /// <summary>
        /// The posted LANRERIAWebReportQueryInfo is the complete body and is paired by name with
        /// Display_ReportQuery.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ReportQuery", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ReportQuery(LANRERIAWebReportQueryInfo info);

        /// <summary>
        /// QueryID is the only input and comes from the query string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ReportQuery?QueryID={QueryID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ReportQuery(string QueryID);

        /// <summary>
        /// MenuMaster is parsed into a LANRERIAMenuMaster from the query string, and the same
        /// binding applies to the view and chart list operations below.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetReportListForObject?MenuMaster={MenuMaster}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetReportListForObject(LANRERIAMenuMaster MenuMaster);

        /// <summary>
        /// This has the same shape as GetReportListForObject, with only the operation name telling
        /// the lists apart.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetViewListForObject?MenuMaster={MenuMaster}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetViewListForObject(LANRERIAMenuMaster MenuMaster);

        /// <summary>
        /// This is the chart counterpart of the two list operations above and takes the same single
        /// MenuMaster query value.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetChartListForObject?MenuMaster={MenuMaster}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetChartListForObject(LANRERIAMenuMaster MenuMaster);

        /// <summary>
        /// This GET takes only ViewID, so the view is identified entirely by the URL.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DeleteReportView?ViewID={ViewID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DeleteReportView(string ViewID);

        /// <summary>
        /// ViewID is the sole input, and the response reports the outcome through
        /// LANRERIAServiceRetObject.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SetReportViewAsDefault?ViewID={ViewID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SetReportViewAsDefault(string ViewID);

        /// <summary>
        /// The body is a LANRERIAWebReportViewInfo, the same type accepted by
        /// SaveUpdate_PivotReportDetailView.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ReportView", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ReportView(LANRERIAWebReportViewInfo info);

        /// <summary>
        /// This operation shares its input type with SaveUpdate_ReportView and is distinguished
        /// only by its URI.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PivotReportDetailView", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PivotReportDetailView(LANRERIAWebReportViewInfo info);

        /// <summary>
        /// This is the pivot sub-view counterpart of DeleteReportView, keyed by ViewID in the query
        /// string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DeletePivotReportSubView?ViewID={ViewID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DeletePivotReportSubView(string ViewID);

        /// <summary>
        /// This mirrors SetReportViewAsDefault for pivot sub-views.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SetPivotReportSubViewAsDefault?ViewID={ViewID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SetPivotReportSubViewAsDefault(string ViewID);

        /// <summary>
        /// MenuMaster and ReportID come from the URL, and ReportFilter is the bare body, the same
        /// filter type posted to PrintDocReport.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GenerateDataSetForDataReport?MenuMaster={MenuMaster}&ReportID={ReportID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GenerateDataSetForDataReport(LANRERIAMenuMaster MenuMaster, string ReportID, LANRERIAWebReportFilter ReportFilter);

        /// <summary>
        /// ViewID selects the layout and is the only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetReportViewLayout?ViewID={ViewID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetReportViewLayout(string ViewID);

        /// <summary>
        /// ChartID selects the chart layout and is the only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetReportChartLayout?ChartID={ChartID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetReportChartLayout(string ChartID);

        /// <summary>
        /// Template variable names are snake_case and must match the parameters exactly, and
        /// filter_data is the body even though it is not the last parameter, because bare binding
        /// picks the one parameter the template leaves unbound.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReportPrintPDF?report_type={report_type}&report_id={report_id}&view_id={view_id}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GetReportPrintPDF(LANRERIAMenuMaster report_type, string report_id, LANRERIAWebReportFilter filter_data, string view_id);

        /// <summary>
        /// ReportID is the only input and comes from the query string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPivotReportSubDetailView?ReportID={ReportID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPivotReportSubDetailView(string ReportID);

        /// <summary>
        /// The pair ObjectID and CategoryID identifies the range set, and SaveRange uses the same
        /// pair.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetRange?ObjectID={ObjectID}&CategoryID={CategoryID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetRange(LANRERIAMenuMaster ObjectID, string CategoryID);

        /// <summary>
        /// ObjectID and CategoryID come from the URL, and lstRange is a bare JSON array of
        /// LANRERIA_DecimalFromTo items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveRange?ObjectID={ObjectID}&CategoryID={CategoryID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveRange(LANRERIAMenuMaster ObjectID, string CategoryID, List<LANRERIA_DecimalFromTo> lstRange);

        /// <summary>
        /// The posted LANRERIAWebReportSchedulerInfo is the entire body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ReportSMSScheduler", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ReportSMSScheduler(LANRERIAWebReportSchedulerInfo info);

        /// <summary>
        /// ID is taken as plain query text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ReportSMSScheduler?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ReportSMSScheduler(string ID);

        /// <summary>
        /// The whole LANRERIAWebReportChartInfo is posted as the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ReportChart", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ReportChart(LANRERIAWebReportChartInfo info);

        /// <summary>
        /// ChartID is the sole query input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DeleteReportChart?ChartID={ChartID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DeleteReportChart(string ChartID);

        /// <summary>
        /// Export settings arrive only through the posted LANRERIAWebReportExportInfo body, and the
        /// response is JSON like every other operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ExportReport", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject ExportReport(LANRERIAWebReportExportInfo info);
    }
}
