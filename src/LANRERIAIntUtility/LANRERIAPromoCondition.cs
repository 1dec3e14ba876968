/*
 * Promotion conditions. NONE is 0, the default, and the others run from StandardBuy to ValueWise.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPromoCondition
    {
        NONE = 0,
        StandardBuy = 1,
        BuyGetAtQtyLimit = 2,
        BuyGetAtAmountLimit = 3,
        AmountQtyWise = 4,
        AmountWise = 5,
        SlabWise = 6,
        ValueWise = 7
    }
}
