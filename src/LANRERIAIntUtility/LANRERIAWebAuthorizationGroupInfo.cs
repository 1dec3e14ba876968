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
        public string ID = string.Empty;
        [DataMember]
        public string GroupName = string.Empty;
        [DataMember]
        public string UserAssignedBasedOn1 = string.Empty;
        [DataMember]
        public string UserAssignedBasedOn2 = string.Empty;
        [DataMember]
        public string UserAssignedBasedOn3 = string.Empty;
    }
}
