/*
 * Provisional expense loading options numbered 0 to 3, with NoValue as the default 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIALoadProvisionalExpenses
    {
        NoValue = 0,
        DAG = 1,
        D = 2,
        G = 3
    }
}
