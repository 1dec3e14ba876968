/*
 * Holds an employee's trouble ticket (the employee, issue category, reported issue and HR update)
 * along with shared transaction data, and hands itself to shared helpers for JSON output and
 * cleanup.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebEmployeeTroubleTicketInfo
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public IDName Employee = new IDName();
        public string HRUpdate = string.Empty;
        public IDName IssueCategory = new IDName();
        public string IssueReported = string.Empty;
        public string ClassToJson()
        {
            // Serializes the whole object, including CommonInfo and both IDName fields, through
            // the shared converter.
            return LANRERIAConvert.ClassToJson(this);
        }
        /// <summary>
        /// Replaces missing strings and lists with empty ones before the save reads them.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            PayrollInfoHelper.CleanData(this);
        }
    }
}
