using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInBatchDetail
    {
        [DataMember]
        public double BatchInfo;

        [DataMember]
        public string ReceiptIssue = string.Empty;

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public string ItemID = string.Empty;

        [DataMember]
        public string SubItemID = string.Empty;
    }
}
