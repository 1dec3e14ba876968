/*
 * One repayment option, InSalary, with MonthlyInstallment as an alias for the same value, 0.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LoanPayoption
    {
        InSalary = 0,
        MonthlyInstallment = InSalary,
    }
}
