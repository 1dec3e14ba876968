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
        public LANRERIAAuthorizationAttribute UserAssignedBasedOn1;
        [DataMember]
        public LANRERIAAuthorizationAttribute UserAssignedBasedOn2;
        [DataMember]
        public LANRERIAAuthorizationAttribute UserAssignedBasedOn3;
        [DataMember]
        public List<LANRERIAWebAuthorizationGroupDetail> Detail = new List<LANRERIAWebAuthorizationGroupDetail>();
        [DataMember]
        public Guid ID;
        [DataMember]
        public string GroupName = string.Empty;
    }
}
