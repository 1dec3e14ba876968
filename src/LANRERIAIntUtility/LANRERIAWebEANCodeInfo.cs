/*
 * Data contract for one EAN code: a prefix and number, the code string, and the GenerateNow and
 * AlreadyGenerated flags, all serialized.
 */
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
        public string Code = string.Empty;

        [DataMember]
        public bool AlreadyGenerated;
    }
}
