/*
 * Party advance control modes numbered 0 to 3, with lowercase none as a second name for None.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPartyAdvanceControlThroughOrder
    {
        None = 0,
        BothSalePurchase = 1,
        SaleBased = 2,
        PurchaseBased = 3,
        none = None
    }
}
