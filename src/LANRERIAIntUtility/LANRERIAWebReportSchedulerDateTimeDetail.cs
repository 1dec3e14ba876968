using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One date and time a scheduled report is sent at.</summary>
    [DataContract]
    public class LANRERIAWebReportSchedulerDateTimeDetail
    {
        [DataMember]
        public string Date = string.Empty;
        [DataMember]
        public string Time = string.Empty;
    }
}
