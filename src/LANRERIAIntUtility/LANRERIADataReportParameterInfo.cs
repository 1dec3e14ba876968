using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One parameter of a data report filter: which control it is, the value entered (ids comma
    /// separated for lists), and how the client showed it.
    /// </summary>
    [DataContract]
    public class LANRERIADataReportParameterInfo
    {
        [DataMember]
        public LANRERIADataReportParameterNameEnum Name;
        [DataMember]
        public string Value = string.Empty;
        [DataMember]
        public string ValueDescription = string.Empty;
        [DataMember]
        public LANRERIADataReportListStateEnum ListState;
        [DataMember]
        public bool Visible;
        [DataMember]
        public int SelectedItemCount;
        [DataMember]
        public int ListItemCount;
    }
}
