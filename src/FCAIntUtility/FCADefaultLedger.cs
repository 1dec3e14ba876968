/*
 * Fixed codes for default ledgers, numbered 1 to 36 without gaps. No member has the value 0, so an
 * unassigned field of this type holds a value that matches no name.
 */
using System;

namespace FCAIntUtility
{
    public enum FCADefaultLedger
    {
        TransportationExpense = 1,
        TransportationSupplierAdditional = 2,
        Party = 3,
        ContraLedger = 4,
        Supplier = 5,
        ProcessPairParty = 6,
        ProcessParty = 7,
        DutyDrawBack_Ledger = 8,
        SalesPendingItemInTransition = 9,
        SalesPendingClaimInTransition = 10,
        SalesPendingClaimInTransition_Local = 11,
        DeliveredItemInTransitOnPurchaseProformaInvoice = 12,
        DeliveredClaimsInTransitOnPurchaseProformaInvoice = 13,
        DeliveredClaimsInTransitOnPurchaseProformaInvoice_Local = 14,
        /// <summary>
        /// WeightLossDiscount, WeightGainDiscount and AgainstWeightLossIncentiveDiscount each have
        /// a Supplier twin exactly 10 higher (15/25, 16/26, 17/27). Later pairs such as
        /// WTLossReducedInVoucher at 20 and its Supplier twin at 29 do not keep that offset.
        /// </summary>
        WeightLossDiscount = 15,
        WeightGainDiscount = 16,
        AgainstWeightLossIncentiveDiscount = 17,
        ExcessTransitLossCharges = 18,
        ShortTransitLossDebited = 19,
        WTLossReducedInVoucher = 20,
        ShortDamagePurchasedDebited = 21,
        WTLossDueToToleranceChargeableToCustomer_Local = 22,
        SalesWeightLossClaimWithInInvoice = 23,
        ExcessDamageChargesCredited = 24,
        WeightLossDiscountSupplier = 25,
        WeightGainDiscountSupplier = 26,
        AgainstWeightLossIncentiveDiscountSupplier = 27,
        ExcessTransitLossDebited = 28,
        WTLossReducedInVoucherSupplier = 29,
        ShortTransitLossCharges = 30,
        WTLossDueToToleranceChargeableToSupplier_Local = 31,
        BankExpenses = 32,
        SalesReturnAccount = 33,
        PurchaseReturnAccount = 34,
        SalesAccount = 35,
        PurchaseAccount = 36
    }
}
