/*
 * One block of custom seals with a prefix, a count and a FromNo to ToNo range; nothing here checks
 * the count against the range.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebCustomSealDetail
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Prefix = string.Empty;
        [DataMember]
        public int NoOfSeal;
        [DataMember]
        public int FromNo;
        [DataMember]
        public int ToNo;
    }
}
