/*
 * Holds one timesheet line: the activity and function, attributes, a description, the schedule
 * date as a string, and the hours.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebTimesheetDetail
    {
        public IDName Activity = new IDName();
        public LANRERIAWebAttributes Attribute = new LANRERIAWebAttributes();
        public string Description = string.Empty;
        public IDName Function = new IDName();
        public string ID = string.Empty;
        public double NormalHours;
        public double OTHours;
        public string ScheduleDate = string.Empty;
        /// <summary>
        /// TotalHours is stored as given and is not summed here from NormalHours and OTHours.
        /// </summary>
        public double TotalHours;
    }
}
