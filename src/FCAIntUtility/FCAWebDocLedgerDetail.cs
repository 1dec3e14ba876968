/*
 * One ledger line of a voucher as a data contract. It holds the amounts, the currency and
 * conversion rate, cheque and reference text, and the ledger, party and sub-party it posts to.
 * Strings start empty and IDName members start as new objects, so a newly built line has no null
 * references.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANRERIAIntUtility;

namespace FCAIntUtility
{
    [DataContract]
    public partial class FCAWebDocLedgerDetail
    {
        [DataMember]
        public LANRERIAAttribute Attribute = new LANRERIAAttribute();
        [DataMember]
        public string ChequeNo = string.Empty;
        /// <summary>
        /// ChequeDate is text, not a DateTime, and nothing here parses or checks it.
        /// </summary>
        [DataMember]
        public string ChequeDate = string.Empty;
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public double ConversionRate;
        /// <summary>
        /// Starts at 0, which FCADebitCreditMode names Debit.
        /// </summary>
        [DataMember]
        public FCADebitCreditMode DebitCredit;
        [DataMember]
        public double DebitAmount;
        [DataMember]
        public double CreditAmount;
        [DataMember]
        public double FCAmount;
        [DataMember]
        public string Narration = string.Empty;
        [DataMember]
        public string ReferenceNo = string.Empty;
        [DataMember]
        public string TransID = string.Empty;
        [DataMember]
        public string Benificiery = string.Empty;
        [DataMember]
        public Guid ID;
        [DataMember]
        public IDName Ledger = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public string LedgerUIProperty = string.Empty;
    }
}
