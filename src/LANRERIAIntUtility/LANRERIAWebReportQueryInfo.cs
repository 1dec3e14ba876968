using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A data report query (RptDataQueryMaster row) and the reports that use it.</summary>
    [DataContract]
    public class LANRERIAWebReportQueryInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public string SelectClause = string.Empty;
        [DataMember]
        public string OrderByClause = string.Empty;
        [DataMember]
        public List<string> lstUsedIn = new List<string>();
    }
}
