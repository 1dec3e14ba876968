/*
 * The level a rate applies at, from Item (1) to SubUPC (5); no member is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIARateItemLevelOn
    {
        Item = 1,
        All_Level = 2,
        SubItem = 3,
        UPC = 4,
        SubUPC = 5
    }
}
