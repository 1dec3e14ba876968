using System;

namespace Integration
{
    /// <summary>
    /// Result codes of the calls to outside systems (0 is success).
    /// </summary>
    public enum IntegrationReturnCode
    {
        Ok = 0,
        Nok = 1,
        Okay = Ok,
        success = Ok,
        OperationFailed = Nok
    }

    /// <summary>
    /// What a call to an outside system gives back: its code, a message, and the data it returned (JSON).
    /// </summary>
    public class IntegrationRetObject
    {
        public IntegrationReturnCode ReturnCode { get; set; }
        public string Message { get; set; }
        public string JsonDataTable { get; set; }
        public string IDValue { get; set; }

        public IntegrationRetObject()
        {
            Message = string.Empty;
            JsonDataTable = string.Empty;
            IDValue = string.Empty;
        }

        public IntegrationRetObject(IntegrationReturnCode returnCode, string message) : this()
        {
            ReturnCode = returnCode;
            Message = message ?? string.Empty;
        }
    }
}
