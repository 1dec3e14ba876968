/*
 * One employee's row in a payroll process run, with bank, cheque number, paid days, overtime
 * hours, relieving date, status, and salary figures in SalaryInfo.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayrollProcessDetail
    {
        public IDName Bank = new IDName();
        public string ChequeNo = string.Empty;
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string ID = string.Empty;
        public double OTHours;
        public double PaidDays;
        public string ReleivingDate = string.Empty;
        public LANRERIAEmployeeSalaryInfo SalaryInfo = new LANRERIAEmployeeSalaryInfo();
        public string Status = string.Empty;
    }
}
