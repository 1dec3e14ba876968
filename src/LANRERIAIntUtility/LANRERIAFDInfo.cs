using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAFDInfo
    {
        [DataMember]
        public IDName AccountNo = new IDName();
        [DataMember]
        public string ValidUpto = string.Empty;
        [DataMember]
        public double RateOfInterest;
        [DataMember]
        public double Amount;
    }
}
