/*
 * One employee's return from sanctioned leave: the leave application, sanctioned days and dates,
 * resume date and reason. The dates are held as strings.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAReportAfterLeaveDetail
    {
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string LeaveApplicationID = string.Empty;
        public string Reason = string.Empty;
        public string ResumeDate = string.Empty;
        public int SancDays;
        public string SancFrom = string.Empty;
        public string SancTo = string.Empty;
    }
}
