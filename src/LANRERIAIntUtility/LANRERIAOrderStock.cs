/*
 * Order stock options numbered 1 to 4, so the default 0 has no name.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAOrderStock
    {
        Stock = 1,
        No = 2,
        Yes = 3,
        InStock = 4
    }
}
