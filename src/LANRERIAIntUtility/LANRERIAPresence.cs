/*
 * Attendance states. Absent is 0, so an unset value reads as Absent.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPresence
    {
        Absent = 0,
        Leave = 1,
        Present = 2,
        Tour = 3,
        WeekOff = 4,
    }
}
