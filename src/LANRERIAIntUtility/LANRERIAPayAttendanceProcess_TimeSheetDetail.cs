/*
 * Plain row pairing an employee's common columns with an ID and TimesheetMissing text; both
 * strings start empty, not null.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayAttendanceProcess_TimeSheetDetail
    {
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string ID = string.Empty;
        public string TimesheetMissing = string.Empty;
    }
}
