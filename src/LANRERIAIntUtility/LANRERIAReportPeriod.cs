using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAReportPeriod
    {
        [DataMember]
        public string from_period = string.Empty;
        [DataMember]
        public string to_period = string.Empty;
    }
}
