/*
 * Thirteen stock valuation methods numbered 1 to 13. None is 0, so a default-initialised field
 * names no method and must be set.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAStockValuation
    {
        FIFO = 1,
        Consumption = 2,
        WeightedAvg = 3,
        LIFO = 4,
        SODIOFO = 5,
        LASODIOFO = 6,
        EOQ = 7,
        FIFOBILL = 8,
        FIFOWITHSTKJOURNAL = 9,
        ItemMasterBased = 10,
        StandardCost = 11,
        SalesItemMasterBased = 12,
        PurchaseItemMasterBased = 13
    }
}
