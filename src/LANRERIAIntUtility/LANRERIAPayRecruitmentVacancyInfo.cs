/*
 * Describes a recruitment vacancy on the shared CommonInfo header: who raised it, where it sits
 * (department, designation, category, grade, circle, zone, location), how many posts, the job
 * description and whether it is closed. The InputFor methods draw only on CommonInfo, each
 * returning a new request object for voucher authorization, numbering or exceptions. The vacancy
 * fields do not affect them.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayRecruitmentVacancyInfo
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public IDName RaisedBy = new IDName();
        public IDName Department = new IDName();
        public IDName Designation = new IDName();
        public IDName Category = new IDName();
        public IDName Grade = new IDName();
        public IDName Circle = new IDName();
        public IDName Zone = new IDName();
        public IDName Location = new IDName();
        /// <summary>
        /// The number of posts as an int; it is 0 when not set and is not range-checked here.
        /// </summary>
        public int Nos;
        public string JobDescription = string.Empty;
        /// <summary>
        /// False by default, so a new vacancy starts open.
        /// </summary>
        public bool Closed;
        public string Remark = string.Empty;
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            // The numbering input takes a DateTime, so the string date is parsed here.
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
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }
    }
}
