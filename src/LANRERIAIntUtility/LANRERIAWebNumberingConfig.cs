using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebNumberingConfig
    {
        [DataMember]
        public LANRERIACodeAutoMannual CodeAutoMannual;
        [DataMember]
        public int NoOfDigits;
        [DataMember]
        public string PrefixReq = string.Empty;
        [DataMember]
        public string SuffixReq = string.Empty;
        [DataMember]
        public bool AutoPrefixChangable;
    }
}
