/*
 * Request for an automatic document number. It carries the voucher type and date, the branch,
 * division, brand, counter, godown and party IDs, a manual prefix, suffix and number, and a parent
 * code. Strings start empty rather than null, so a request built in code has no null members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebGetAutoDocumentNumberInputInfo
    {
        [DataMember]
        public string BranchID = string.Empty;
        [DataMember]
        public string BrandID = string.Empty;
        [DataMember]
        public string CounterID = string.Empty;
        [DataMember]
        public string DivisionID = string.Empty;
        [DataMember]
        public string GodownID = string.Empty;
        [DataMember]
        public string ManualPrefix = string.Empty;
        [DataMember]
        public string ManualSuffix = string.Empty;
        /// <summary>
        /// ManualNo is an int, so its unset value is 0 rather than missing.
        /// </summary>
        [DataMember]
        public int ManualNo;
        [DataMember]
        public string PartyID = string.Empty;
        [DataMember]
        public string VoucherDate = string.Empty;
        [DataMember]
        public LANRERIAMenuMaster VoucherType;
        [DataMember]
        public int PrefixDependOnUIIndex;
        [DataMember]
        public string ParentCode = string.Empty;
    }
}
