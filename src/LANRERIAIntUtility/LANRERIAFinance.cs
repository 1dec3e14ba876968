/*
 * Finance switches and options for the whole setup, kept as one serialized record: mostly
 * LANRERIAYesNo flags, with option types for budgets, tax rate reduction, TDS rounding,
 * outstanding tracking, extra cost allocation, cash discount and bank reconciliation, and
 * MaxCashPayment as the only number.
 */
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
        public LANRERIAYesNo PostFinancialsForInventory;
        /// <summary>
        /// ManageExpenseBudget and ManageRevenueBudget share LANRERIABudgetConfiguration, so both
        /// accept the same options; the sales and purchase ReduceRate pair likewise share one type.
        /// </summary>
        [DataMember]
        public LANRERIABudgetConfiguration ManageExpenseBudget;
        [DataMember]
        public LANRERIAYesNo PostUnAuthorizedFinancial;
        [DataMember]
        public LANRERIAPartyCreditDaysCheckingBasedOn PartyCreditDaysCheckingBasedOn;
        [DataMember]
        public LANRERIAYesNo UseBankReceiptPaymentAsJournal;
        [DataMember]
        public LANRERIAPartyAdvanceControlThroughOrder PartyAdvanceControlThroughOrder;
        [DataMember]
        public LANRERIAYesNo ManagePartyReconciliation;
        [DataMember]
        public LANRERIABudgetConfiguration ManageRevenueBudget;
        [DataMember]
        public LANRERIAYesNo UseLCForCustomer;
        [DataMember]
        public LANRERIAYesNo UseLCForVendor;
        [DataMember]
        public LANRERIAYesNo TemplateBasedDiscountStructureInSales;
        [DataMember]
        public LANRERIAReduceRate ReduceRateByTaxRateInSales;
        [DataMember]
        public LANRERIAReduceRate ReduceRateByTaxRateInPurchase;
        [DataMember]
        public LANRERIAYesNo TDSApplicable;
        [DataMember]
        public LANRERIAYesNo TCSTaxApplicable;
        [DataMember]
        public LANRERIARoundOFF TDSRoundOff;
        [DataMember]
        public LANRERIAPurchaseExtraCostAllocationMethod PurchaseExtraCostAllocationMethod;
        /// <summary>
        /// Some member names differ from their types, as BillWiseOutstanding holds a
        /// LANRERIADocWiseOutstanding; serialization uses the member name, so renaming one changes
        /// the contract.
        /// </summary>
        [DataMember]
        public LANRERIADocWiseOutstanding BillWiseOutstanding;
        [DataMember]
        public LANRERIABalanceFigure DisplayBalanceWith;
        [DataMember]
        public LANRERIAPartyWiseOutstanding BillWiseOutstandingAt;
        [DataMember]
        public LANRERIAYesNo BillsOSAllowNegativeAdjustment;
        /// <summary>
        /// A plain double with no range check here; a new instance holds 0.
        /// </summary>
        [DataMember]
        public double MaxCashPayment;
        [DataMember]
        public LANRERIACashDiscountOnBill CashDiscountOnBill;
        [DataMember]
        public LANRERIABankReconciallationOption BankReconciallationOption;
    }
}
