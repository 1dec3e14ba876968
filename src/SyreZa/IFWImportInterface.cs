/*
 * Declares the WCF REST contract for spreadsheet import, with every reply serialized as JSON. The
 * operations download an import format, read and save the column mapping kept under a format name,
 * and import master records. Query values bind to parameters by their UriTemplate variable names.
 */
using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Transactions;
using System.Windows.Forms;
using System;

namespace SyreZa
{
    /// <summary>
    /// The REST contract of FWImportService: one operation per public method, named by its UriTemplate.
    /// </summary>
    [ServiceContract]
    public partial interface IFWImportInterface
    {
        [OperationContract]
        [WebGet(UriTemplate = "DownloadExcelImportFormat?master_type={master_type}&format_id={format_id}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DownloadExcelImportFormat(LANRERIAMenuMaster master_type, string format_id);

        [OperationContract]
        [WebGet(UriTemplate = "GetExcelColumnMapping?vtype={vtype}&format_name={format_name}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetExcelColumnMapping(LANRERIAMenuMaster vtype, string format_name);

        /// <summary>
        /// Bare body style makes the posted JSON array the whole mapping list, while vtype and
        /// format_name come only from the query string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveExcelColumnMapping?vtype={vtype}&format_name={format_name}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveExcelColumnMapping(LANRERIAMenuMaster vtype, string format_name, List<LANRERIAWebExcelColumnMapping> lstExcelColumnMapping);

        /// <summary>
        /// A GET carries no body, so json_data must travel URL-encoded in the query string and
        /// arrives as one raw string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Import_Master?master_type={master_type}&format_name={format_name}&json_data={json_data}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Import_Master(LANRERIAMenuMaster master_type, string format_name, string json_data);
    }
}
