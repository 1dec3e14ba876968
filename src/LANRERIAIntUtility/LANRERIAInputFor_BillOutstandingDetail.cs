/*
 * Describes one voucher line for bill outstanding work: its amount and debit or credit side, the
 * party and sub-party, the branch and division with their To counterparts, the voucher ID, detail
 * ID, number and date, and the currency. Strings start empty, and numbers and enums start at 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAInputFor_BillOutstandingDetail
    {
        [DataMember]
        public double TotalAmount;
        [DataMember]
        public LANRERIADebitCreditMode VoucherDrCr;
        [DataMember]
        public LANRERIAMenuMaster VType;
        [DataMember]
        public string PartyID = string.Empty;
        [DataMember]
        public string ToBranchID = string.Empty;
        [DataMember]
        public string BranchID = string.Empty;
        [DataMember]
        public string ToDivisionID = string.Empty;
        [DataMember]
        public string DivisionID = string.Empty;
        [DataMember]
        public string VID = string.Empty;
        [DataMember]
        public string DetailID = string.Empty;
        [DataMember]
        public string CombineVoucherNumber = string.Empty;
        [DataMember]
        public string VDate = string.Empty;
        [DataMember]
        public string SubPartyID = string.Empty;
        /// <summary>
        /// ConvRate is 0, not 1, if the sender leaves it out.
        /// </summary>
        [DataMember]
        public double ConvRate;
        [DataMember]
        public string CurrencyID = string.Empty;
    }
}
