/*
 * Numbering options for a document series: code mode, digit count, prefix and suffix requirements,
 * and whether the auto prefix may change. PrefixReq and SuffixReq share the LANRERIAAutoManual
 * type, and every field is a value type with a zero default.
 */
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
        public LANRERIAAutoManual PrefixReq;
        [DataMember]
        public LANRERIAAutoManual SuffixReq;
        [DataMember]
        public bool AutoPrefixChangable;
    }
}
