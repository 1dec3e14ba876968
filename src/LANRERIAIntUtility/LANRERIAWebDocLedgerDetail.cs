/*
 * Holds one ledger line of a web voucher as a data contract: the ledger with its debit/credit mode
 * and both amount fields, foreign-currency amount and conversion rate, party, sub-party,
 * sub-ledger and salesman references, cheque and bank details, TDS info, and attached claim,
 * advice and receipt objects. IsValid, in another part of this partial class, reads Ledger,
 * DebitAmount, CreditAmount, Party, SubParty and Sequence. The cash/bank voucher totals sum
 * DebitAmount and CreditAmount across its lines. ChequeDate and ClearingDate are kept as strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDocLedgerDetail
    {
        [DataMember]
        public string ChequeDate = string.Empty;
        [DataMember]
        public string Benificiery = string.Empty;
        [DataMember]
        public string ReferenceNo = string.Empty;
        [DataMember]
        public LANRERIAClaimForm ClaimForm = new LANRERIAClaimForm();
        [DataMember]
        public LANRERIAPaymentAdvice PaymentAdvice = new LANRERIAPaymentAdvice();
        [DataMember]
        public LANRERIAChequeReceipt ChequeReceipt = new LANRERIAChequeReceipt();
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Ledger = new IDName();
        /// <summary>
        /// The mode is stored beside both amount fields, and nothing here ties it to which of
        /// DebitAmount or CreditAmount is non-zero.
        /// </summary>
        [DataMember]
        public LANRERIADebitCreditMode DebitCredit;
        [DataMember]
        public double DebitAmount;
        [DataMember]
        public double CreditAmount;
        [DataMember]
        public double FCAmount;
        [DataMember]
        public string Narration = string.Empty;
        [DataMember]
        public IDName SubLedger = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public IDName Salesman = new IDName();
        [DataMember]
        public LANRERIAWebAttributes Attribute = new LANRERIAWebAttributes();
        [DataMember]
        public IDName ReversalBranch = new IDName();
        [DataMember]
        public IDName ReversalDivision = new IDName();
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public double ConversionRate;
        [DataMember]
        public LANRERIATDSInfo TDSInfo = new LANRERIATDSInfo();
        [DataMember]
        public IDName BankRef = new IDName();
        [DataMember]
        public string ChequeNo = string.Empty;
        /// <summary>
        /// IsValid uses this as the row number in its messages when it is called with a null input.
        /// </summary>
        [DataMember]
        public int Sequence;
        [DataMember]
        public string ClearingDate = string.Empty;
        [DataMember]
        public IDName AgainstOrder = new IDName();
        [DataMember]
        public LANRERIALedgerUIProperty LedgerUIProperty = new LANRERIALedgerUIProperty();
    }
}
