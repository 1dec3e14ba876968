using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// An IP address a user may sign in from.
    /// </summary>
    [DataContract]
    public class LANRERIAWebUserIPRestrictionInfo
    {
        [DataMember] public IDName User = new IDName();
        [DataMember] public string IPAddress = string.Empty;
    }
}
