/*
 * How credit control applies; values start at 1, so a default 0 matches no name.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIACreditLimitApply
    {
        No = 1,
        Both = 2,
        CreditLimit = 3,
        CreditDays = 4,
        DaysOrLimit = 5
    }
}
