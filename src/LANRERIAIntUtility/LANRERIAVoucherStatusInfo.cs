using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // A document's status as its common info holds it: the LANRERIAWebVoucherStatusInfo that the display code takes
    // (DocumentStatus), with the approval and read-only state beside it.
    [DataContract]
    public partial class LANRERIAVoucherStatusInfo : LANRERIAWebVoucherStatusInfo
    {
        [DataMember]
        public LANRERIAApprovalStatus ApprovalStatus;
        [DataMember]
        public bool isDocumentReadOnly;
        [DataMember]
        public string ReadOnlyReason = string.Empty;
        [DataMember]
        public string DocumentStatusString = string.Empty;
        [DataMember]
        public string ApprovalStatusString = string.Empty;
    }
}
