using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIAMenus
    {
        FullFinal = 0,
        LeaveEncash = 1,
        PayrollTransactionMultiple = 2,
    }
}
