/*
 * Carries a point-of-sale invoice as a data contract. It holds the common header, billing and
 * document extras, item lines and tender rows, plus brand, godown, counter and salesman. POSParty
 * names the party, CashCredit and SaleMode are enums from FCAIntUtility, and HoldBill is a plain
 * flag.
 */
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
        public LANRERIAWebDocumentExtraInfo DocumentExtraInfo = new LANRERIAWebDocumentExtraInfo();
        [DataMember]
        public List<LANRERIAWebTenderDetail> TenderDetail = new List<LANRERIAWebTenderDetail>();
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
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
