/*
 * One employee's processed month of attendance: day counts for the month, working days, paid days
 * and holidays; paid and unpaid leave; two leave benefits; overtime hours; four misc figures; and
 * two paid factors.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAMonthlyAttendanceProcessDetail
    {
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public double Holidays;
        public string ID = string.Empty;
        public double LeaveBenefit1;
        public double LeaveBenefit2;
        public double LeaveWithPay;
        public double LeaveWithoutPay;
        public double Misc1;
        public double Misc2;
        public double Misc3;
        public double Misc4;
        public double MonthDays;
        public double OTHours;
        public double PaidDays;
        public double PaidFactor;
        public double PaidFactorForLeaveAccrual;
        public double WorkingDays;
    }
}
