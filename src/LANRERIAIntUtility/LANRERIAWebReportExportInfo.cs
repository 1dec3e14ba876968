using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>What to export: the report, its view, the filter, the file type and the print font.</summary>
    [DataContract]
    public class LANRERIAWebReportExportInfo
    {
        [DataMember]
        public LANRERIAMenuMaster MenuMaster;
        [DataMember]
        public string ReportID = string.Empty;
        [DataMember]
        public string ViewID = string.Empty;
        [DataMember]
        public LANRERIAWebReportFilter Filter = new LANRERIAWebReportFilter();
        [DataMember]
        public LANRERIAFileTypes fileType;
        [DataMember]
        public string FontName = string.Empty;
        [DataMember]
        public double FonSize;
    }
}
