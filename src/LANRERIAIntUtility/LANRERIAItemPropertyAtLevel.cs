/*
 * Levels an item property can be set at, from 0 to 5, with ITEM as a second name for Item, value
 * 5.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAItemPropertyAtLevel
    {
        None = 0,
        Company = 1,
        Group = 2,
        NotRequired = 3,
        GroupLevel = 4,
        Item = 5,
        ITEM = Item
    }
}
