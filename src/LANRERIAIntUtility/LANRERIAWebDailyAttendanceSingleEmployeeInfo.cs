/*
 * Carries one employee's attendance for one day: the day type, the employee lookup and code, leave
 * or tour ids, and punch-in and punch-out details. It is not a data contract; ClassToJson hands
 * the whole object to LANRERIAConvert for JSON, and IsValid checks it before a save.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebDailyAttendanceSingleEmployeeInfo
    {
        public string Date = string.Empty;
        public LANRERIAPresence DayType;
        public IDName Employee = new IDName();
        public string Employee_Code = string.Empty;
        public string LeaveCodeID = string.Empty;
        public string TourID = string.Empty;
        public LANRERIAWebAttendancePunchInfo in_info = new LANRERIAWebAttendancePunchInfo();
        public LANRERIAWebAttendancePunchInfo out_info = new LANRERIAWebAttendancePunchInfo();
        public string ClassToJson()
        {
            return LANRERIAConvert.ClassToJson(this);
        }
        /// <summary>
        /// Checks the fields a save cannot go without; the menu names the form that asks.
        /// </summary>
        public LANRERIAServiceRetObject IsValid(LANRERIAMenuMaster MenuType)
        {
            // Employee is checked before Date, so when both are missing only the employee error
            // comes back. A null Employee is caught before its id is read.
            if (Employee == null || string.IsNullOrWhiteSpace(Employee.id))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Employee");
            }
            if (string.IsNullOrWhiteSpace(Date))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Date");
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, string.Empty);
        }
    }
}
