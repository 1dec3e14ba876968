using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A report/view that replaces an object's default report for a user and division.
    /// </summary>
    [DataContract]
    public class LANRERIAWebDefaultReportOverrideInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public LANRERIAMenuMaster ObjectID;
        [DataMember] public IDName User = new IDName();
        [DataMember] public IDName Division = new IDName();
        [DataMember] public IDName Report = new IDName();
        [DataMember] public IDName View = new IDName();
    }
}
