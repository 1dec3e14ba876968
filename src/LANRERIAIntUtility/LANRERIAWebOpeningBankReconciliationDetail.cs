/*
 * One uncleared entry of an opening bank reconciliation: the contra GL, SL, party and sub-party,
 * Amount with DrCr, cheque and bank references, Benificiery and Narration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebOpeningBankReconciliationDetail
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName ContraGL = new IDName();
        [DataMember]
        public IDName ContraSL = new IDName();
        [DataMember]
        public IDName ContraParty = new IDName();
        [DataMember]
        public IDName ContraSubParty = new IDName();
        [DataMember]
        public double Amount;
        /// <summary>
        /// DrCr is a bare int; this class does not limit which values it may take.
        /// </summary>
        [DataMember]
        public int DrCr;
        [DataMember]
        public string ChequeNo = string.Empty;
        /// <summary>
        /// ClearingDate is a string and stays empty for an entry whose clearing date is not set.
        /// </summary>
        [DataMember]
        public string ClearingDate = string.Empty;
        [DataMember]
        public string BankRef = string.Empty;
        [DataMember]
        public string Benificiery = string.Empty;
        [DataMember]
        public string Narration = string.Empty;
    }
}
