using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A document print query (RptDocQueryMaster row) and the print formats that use it.</summary>
    [DataContract]
    public class LANRERIAWebQueryInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string Query = string.Empty;
        [DataMember]
        public List<string> lstUsedIn = new List<string>();
    }
}
