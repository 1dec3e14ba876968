/*
 * Ways to pick the items a setting covers, numbered 1 to 10, each value distinct.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAItemSetSelectedItemOption
    {
        ByProductCategory = 1,
        ByProductGroup = 2,
        ByProduct = 3,
        All = 4,
        Item = 5,
        ItemGroup = 6,
        ItemSubGroup = 7,
        SizeInfo = 8,
        ItemAttribute = 9,
        ApplyToAll = 10
    }
}
