/*
 * Clearing states that start at 1; an unset field holds 0, which matches none of them.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPendingClear
    {
        Pending = 1,
        Reserved = 2,
        NotCleared = 3,
        Cleared = 4
    }
}
