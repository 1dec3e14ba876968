/*
 * Holds one journal voucher as a data contract: the shared transaction header, currency and
 * conversion rate, party and sub-party, bill and tax amounts with a tax code, the ledger detail
 * lines, a posting option and TDS details.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebSPJournalVoucherInfo
    {
        /// <summary>
        /// A double with no initializer, so it is zero until set; nothing here checks it against
        /// Currency.
        /// </summary>
        [DataMember]
        public double ConvRate;
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public double BillAmount;
        /// <summary>
        /// Starts as an empty list, so lines can be added without a null check.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocLedgerDetail> Detail = new List<LANRERIAWebDocLedgerDetail>();
        [DataMember]
        public LANRERIAPostingOption PostingOption;
        [DataMember]
        public double TaxAmount;
        [DataMember]
        public IDName Taxcode = new IDName();
        [DataMember]
        public LANRERIAWebTDSInfo TDSInfo = new LANRERIAWebTDSInfo();
    }
}
