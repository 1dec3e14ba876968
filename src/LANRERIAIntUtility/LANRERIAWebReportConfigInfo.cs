using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebReportConfigInfo
    {
        [DataMember]
        public LANRERIABasic Basic = new LANRERIABasic();
        [DataMember]
        public List<object> ReportDetail = new List<object>();
        [DataMember]
        public List<object> ColumnDetail = new List<object>();
        [DataMember]
        public List<object> FilterDetail = new List<object>();
        [DataMember]
        public List<object> DrillDetail = new List<object>();
        [DataMember]
        public List<object> LANRERIAPivot = new List<object>();
    }
}
