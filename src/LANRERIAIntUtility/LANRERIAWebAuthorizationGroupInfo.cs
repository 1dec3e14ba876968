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
    }
}
