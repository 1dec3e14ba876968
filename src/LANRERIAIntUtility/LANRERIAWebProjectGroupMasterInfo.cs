/*
 * Holds a project group master: the shared master header plus three ledger and sub-ledger pairs,
 * namely a main pair, a return pair and an unbilled-sales pair.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebProjectGroupMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public IDName Ledger = new IDName();
        [DataMember]
        public IDName SubLedger = new IDName();
        /// <summary>
        /// Each ledger and its sub-ledger are two separate IDName fields, so setting one never sets
        /// the other.
        /// </summary>
        [DataMember]
        public IDName ReturnLedger = new IDName();
        [DataMember]
        public IDName ReturnSubLedger = new IDName();
        [DataMember]
        public IDName UnbilledSalesLedger = new IDName();
        [DataMember]
        public IDName UnbilledSalesSubLedger = new IDName();
    }
}
