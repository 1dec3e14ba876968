/*
 * Ways a leave period is given, numbered 0 to 5, with AsPeriod as the default.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIALeavePeriodType
    {
        AsPeriod = 0,
        DateDescriTrans = 1,
        FromDate1Date2 = 2,
        FromDateToDate = 3,
        FullDay = 4,
        Resign = 5,
    }
}
