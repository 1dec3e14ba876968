/*
 * Holds a PF challan for one month and year as plain fields, not a data contract. It records
 * counts and wages under AC1, AC10 and AC21, the charge and contribution amounts, and the bank,
 * cheque and payment mode. IsValid checks the period, and three builders derive the voucher
 * exception, voucher number and authorization inputs from CommonInfo.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebPFChallanInfo
    {
        /// <summary>
        /// Each pair is a head count (int) and a wage total (double) under the same AC prefix.
        /// </summary>
        public int AC10_Nos;
        public double AC10_Wages;
        public int AC1_Nos;
        public double AC1_Wages;
        public int AC21_Nos;
        public double AC21_Wages;
        public LANRERIAPFChallanAccountAmount AdministrationCharges = new LANRERIAPFChallanAccountAmount();
        public IDName Bank = new IDName();
        public string ChequeNo = string.Empty;
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public LANRERIAPFChallanAccountAmount EmployeeContribution = new LANRERIAPFChallanAccountAmount();
        public LANRERIAPFChallanAccountAmount EmployerContribution = new LANRERIAPFChallanAccountAmount();
        public LANRERIAPFChallanAccountAmount InspectionCharges = new LANRERIAPFChallanAccountAmount();
        public LANRERIAPFChallanAccountAmount Interest = new LANRERIAPFChallanAccountAmount();
        public LANRERIAPFChallanAccountAmount MiscCharges = new LANRERIAPFChallanAccountAmount();
        public int Month;
        public CashCheque PaymentMode;
        public LANRERIAPFChallanAccountAmount PenaltyCharges = new LANRERIAPFChallanAccountAmount();
        public string SerialNo = string.Empty;
        public int Year;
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
        /// Unlike the exception input, VDate is converted here from CommonInfo's string to a
        /// DateTime. Prefix, Num and Suffix are passed separately rather than combined.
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
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
        /// <summary>
        /// Checks the fields a save cannot go without; the menu names the form that asks.
        /// </summary>
        public LANRERIAServiceRetObject IsValid(LANRERIAMenuMaster MenuType)
        {
            // Month must be 1 to 12 and Year at least 1900. Month is tested first, so Month 0 with
            // Year 1800 reports only the month. Example: Month 12 with Year 2000 passes and
            // returns Success with an empty message.
            if (Month < 1 || Month > 12)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Month");
            }
            if (Year < 1900)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Year");
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, string.Empty);
        }
    }
}
