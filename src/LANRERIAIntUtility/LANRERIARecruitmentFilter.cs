/*
 * ExcludeDeptWise is 0, so it is the value an unset field takes.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIARecruitmentFilter
    {
        ExcludeDeptWise = 0,
        ExcludeEmployeeWise = 1,
    }
}
