/*
 * One leave line inside a leave application. It holds a leave code, from and to dates as strings,
 * days, rate and amount, the LeaveIn and LANRERIALeavePeriodType settings, and a reason.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLeaveApplicationDetail
    {
        public double Amount;
        public double Days;
        /// <summary>
        /// FromDate and ToDate are kept as raw strings; this class does not parse them or check
        /// their order.
        /// </summary>
        public string FromDate = string.Empty;
        public string ID = string.Empty;
        public IDName LeaveCode = new IDName();
        public LeaveIn LeaveIn;
        public LANRERIALeavePeriodType LeavePeriodType;
        public double Rate;
        public string Reason = string.Empty;
        public string ToDate = string.Empty;
    }
}
