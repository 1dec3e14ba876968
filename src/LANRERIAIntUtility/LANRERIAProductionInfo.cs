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
        public IDName Supervisor = new IDName();
        [DataMember]
        public IDName Operator = new IDName();
        [DataMember]
        public IDName Machine = new IDName();
        [DataMember]
        public IDName Shift = new IDName();
    }
}
