/*
 * Bases for a quantity or amount, from Percentage (1) to ByDocQty (6); no member is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAQuantityAmount
    {
        Percentage = 1,
        ByAmount = 2,
        ByBagQty = 3,
        ByGrossWt = 4,
        ByBoxQty = 5,
        ByDocQty = 6
    }
}
