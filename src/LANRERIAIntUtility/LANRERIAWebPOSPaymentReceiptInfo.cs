/*
 * Carries one point-of-sale payment receipt as a data contract: the shared voucher header in
 * CommonInfo, the counter and party, a credit note, the payment type, a ledger and sub-ledger
 * pair, and the balance and paid amounts as doubles.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPOSPaymentReceiptInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Counter = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName CreditNote = new IDName();
        [DataMember]
        public FCAPOSPaymentType PaymentType;
        [DataMember]
        public IDName Ledger = new IDName();
        [DataMember]
        public IDName SubLedger = new IDName();
        [DataMember]
        public double Balance;
        [DataMember]
        public double PaidAmount;
    }
}
