/*
 * Carries a tender save's document fields: the VID, VType, date and combined voucher number, a
 * NewMode flag, branch, division, counter and party IDs, the bill amount and a conversion rate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>The document a tender (payment-mode) detail is saved for.</summary>
    [DataContract]
    public class LANRERIAInputFor_SaveTender
    {
        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public string VDate = string.Empty;

        [DataMember]
        public string CombineVoucherNumber = string.Empty;

        /// <summary>
        /// NewMode is a bool, so it is false whenever it is omitted from a payload or left unset.
        /// </summary>
        [DataMember]
        public bool NewMode;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;

        [DataMember]
        public string CounterID = string.Empty;

        [DataMember]
        public string PartyID = string.Empty;

        [DataMember]
        public double BillAmount;

        [DataMember]
        public double ConvRate;
    }
}
