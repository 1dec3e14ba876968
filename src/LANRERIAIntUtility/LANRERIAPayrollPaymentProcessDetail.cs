/*
 * One employee's row in a payroll payment run: ten attribute IDs, ledger and sub-ledger IDs, the
 * net salary and cheque details, with employee columns in EmpInfo. String IDs default to empty and
 * numbers default to 0.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayrollPaymentProcessDetail
    {
        public string AttribID1 = string.Empty;
        public string AttribID10 = string.Empty;
        public string AttribID2 = string.Empty;
        public string AttribID3 = string.Empty;
        public string AttribID4 = string.Empty;
        public string AttribID5 = string.Empty;
        public string AttribID6 = string.Empty;
        public string AttribID7 = string.Empty;
        public string AttribID8 = string.Empty;
        public string AttribID9 = string.Empty;
        public string ChequeDate = string.Empty;
        /// <summary>
        /// A double here, while LANRERIAPayrollProcessDetail keeps ChequeNo as a string.
        /// </summary>
        public double ChequeNo;
        public string EmpID = string.Empty;
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string GLID = string.Empty;
        public string ID = string.Empty;
        public double NetSalary;
        public string SLID = string.Empty;
    }
}
