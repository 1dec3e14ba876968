using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAWebVoucherNumberInfo
    {
        [DataMember]
        public string CombineVoucherNumber = string.Empty;
        [DataMember]
        public string Prefix = string.Empty;
        [DataMember]
        public string DirectAlphaNumericNumber = string.Empty;
        [DataMember]
        public string Suffix = string.Empty;
        [DataMember]
        public int Num;
    }
}
