using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>The pivot set-up of a data report: the column caption and id columns, the row columns and the value columns.</summary>
    [DataContract]
    public class LANRERIAWebReportConfig_PivotInfo
    {
        [DataMember]
        public string ColumnCaption = string.Empty;
        [DataMember]
        public string ColumnID = string.Empty;
        [DataMember]
        public List<string> RowColumns = new List<string>();
        [DataMember]
        public List<string> DataColumns = new List<string>();
    }
}
