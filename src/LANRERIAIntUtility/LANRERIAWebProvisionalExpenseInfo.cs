/*
 * Holds one provisional expense line: GL and SL, party and sub-party, a debit or credit mode with
 * both amounts, a foreign-currency amount and rate, cheque and bank details, a narration and GL
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebProvisionalExpenseInfo
    {
        [DataMember]
        public IDName Currency = new IDName();
        /// <summary>
        /// ConvRate, FCAmount, DebitAmount and CreditAmount are stored independently; nothing here
        /// computes one amount from another.
        /// </summary>
        [DataMember]
        public double ConvRate;
        [DataMember]
        public double FCAmount;
        [DataMember]
        public double CreditAmount;
        [DataMember]
        public double DebitAmount;
        [DataMember]
        public IDName GL = new IDName();
        [DataMember]
        public IDName SL = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        /// <summary>
        /// DebitCredit is an enum held apart from the two amounts, and nothing here ties it to
        /// which amount is filled.
        /// </summary>
        [DataMember]
        public LANRERIADebitCreditMode DebitCredit;
        [DataMember]
        public string ChequeNo = string.Empty;
        [DataMember]
        public string BankReference = string.Empty;
        [DataMember]
        public string Benificiery = string.Empty;
        [DataMember]
        public string Narration = string.Empty;
        /// <summary>
        /// ChequeDate is a string rather than a DateTime, so it keeps whatever format the sender
        /// used.
        /// </summary>
        [DataMember]
        public string ChequeDate = string.Empty;
        [DataMember]
        public LANRERIAWebAttributes GLAttributes = new LANRERIAWebAttributes();
    }
}
