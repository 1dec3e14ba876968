/*
 * One row of an expense claim. It names the expense head, item, ledger and sub-ledger party, and
 * the invoice number and date. It holds the amount and taxable value, CGST, SGST and IGST rates
 * and amounts, and a single tax code, rate and amount. The class has no DataContract attribute, so
 * a DataContractSerializer takes all of its public fields. The initializers give non-null defaults
 * only when a row is built with new.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebExpenseClaimDetail
    {
        public double Amount;
        public LANRERIAWebAttributes Attribute = new LANRERIAWebAttributes();
        public double CGSTAmount;
        public double CGSTRate;
        public IDName ExpenseHead = new IDName();
        public string ID = string.Empty;
        public double IGSTAmount;
        public double IGSTRate;
        public string InvoiceDate = string.Empty;
        public string InvoiceNo = string.Empty;
        public IDName Item = new IDName();
        public IDName Ledger = new IDName();
        public string Remark = string.Empty;
        public LANRERIARowStatus RowStatus;
        public double SGSTAmount;
        public double SGSTRate;
        public IDName SubLedger_Party = new IDName();
        public double TaxAmount;
        public double TaxRate;
        public double Taxable;
        public IDName Taxcode = new IDName();
        /// <summary>
        /// Replaces missing strings and lists with empty ones before the save reads them.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            // Hands the whole row to PayrollInfoHelper.CleanData, which does all of this method's
            // work.
            PayrollInfoHelper.CleanData(this);
        }
    }
}
