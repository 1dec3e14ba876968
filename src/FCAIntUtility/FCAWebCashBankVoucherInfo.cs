/*
 * Holds one voucher as a data contract. It carries shared transaction info, its ledger lines in
 * Detail, a CB ledger and sub-ledger with attributes, the on-behalf-of branch and division, a
 * cheque print format, and two enum choices. Reference members start as empty objects when the
 * instance is built with new.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANRERIAIntUtility;

namespace FCAIntUtility
{
    [DataContract]
    public partial class FCAWebCashBankVoucherInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<FCAWebDocLedgerDetail> Detail = new List<FCAWebDocLedgerDetail>();
        [DataMember]
        public IDName CBLedger = new IDName();
        [DataMember]
        public IDName CBSubLedger = new IDName();
        [DataMember]
        public FCAWebAttributes CBAttribute = new FCAWebAttributes();
        [DataMember]
        public IDName OnBehalfOfBranch = new IDName();
        [DataMember]
        public IDName OnBehalfOfDivision = new IDName();
        /// <summary>
        /// BankPosting and PaymentVoucherType have no initializer, so they start at 0, a value that
        /// FCAPostingOption and FCAPaymentVoucherType do not name.
        /// </summary>
        [DataMember]
        public FCAPostingOption BankPosting;
        [DataMember]
        public IDName ChequePrintFormat = new IDName();
        [DataMember]
        public FCAPaymentVoucherType PaymentVoucherType;
    }
}
