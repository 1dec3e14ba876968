/*
 * Loan application transaction for one employee. It holds requested and approved amounts, interest
 * rate and type, the installment plan, cheque or cash payment details, and a schedule of
 * installment rows in Detail. ClassToJson hands the whole object to LANRERIAConvert. The three
 * InputFor methods read only CommonInfo and build the same voucher exception, numbering and
 * authorization inputs as the leave application does.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLoanApplicationInfo
    {
        /// <summary>
        /// Amount, ApprovedAmount, InterestAmount, InstallmentAmount and TotalAmount are stored
        /// independently; nothing here keeps them consistent with each other or with the Detail
        /// rows.
        /// </summary>
        public double Amount;
        public double ApprovedAmount;
        public IDName Bank = new IDName();
        public string ChequeDate = string.Empty;
        public string ChequeNo = string.Empty;
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public List<LANRERIAWebLoanApplicationDetail> Detail = new List<LANRERIAWebLoanApplicationDetail>();
        public IDName Employee = new IDName();
        public string FirstInstallmentDate = string.Empty;
        public int ForMonths;
        public double InstallmentAmount;
        public double InterestAmount;
        public double InterestRate;
        public LANRERIALoanInterestType InterestType;
        public IDName LoanType = new IDName();
        /// <summary>
        /// NoofInstallment is not tied to Detail.Count; the two can differ.
        /// </summary>
        public int NoofInstallment;
        public CashCheque PaidBy;
        public LoanPayoption PayOption;
        public LoanPayable Payable;
        public string Purpose = string.Empty;
        public double TotalAmount;
        /// <summary>
        /// Returns the JSON text that LANRERIAConvert.ClassToJson produces for this instance.
        /// </summary>
        public string ClassToJson()
        {
            return LANRERIAConvert.ClassToJson(this);
        }
        /// <summary>
        /// VDate is copied as the original string. Branch and Division must be non-null, or reading
        /// their id throws a NullReferenceException.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }
        /// <summary>
        /// Converts VDate with LANRERIAConvert.ToDateTimeFromString and copies NewMode, ID and the
        /// VNo Prefix, Num and Suffix. The leave application class has the same mapping, so a
        /// change to one mapping likely belongs in both.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            input.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisonID = CommonInfo.Division.id;
            input.Prefix = CommonInfo.VNo.Prefix;
            input.Num = CommonInfo.VNo.Num;
            input.Suffix = CommonInfo.VNo.Suffix;
            return input;
        }
        /// <summary>
        /// Passes CommonInfo to the authorization info constructor, unlike the loan scheme master,
        /// which uses the parameterless one.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
