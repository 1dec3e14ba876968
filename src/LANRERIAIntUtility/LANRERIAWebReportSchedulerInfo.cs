/*
 * Defines one scheduled report delivery as a data contract. It records how often the delivery runs
 * (frequency type, weekdays, month days and times) and which report and view run, with their
 * filter set in ReportParameter. It also holds the period to cover and the mail recipients,
 * subject, body and attachment type. Every list and IDName member starts empty, and
 * ReportParameter starts as a blank filter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebReportSchedulerInfo
    {
        [DataMember]
        public LANRERIASchedulerFrequencyTypeEnum FrequencyType;
        /// <summary>
        /// Weekdays and MonthDays are lists of object, so each element must be cast by whoever
        /// reads it.
        /// </summary>
        [DataMember]
        public List<object> Weekdays = new List<object>();
        [DataMember]
        public List<object> MonthDays = new List<object>();
        /// <summary>
        /// A single time string sits beside SchedulerDateTimes, which holds a list of date-time
        /// detail rows.
        /// </summary>
        [DataMember]
        public string SingleScheduleTime = string.Empty;
        [DataMember]
        public List<LANRERIAWebReportSchedulerDateTimeDetail> SchedulerDateTimes = new List<LANRERIAWebReportSchedulerDateTimeDetail>();
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Date = string.Empty;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public bool Inactive;
        [DataMember]
        public LANRERIAMenuMaster ReportMenu;
        [DataMember]
        public IDName Report = new IDName();
        [DataMember]
        public IDName View = new IDName();
        [DataMember]
        public string StartDate = string.Empty;
        [DataMember]
        public string EndDate = string.Empty;
        /// <summary>
        /// SendToMails holds the whole recipient text in one string, and nothing here splits it.
        /// </summary>
        [DataMember]
        public string SendToMails = string.Empty;
        [DataMember]
        public LANRERIASchedulerReportPeriodType PeriodType;
        /// <summary>
        /// LessDays and Days are ints with no range check here; both are zero until set.
        /// </summary>
        [DataMember]
        public int LessDays;
        [DataMember]
        public int Days;
        [DataMember]
        public string Subject = string.Empty;
        [DataMember]
        public string Body = string.Empty;
        [DataMember]
        public LANRERIAWebReportFilter ReportParameter = new LANRERIAWebReportFilter();
        [DataMember]
        public LANRERIAFileTypes AttachmentType;
        [DataMember]
        public LANRERIASchedulerType SchedulerType;
        [DataMember]
        public string DistributionIDs = string.Empty;
    }
}
