using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIATaxcodeInfo
    {
        [DataMember]
        public IDName Taxcode = new IDName();
        [DataMember]
        public double TaxRate;
    }
}
