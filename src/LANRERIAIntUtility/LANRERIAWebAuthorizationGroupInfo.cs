/*
 * Serialized authorization group. The Guid field starts as Guid.Empty and GroupName starts empty
 * until they are assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebAuthorizationGroupInfo
    {
        [DataMember]
        public Guid ID;
        [DataMember]
        public string GroupName = string.Empty;
    }
}
