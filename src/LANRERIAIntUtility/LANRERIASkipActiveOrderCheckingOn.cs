/*
 * Where active-order checking is skipped. None is 0 and so is the default.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIASkipActiveOrderCheckingOn
    {
        None = 0,
        Both = 1,
        Transaction = 2
    }
}
