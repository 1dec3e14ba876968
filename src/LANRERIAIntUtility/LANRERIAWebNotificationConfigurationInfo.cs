/*
 * Notification setup record: ID, a string Date with no enforced format, Subject, Description,
 * UserTypes in one string, and an Inactive flag that is false by default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebNotificationConfigurationInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Date = string.Empty;
        [DataMember]
        public string Subject = string.Empty;
        [DataMember]
        public string UserTypes = string.Empty;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public bool Inactive;
    }
}
