/*
 * Direction codes 1 to 4. IN and OUT are aliases of In (4) and Out (1).
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAServiceInOutType
    {
        Out = 1,
        Inward = 2,
        Display = 3,
        In = 4,
        IN = In,
        OUT = Out
    }
}
