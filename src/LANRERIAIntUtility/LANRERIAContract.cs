using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAContract
    {
        [DataMember]
        public IDName ProjectGroup = new IDName();
        [DataMember]
        public bool ProjectSpecific;
        [DataMember]
        public string MappedProjectIDs = string.Empty;
    }
}
