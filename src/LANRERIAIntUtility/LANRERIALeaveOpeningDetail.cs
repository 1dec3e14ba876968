/*
 * Opening leave balance of one employee: the leave count, its amount and a paid factor, together
 * with the employee's common columns.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIALeaveOpeningDetail
    {
        public double BalanceAmount;
        public double BalanceLeave;
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public double PaidFactor;
    }
}
