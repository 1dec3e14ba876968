using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAVoucherStatusInfo
    {
        [DataMember]
        public string ApprovalStatus = string.Empty;
        [DataMember]
        public string isDocumentReadOnly = string.Empty;
        [DataMember]
        public string ReadOnlyReason = string.Empty;
        [DataMember]
        public string DocumentStatus = string.Empty;
        [DataMember]
        public string DocumentStatusString = string.Empty;
        [DataMember]
        public string ApprovalStatusString = string.Empty;
    }
}
