/*
 * Scopes of employee data, from own data only up to application-wide.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAEmployeeData
    {
        OwnDataAndActiveHierarchy = 1,
        OnlyOwnData = 2,
        AllData = 3,
        Team = 4,
        ApplicationAll = 5
    }
}
