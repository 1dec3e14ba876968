/*
 * Promotion offer kinds numbered 1 to 25 with no 0 member, so an unset field matches none of them.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPromoOffer
    {
        OfferIndividualItemWiseFixAmount = 1,
        OfferIndividualItemWisePerentage = 2,
        FreeBeeItem = 3,
        FreeItemWithFixRate = 4,
        FreeItemWithDiscount = 5,
        FreeItem = 6,
        FreeWithRate = 7,
        BillPercentWiseFreeItem = 8,
        BulkFreeItem = 9,
        FreePercent = 10,
        LowestFreePercent = 11,
        HighestFreePercent = 12,
        DistributeFreePercent = 13,
        Free = 14,
        FreeAmount = 15,
        BulkRateDiscount = 16,
        OfferWithFixAmount = 17,
        FreeItemWithFixAmount = 18,
        ItemWisePointValue = 19,
        ItemPointValue = 20,
        /// <summary>
        /// Members 21 to 25 take price and quantity from a party's earlier sales, by visit, month
        /// or year as each name states.
        /// </summary>
        PartyLastVisitPriceAndQuantity = 21,
        PartyAllLastSalesPriceAndQty = 22,
        PartycurrentMonthPriceAndLastYearQty = 23,
        PartyCurrentMonthPriceAndQuantity = 24,
        PartyLastMonthPriceAndCurrentMonthQty = 25
    }
}
