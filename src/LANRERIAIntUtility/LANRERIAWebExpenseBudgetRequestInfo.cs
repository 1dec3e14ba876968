/*
 * Request for an expense budget, carried as a data contract: the shared transaction header, the
 * currency and its conversion rate, the requester, the payment mode, credit days, an advance and a
 * list of untyped detail rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebExpenseBudgetRequestInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public double ConvRate;
        [DataMember]
        public IDName RequestedBy = new IDName();
        [DataMember]
        public CashCheque PaymentMode;
        [DataMember]
        public int CreditDays;
        [DataMember]
        public double Advance;
        [DataMember]
        public List<object> Detail = new List<object>();
    }
}
