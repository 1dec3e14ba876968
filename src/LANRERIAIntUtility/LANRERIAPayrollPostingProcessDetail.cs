/*
 * One line from a payroll posting run, with branch, division, employee, ledger, sub-ledger and ten
 * attributes as IDName pairs, plus separate debit and credit amounts. Both amounts are independent
 * doubles that default to 0, and nothing here requires that only one of them is set.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayrollPostingProcessDetail
    {
        public IDName Attrib1 = new IDName();
        public IDName Attrib10 = new IDName();
        public IDName Attrib2 = new IDName();
        public IDName Attrib3 = new IDName();
        public IDName Attrib4 = new IDName();
        public IDName Attrib5 = new IDName();
        public IDName Attrib6 = new IDName();
        public IDName Attrib7 = new IDName();
        public IDName Attrib8 = new IDName();
        public IDName Attrib9 = new IDName();
        public IDName Branch = new IDName();
        public double CrAmount;
        public IDName Division = new IDName();
        public double DrAmount;
        public IDName Employee = new IDName();
        /// <summary>
        /// Empty unless a message is stored for this line.
        /// </summary>
        public string Error = string.Empty;
        public string ID = string.Empty;
        public IDName Ledger = new IDName();
        public IDName SubLedger = new IDName();
    }
}
