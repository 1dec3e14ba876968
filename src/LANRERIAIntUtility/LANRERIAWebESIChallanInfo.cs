/*
 * Carries an ESI challan: the period, employee and employer shares and percentages, wages, payment
 * details and the common voucher info. From that common info it builds the inputs for the voucher
 * exception, voucher number and authorization lookups. IsValid checks the period before a save.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebESIChallanInfo
    {
        public IDName Bank = new IDName();
        public string ChequeNo = string.Empty;
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public double EmployeeAmount;
        public double EmployeePer;
        public double EmployerAmount;
        public double EmployerPer;
        public int Month;
        public int NoOfEmployee;
        public CashCheque PaymentMode;
        public string SerialNo = string.Empty;
        public double Total;
        public double TotalWages;
        public int Year;
        public string ClassToJson()
        {
            return LANRERIAConvert.ClassToJson(this);
        }
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            // CommonInfo.VDate is held as a string and parsed here, while the exception input
            // takes it unparsed. The target field is spelled DivisonID.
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
        /// Authorization info is built from the challan's CommonInfo, unlike the master classes,
        /// which pass none.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
        /// <summary>
        /// Checks the fields a save cannot go without; the menu names the form that asks.
        /// </summary>
        public LANRERIAServiceRetObject IsValid(LANRERIAMenuMaster MenuType)
        {
            // Month must lie in 1 to 12, so 0 or 13 fails. It is checked before Year, so Month 13
            // with Year 1800 reports only Month.
            if (Month < 1 || Month > 12)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Month");
            }
            // Only a lower bound applies: 1899 fails, while 1900 and any later year pass.
            if (Year < 1900)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Year");
            }
            // Success carries an empty message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, string.Empty);
        }
    }
}
