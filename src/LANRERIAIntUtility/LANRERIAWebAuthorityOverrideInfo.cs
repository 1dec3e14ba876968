/*
 * Serialized override of authority from one user to another over a period. FromPeriod and ToPeriod
 * are strings, so their format and order are not checked here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebAuthorityOverrideInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName FromUser = new IDName();
        [DataMember]
        public IDName ToUser = new IDName();
        [DataMember]
        public string FromPeriod = string.Empty;
        [DataMember]
        public string ToPeriod = string.Empty;
    }
}
