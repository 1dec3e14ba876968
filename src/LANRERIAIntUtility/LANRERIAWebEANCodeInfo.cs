using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebEANCodeInfo
    {
        [DataMember]
        public string Prefix = string.Empty;

        [DataMember]
        public int CodeNo;

        [DataMember]
        public bool GenerateNow;

        [DataMember]
        public LANRERIAWebVoucherNumberInfo Code = new LANRERIAWebVoucherNumberInfo();

        [DataMember]
        public bool AlreadyGenerated;
    }
}
