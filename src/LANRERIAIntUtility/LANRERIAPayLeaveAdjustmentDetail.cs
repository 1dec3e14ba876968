/*
 * One leave-adjustment row with employee, leave, adjustment type, days, rate and amount. Amount is
 * not derived from Days and Rate here, so each one is set separately.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayLeaveAdjustmentDetail
    {
        public LANRERIALeaveAdjustmentType AdjustmentType;
        public double Amount;
        public double Days;
        public IDName Employee = new IDName();
        public string ID = string.Empty;
        public IDName Leave = new IDName();
        public double Rate;
        public string Remark = string.Empty;
    }
}
