/*
 * Kinds of payroll posting. Depreciation is 0, so an unset field of this type reads as
 * Depreciation.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPayrollPostingType
    {
        Depreciation = 0,
        LeaveProvision = 1,
        LeaveProvisionManual = 2,
        PayrollPosting = 3,
        Perquisite = 4,
    }
}
