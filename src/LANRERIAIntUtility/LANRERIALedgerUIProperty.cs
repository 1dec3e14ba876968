using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIALedgerUIProperty
    {
        [DataMember]
        public IDName IsParty = new IDName();
        [DataMember]
        public string LedgerGroupNature = string.Empty;
        [DataMember]
        public string LedgerType = string.Empty;
    }
}
