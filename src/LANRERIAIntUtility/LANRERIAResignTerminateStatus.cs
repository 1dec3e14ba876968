/*
 * Valid (1) or EmployeeApplied (2); an unset field (0) is neither.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAResignTerminateStatus
    {
        Valid = 1,
        EmployeeApplied = 2
    }
}
