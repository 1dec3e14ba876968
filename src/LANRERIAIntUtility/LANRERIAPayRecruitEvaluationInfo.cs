/*
 * Holds one candidate's evaluation for a vacancy on top of the shared CommonInfo header. It
 * records the review level, result, reviewer, who was present, the offered salary and
 * per-criterion scores. The InputFor methods build new request objects for voucher authorization,
 * numbering and exceptions from CommonInfo only, so that header must be complete before they are
 * called.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayRecruitEvaluationInfo
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public IDName Vacancy = new IDName();
        public IDName Candidate = new IDName();
        /// <summary>
        /// A plain int with no range check here; it is 0 when not set.
        /// </summary>
        public int ReviewLevel;
        public RecruitResultStatus Result;
        public IDName Reviewby = new IDName();
        public string InPresence = string.Empty;
        /// <summary>
        /// Defaults to 0, and nothing here ties it to the scores in lstDetail.
        /// </summary>
        public double OfferedSalary;
        public string Remark = string.Empty;
        public List<LANRERIAPayEvaluationScoreDetail> lstDetail = new List<LANRERIAPayEvaluationScoreDetail>();
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            // Converted to a DateTime for numbering, unlike the string VDate that the exception
            // request below receives.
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
