/*
 * Two rate lookups by branch and item, one without and one with the party; no member is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIARatePrefrence
    {
        Branch_Item_NoParty = 1,
        Branch_Item_Party = 2
    }
}
