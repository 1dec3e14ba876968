/*
 * One installment row of a loan application: InstallmentNo, a date kept as a string, the amount
 * and a row ID.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLoanApplicationDetail
    {
        public double Amount;
        public string Date = string.Empty;
        public string ID = string.Empty;
        public int InstallmentNo;
    }
}
