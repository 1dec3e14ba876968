/*
 * Bases for counting days in a leave deduction, from 0 to 10. Default is 0, and WORKING_DAYS is a
 * second name for WorkingDays, value 4.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIALeaveDeductionBasedOn
    {
        Default = 0,
        ExSunday = 1,
        WeeklyOff = 2,
        CalendarDays = 3,
        WorkingDays = 4,
        FixedDays = 5,
        DAYS = 6,
        DAYS_WORKING_DAYS = 7,
        UsePayrollDataSetup = 8,
        PayrollDays = 9,
        FixedNoOfDays = 10,
        WORKING_DAYS = WorkingDays
    }
}
