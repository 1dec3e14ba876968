/*
 * An employee's IT declaration for a Year. It holds the common fields, one HRA figure per month,
 * PF, TDS, cess, surcharge and taxable income, plus lists of income and deduction lines that each
 * carry their own approval. The whole record also has its own approval and remark.
 * SetDefaultValuesAndCleanData passes this object to PayrollInfoHelper.CleanData.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebITDeclarationInfo
    {
        public string ApprovalRemark = string.Empty;
        /// <summary>
        /// Approved is an int here and on every line, so the type does not limit it to two states.
        /// </summary>
        public int Approved;
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public List<LANRERIAWebITDeclarationDeductionDetail> DeductionDetail = new List<LANRERIAWebITDeclarationDeductionDetail>();
        public double EDUCess;
        public double EarningInterestOnSaving;
        public IDName Employee = new IDName();
        /// <summary>
        /// There are twelve separate HRA fields, one per month, rather than a list, so code that
        /// reads them must name each month.
        /// </summary>
        public double HRAApr;
        public double HRAAug;
        public double HRADec;
        public double HRAFeb;
        public double HRAJan;
        public double HRAJul;
        public double HRAJun;
        public double HRAMar;
        public double HRAMay;
        public double HRANov;
        public double HRAOct;
        public double HRASep;
        public List<LANRERIAWebITDeclarationIncomeDetail> IncomeDetail = new List<LANRERIAWebITDeclarationIncomeDetail>();
        public double PF;
        public double Surcharge;
        public double TDS;
        public double TaxableIncome;
        public string VDate = string.Empty;
        public int Year;
        /// <summary>
        /// Replaces missing strings and lists with empty ones before the save reads them.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            PayrollInfoHelper.CleanData(this);
        }
    }
}
