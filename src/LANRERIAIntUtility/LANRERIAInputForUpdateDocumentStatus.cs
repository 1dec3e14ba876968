/*
 * Names one voucher by VID and VType and carries the Remark and ActionDate for a change of its
 * status. ActionDate is text and starts empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAInputForUpdateDocumentStatus
    {
        [DataMember]
        public string VID = string.Empty;
        [DataMember]
        public LANRERIAMenuMaster VType;
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public string ActionDate = string.Empty;
    }
}
