/*
 * Criteria for choosing employees: each IDs member lists IDs for one dimension as a string, plus a
 * salary or wages choice.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAEmployeeFilter
    {
        /// <summary>
        /// Each is empty by default; nothing here parses them, so their format is set by the code
        /// that reads them.
        /// </summary>
        public string BranchIDs = string.Empty;
        public string CategoryIDs = string.Empty;
        public string DepartmentIDs = string.Empty;
        public string DeptSectionIDs = string.Empty;
        public string DesignationIDs = string.Empty;
        public string DivisionIDs = string.Empty;
        public string EmployeeIDs = string.Empty;
        public string GradeIDs = string.Empty;
        public string ReportingToIDs = string.Empty;
        public LANRERIASalaryWages SalaryWages;
        public string ShiftIDs = string.Empty;
    }
}
