using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAProductionInfo
    {
        [DataMember]
        public string Supervisor = string.Empty;
        [DataMember]
        public string Operator = string.Empty;
        [DataMember]
        public string Machine = string.Empty;
        [DataMember]
        public string Shift = string.Empty;
    }
}
