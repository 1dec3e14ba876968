using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPOSInvoiceInfo
    {
        [DataMember]
        public LANRERIABillingInfo BillingInfo = new LANRERIABillingInfo();
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public string DocumentExtraInfo = string.Empty;
        [DataMember]
        public List<LANRERIAWebTenderDetail> TenderDetail = new List<LANRERIAWebTenderDetail>();
        [DataMember]
        public List<object> Detail = new List<object>();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName POSParty = new IDName();
        [DataMember]
        public FCAPOSCashCredit CashCredit;
        [DataMember]
        public FCAPOSSaleMode SaleMode;
        [DataMember]
        public IDName Counter = new IDName();
        [DataMember]
        public IDName Salesman = new IDName();
        [DataMember]
        public bool HoldBill;
    }
}
