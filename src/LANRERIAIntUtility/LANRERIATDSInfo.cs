using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // A ledger line's TDS: the document's LANRERIAWebTDSInfo (one shape for every holder).
    [DataContract]
    public partial class LANRERIATDSInfo : LANRERIAWebTDSInfo
    {
        [DataMember]
        public double TDSNetAmount;
    }
}
