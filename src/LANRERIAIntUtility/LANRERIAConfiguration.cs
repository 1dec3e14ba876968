using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAConfiguration
    {
        [DataMember]
        public string LoanDeductionApplicable = string.Empty;
        [DataMember]
        public string FinanceDedApplicable = string.Empty;
        [DataMember]
        public string IncentiveApplicable = string.Empty;
        [DataMember]
        public string LeaveSlabBenifit = string.Empty;
        [DataMember]
        public string OverTimeApplicable = string.Empty;
        [DataMember]
        public string AttendanceSystem = string.Empty;
        [DataMember]
        public string AutoResumeStatusAfterLeave = string.Empty;
        [DataMember]
        public string LeaveDeductionBasedOn = string.Empty;
        [DataMember]
        public string NoOfFixedDays = string.Empty;
        [DataMember]
        public string SuppressHolidayWOffFor = string.Empty;
        [DataMember]
        public string PostingGLBasedOn = string.Empty;
        [DataMember]
        public string TimeSheetAttribute = string.Empty;
        [DataMember]
        public string PayrollCutoffDate = string.Empty;
        [DataMember]
        public string LeaveBenefit1 = string.Empty;
        [DataMember]
        public string LeaveBenefit2 = string.Empty;
        [DataMember]
        public string SameRuleForLateInEarlyOut = string.Empty;
        [DataMember]
        public string CommonWeeklyOff = string.Empty;
        [DataMember]
        public string ManageManpowerPlanning = string.Empty;
        [DataMember]
        public string ManpowerKeyComponents = string.Empty;
        [DataMember]
        public string RecruitmentReviewLevel = string.Empty;
        [DataMember]
        public string ChildLabourAge = string.Empty;
        [DataMember]
        public string OverTime = string.Empty;
        [DataMember]
        public string PayrollLockUpto = string.Empty;
    }
}
