/*
 * Ways to count the days in a month, valued 1 to 3; zero is unnamed.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIADaysInMonth
    {
        ActualMonthDays = 1,
        UserDefinitionMonthDays = 2,
        MonthDaysWithHoliday = 3
    }
}
