using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // Posting's members of the authorisation group (LANRERIAWebAuthorization saves and reads them):
    // the three attributes users are assigned by, and the group's users.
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
    }
}
