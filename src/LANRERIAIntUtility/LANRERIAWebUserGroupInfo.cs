using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A user group: name, description, whether active and administrative, its owner and user type.
    /// </summary>
    [DataContract]
    public class LANRERIAWebUserGroupInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public string Name = string.Empty;
        [DataMember] public string Description = string.Empty;
        [DataMember] public bool Active;
        [DataMember] public bool IsAdmin;
        [DataMember] public string OwnershipID = string.Empty;
        [DataMember] public LANRERIAServiceUserType UserType;
    }
}
