using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Opening stock of one branch warehouse on a date, line by line.
    /// </summary>
    [DataContract]
    public partial class LANRERIAOpeningStockInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Branch = new IDName();
        [DataMember]
        public IDName Warehouse = new IDName();
        [DataMember]
        public string Dated = string.Empty;
        [DataMember]
        public List<LANRERIAOpeningStockDetail> Detail = new List<LANRERIAOpeningStockDetail>();
    }
}
