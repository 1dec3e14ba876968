using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAFinance
    {
        [DataMember]
        public string PostFinancialsForInventory = string.Empty;
        [DataMember]
        public string ManageExpenseBudget = string.Empty;
        [DataMember]
        public string PostUnAuthorizedFinancial = string.Empty;
        [DataMember]
        public string PartyCreditDaysCheckingBasedOn = string.Empty;
        [DataMember]
        public string UseBankReceiptPaymentAsJournal = string.Empty;
        [DataMember]
        public string PartyAdvanceControlThroughOrder = string.Empty;
        [DataMember]
        public string ManagePartyReconciliation = string.Empty;
        [DataMember]
        public string ManageRevenueBudget = string.Empty;
        [DataMember]
        public string UseLCForCustomer = string.Empty;
        [DataMember]
        public string UseLCForVendor = string.Empty;
        [DataMember]
        public string TemplateBasedDiscountStructureInSales = string.Empty;
        [DataMember]
        public string ReduceRateByTaxRateInSales = string.Empty;
        [DataMember]
        public string ReduceRateByTaxRateInPurchase = string.Empty;
        [DataMember]
        public string TDSApplicable = string.Empty;
        [DataMember]
        public string TCSTaxApplicable = string.Empty;
        [DataMember]
        public string TDSRoundOff = string.Empty;
        [DataMember]
        public string PurchaseExtraCostAllocationMethod = string.Empty;
        [DataMember]
        public string BillWiseOutstanding = string.Empty;
        [DataMember]
        public string DisplayBalanceWith = string.Empty;
        [DataMember]
        public string BillWiseOutstandingAt = string.Empty;
        [DataMember]
        public string BillsOSAllowNegativeAdjustment = string.Empty;
        [DataMember]
        public string MaxCashPayment = string.Empty;
        [DataMember]
        public string CashDiscountOnBill = string.Empty;
        [DataMember]
        public string BankReconciallationOption = string.Empty;
    }
}
