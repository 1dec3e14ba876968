using System.Collections.Generic;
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

        [DataMember]
        public string Queries = string.Empty;

        [DataMember]
        public byte[] DocumentFile = null;

        [DataMember]
        public List<byte[]> ListDocumentFile = null;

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
