/*
 * Carries a cash or bank voucher for serialization: the payment voucher type, the cash/bank ledger
 * and sub-ledger it posts against, and the ledger rows in Detail. It also names the branch and
 * division on whose behalf it is made. The shared transaction header sits in CommonInfo, and the
 * cheque print format is picked as an id-name pair.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebCashBankVoucherInfo
    {
        [DataMember]
        public FCAPaymentVoucherType PaymentVoucherType;
        [DataMember]
        public IDName ChequePrintFormat = new IDName();
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<LANRERIAWebDocLedgerDetail> Detail = new List<LANRERIAWebDocLedgerDetail>();
        [DataMember]
        public IDName CBLedger = new IDName();
        [DataMember]
        public IDName OnBehalfOfBranch = new IDName();
        [DataMember]
        public IDName OnBehalfOfDivision = new IDName();
        [DataMember]
        public IDName CBSubLedger = new IDName();
        [DataMember]
        public LANRERIAPostingOption BankPosting;
        [DataMember]
        public LANRERIAWebAttributes CBAttribute = new LANRERIAWebAttributes();
    }
}
