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
        [DataMember]
        public List<object> Weekdays = new List<object>();
        [DataMember]
        public List<object> MonthDays = new List<object>();
        [DataMember]
        public string SingleScheduleTime = string.Empty;
        [DataMember]
        public List<SchedulerDateTime> SchedulerDateTimes = new List<SchedulerDateTime>();
        [DataMember]
        public Guid ID;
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
        [DataMember]
        public string SendToMails = string.Empty;
        [DataMember]
        public string PeriodType = string.Empty;
        [DataMember]
        public double LessDays;
        [DataMember]
        public double Days;
        [DataMember]
        public string Subject = string.Empty;
        [DataMember]
        public string Body = string.Empty;
        [DataMember]
        public LANRERIAWebReportFilter ReportParameter = new LANRERIAWebReportFilter();
        [DataMember]
        public LANRERIAFileTypes AttachmentType;
        [DataMember]
        public string SchedulerType = string.Empty;
        [DataMember]
        public Guid DistributionIDs;

        /// <summary>One run of the schedule: its date (for a single run) and time of day.</summary>
        [DataContract]
        public class SchedulerDateTime
        {
            [DataMember]
            public string Date = string.Empty;
            [DataMember]
            public string Time = string.Empty;
        }
    }
}
