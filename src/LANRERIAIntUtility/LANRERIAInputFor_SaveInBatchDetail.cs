/*
 * One line of a batch save: the detail row ID, its item and sub-item, the BatchInfo to store
 * (built empty), and the ReceiptIssue direction, which is 0 if not set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInBatchDetail
    {
        [DataMember]
        public LANRERIABatchInfo BatchInfo = new LANRERIABatchInfo();

        [DataMember]
        public LANRERIAReceiptIssue ReceiptIssue;

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public string ItemID = string.Empty;

        [DataMember]
        public string SubItemID = string.Empty;
    }
}
