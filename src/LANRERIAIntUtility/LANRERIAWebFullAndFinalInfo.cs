/*
 * Settlement data for one employee under a ResignTerminateType. It holds days and amounts for
 * salary, leave, indemnity, added and deducted notification salary, bonus, loan and debits,
 * together with a net payable and a relieving date. Besides holding data, it builds the request
 * objects other steps take. The voucher exception and voucher number requests read the shared
 * CommonInfo header, and the authorization request wraps that header. IsValid gates a save.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebFullAndFinalInfo
    {
        public double AddNotificationSalaryAmount;
        public double AddNotificationSalaryDays;
        public double BonusAmount;
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public IDName Employee = new IDName();
        public double FinanceDebitsAmount;
        public double IndemnityAmount;
        public double IndemnityDays;
        /// <summary>
        /// Dates in this class are strings, as is CommonInfo.VDate; only the voucher date is
        /// converted, and only in InputFor_GetVoucherNumber.
        /// </summary>
        public string IndemnityPaidDate = string.Empty;
        public string LeavePaidDate = string.Empty;
        public double LeaveSalaryAmount;
        public double LeaveSalaryDays;
        public double LessNotificationSalaryAmount;
        public double LessNotificationSalaryDays;
        public double LoanAmount;
        /// <summary>
        /// NetPayable is stored as given; this class does not compute it from the additions and
        /// deductions above.
        /// </summary>
        public double NetPayable;
        public double OtherAdditionAmount;
        public double OtherDebitsAmount;
        public string OtherDebitsDescription = string.Empty;
        public string ReleivingDate = string.Empty;
        public LANRERIAResignTerminateType ResignTerminateType;
        public double SalaryAmount;
        public double SalaryDays;
        public bool StopInFinance;
        /// <summary>
        /// Builds the voucher exception lookup from the header; VDate passes through as the raw
        /// string. A null CommonInfo, Branch or Division throws a NullReferenceException here.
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
        /// Builds the number request from the header, the branch and division IDs, and the Prefix,
        /// Num and Suffix of VNo. NewMode and ID let the request tell a new document from an
        /// existing one.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            // The string must be in a form LANRERIAConvert.ToDateTimeFromString can read, since
            // this request takes a date value rather than text.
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
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
        /// <summary>
        /// Checks the fields a save cannot go without; the menu names the form that asks.
        /// </summary>
        public LANRERIAServiceRetObject IsValid(LANRERIAMenuMaster MenuType)
        {
            // Only Employee is checked. A null IDName, or an id that is empty or only whitespace,
            // fails with InvalidInput naming the field. MenuType is not read, so every form gets
            // the same check.
            if (Employee == null || string.IsNullOrWhiteSpace(Employee.id))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Employee");
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, string.Empty);
        }
    }
}
