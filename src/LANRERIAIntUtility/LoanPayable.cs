/*
 * How often a loan is repaid: Monthly (0), Quarterly, HalfYearly, Yearly, Lumpsum (4), and
 * OddEvenEqualMonth (5).
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LoanPayable
    {
        Monthly = 0,
        Quarterly = 1,
        HalfYearly = 2,
        Yearly = 3,
        Lumpsum = 4,
        OddEvenEqualMonth = 5,
    }
}
