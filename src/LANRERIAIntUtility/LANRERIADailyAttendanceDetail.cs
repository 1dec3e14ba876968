/*
 * One employee's attendance for a day: the employee's columns in EmpInfo, actual and shift in and
 * out times as strings, presence status, worked hours, and leave and tour references.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIADailyAttendanceDetail
    {
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string ID = string.Empty;
        public string InDateTime = string.Empty;
        public string LeaveCodeID = string.Empty;
        public string OutDateTime = string.Empty;
        public LANRERIAPresence Presence;
        public string ShiftInDateTime = string.Empty;
        public string ShiftOutDateTime = string.Empty;
        /// <summary>
        /// TotalHours is a stored figure; nothing here works it out from the in and out strings.
        /// </summary>
        public double TotalHours;
        public string TourID = string.Empty;
    }
}
