/*
 * Document movement direction; OUT is an alias of Out, value 3.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIADocMovement
    {
        None = 0,
        Inward = 1,
        Outward = 2,
        Out = 3,
        In = 4,
        OUT = Out
    }
}
