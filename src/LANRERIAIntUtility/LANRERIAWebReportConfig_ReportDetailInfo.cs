using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A query row of a data report configuration (RptDataReportDetail): the designer and data queries and how they run.</summary>
    [DataContract]
    public class LANRERIAWebReportConfig_ReportDetailInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName DesignerQuery = new IDName();
        [DataMember]
        public IDName DataQuery = new IDName();
        [DataMember]
        public LANRERIAReportDesignMode QueryExecutionType;
        [DataMember]
        public string WhereInColumn = string.Empty;
        [DataMember]
        public string OrderByClause = string.Empty;
        [DataMember]
        public bool ForDocumentPrint;
    }
}
