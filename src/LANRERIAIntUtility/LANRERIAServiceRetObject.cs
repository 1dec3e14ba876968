using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What every service operation returns: the return code (8000 is success), a message, the data as JSON
    /// and, where a job gives files back, their bytes.
    /// </summary>
    [DataContract]
    public class LANRERIAServiceRetObject
    {
        [DataMember]
        public LANRERIAServiceError ReturnCode = LANRERIAServiceError.Error;

        [DataMember]
        public LANRERIASubErrorCode SubErrorCode;

        [DataMember]
        public string Message = string.Empty;

        [DataMember]
        public string JsonDataTable = string.Empty;

        [DataMember]
        public string JsonDataTableExtn = string.Empty;

        /// <summary>Further result tables of a job (e.g. a report's column and grand totals).</summary>
        [DataMember]
        public string JsonDataTableExtn2 = string.Empty;

        [DataMember]
        public string JsonDataTableExtn3 = string.Empty;

        /// <summary>The ID (or name, number) a job made or found: a saved record's ID, a file name, a count.</summary>
        [DataMember]
        public string IDValue = string.Empty;

        /// <summary>The XML schema of a result data set, so a caller can lay out its columns when no rows came back.</summary>
        [DataMember]
        public string DatasetSchema = string.Empty;

        [DataMember]
        public string Queries = string.Empty;

        [DataMember]
        public byte[] DocumentFile = null;

        [DataMember]
        public List<byte[]> ListDocumentFile = null;

        public void WriteDatasetSchema(DataSet ds)
        {
            DatasetSchema = ds == null ? string.Empty : ds.GetXmlSchema();
        }

        public LANRERIAServiceRetObject()
        {
        }

        public LANRERIAServiceRetObject(LANRERIAServiceError returnCode)
        {
            ReturnCode = returnCode;
        }

        public LANRERIAServiceRetObject(LANRERIAServiceError returnCode, string message)
        {
            ReturnCode = returnCode;
            Message = message;
        }

        public LANRERIAServiceRetObject(LANRERIAServiceError returnCode, string message, LANRERIASubErrorCode subErrorCode)
        {
            ReturnCode = returnCode;
            Message = message;
            SubErrorCode = subErrorCode;
        }
    }
}
