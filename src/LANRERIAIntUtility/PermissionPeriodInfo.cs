using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A user's access to one company: whether allowed, and the permission and report periods within the book period.
    /// </summary>
    [DataContract]
    public class PermissionPeriodInfo
    {
        [DataMember] public IDName User = new IDName();
        [DataMember] public IDName Company = new IDName();
        [DataMember] public bool Allowed;
        [DataMember] public LANRERIAPeriodString BookPeriod = new LANRERIAPeriodString();
        [DataMember] public LANRERIAPeriodString PermissionPeriod = new LANRERIAPeriodString();
        [DataMember] public LANRERIAPeriodString ReportPeriod = new LANRERIAPeriodString();
    }
}
