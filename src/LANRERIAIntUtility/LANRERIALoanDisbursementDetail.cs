/*
 * One employee loan from request to payout: loan, approval and total amounts, interest rate and
 * type, installment plan, cheque and bank details, and status.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIALoanDisbursementDetail
    {
        public double ApprovalAmount;
        public string ApprovalRemark = string.Empty;
        public IDName Bank = new IDName();
        /// <summary>
        /// Cheque and installment dates are kept as strings and start empty, so any parsing is left
        /// to the code that reads them.
        /// </summary>
        public string ChequeDate = string.Empty;
        public string ChequeNo = string.Empty;
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string FirstInstallmentDate = string.Empty;
        public int ForPeriod;
        /// <summary>
        /// ID is empty until the record is saved or loaded, and the IDName fields start as new
        /// objects.
        /// </summary>
        public string ID = string.Empty;
        public double InstallmentAmount;
        public double InterestRate;
        public LANRERIALoanInterestType InterestType;
        public double LoanAmount;
        public LANRERIARequitionStatus LoanStatus;
        public IDName LoanType = new IDName();
        public int NoOfInstallment;
        public CashCheque PaidBy;
        public LoanPayable Payable;
        public LoanPayoption Payoption;
        public string Purpose = string.Empty;
        public double TotalAmount;
    }
}
