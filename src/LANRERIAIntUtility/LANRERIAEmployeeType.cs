/*
 * Employee kinds valued 1 and 2; an unset value of 0 matches neither.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAEmployeeType
    {
        ConfirmedEmployee = 1,
        Vendor = 2
    }
}
