/*
 * Pairs an employee's common columns with salary info for one review row. Both parts are created
 * at construction, so neither starts null.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIASalaryReviewDetail
    {
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public LANRERIAEmployeeSalaryInfo SalaryInfo = new LANRERIAEmployeeSalaryInfo();
    }
}
