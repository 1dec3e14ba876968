/*
 * Holds payroll configuration: yes/no switches for loans, finance deductions, incentives, leave
 * benefits, overtime and manpower planning, along with the attendance system, the leave-deduction
 * basis, cut-off and lock settings, and the overtime setup. The lists and the overtime setup are
 * created with each instance, so a new object has no null collections. All fields are
 * data-contract members with no logic of their own.
 */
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
        /// <summary>
        /// Each LANRERIAYesNo field starts at that enum's zero value until it is set.
        /// </summary>
        [DataMember]
        public LANRERIAYesNo LoanDeductionApplicable;
        [DataMember]
        public LANRERIAYesNo FinanceDedApplicable;
        [DataMember]
        public LANRERIAYesNo IncentiveApplicable;
        [DataMember]
        public LANRERIAYesNo LeaveSlabBenifit;
        [DataMember]
        public LANRERIAYesNo OverTimeApplicable;
        [DataMember]
        public LANRERIAAttendance AttendanceSystem;
        [DataMember]
        public LANRERIAYesNo AutoResumeStatusAfterLeave;
        [DataMember]
        public LANRERIALeaveDeductionBasedOn LeaveDeductionBasedOn;
        /// <summary>
        /// Plain ints such as this one, PayrollCutoffDate and ChildLabourAge are zero until set,
        /// and nothing here checks their range.
        /// </summary>
        [DataMember]
        public int NoOfFixedDays;
        [DataMember]
        public LANRERIAPaySuppressHolidayWOffFor SuppressHolidayWOffFor;
        [DataMember]
        public LANRERIAPayPostingGLBasedOn PostingGLBasedOn;
        /// <summary>
        /// Starts empty rather than null; holds plain ints whose meaning this class does not
        /// define.
        /// </summary>
        [DataMember]
        public List<int> TimeSheetAttribute = new List<int>();
        [DataMember]
        public int PayrollCutoffDate;
        [DataMember]
        public string LeaveBenefit1 = string.Empty;
        [DataMember]
        public string LeaveBenefit2 = string.Empty;
        [DataMember]
        public LANRERIAYesNo SameRuleForLateInEarlyOut;
        [DataMember]
        public LANRERIACommonWeeklyOff CommonWeeklyOff;
        [DataMember]
        public LANRERIAYesNo ManageManpowerPlanning;
        /// <summary>
        /// Holds LANRERIAMenuMaster values, which LANRERIAConvert can classify; the list starts
        /// empty.
        /// </summary>
        [DataMember]
        public List<LANRERIAMenuMaster> ManpowerKeyComponents = new List<LANRERIAMenuMaster>();
        [DataMember]
        public int RecruitmentReviewLevel;
        [DataMember]
        public int ChildLabourAge;
        /// <summary>
        /// A new LANRERIAOverTimeSetup is created for each configuration, so instances never share
        /// one.
        /// </summary>
        [DataMember]
        public LANRERIAOverTimeSetup OverTime = new LANRERIAOverTimeSetup();
        /// <summary>
        /// Kept as text, like LeaveBenefit1 and LeaveBenefit2, with no parsing here.
        /// </summary>
        [DataMember]
        public string PayrollLockUpto = string.Empty;
    }
}
