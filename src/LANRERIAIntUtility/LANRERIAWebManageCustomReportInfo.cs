using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A custom report attached to an object, and the client it is viewed in.
    /// </summary>
    [DataContract]
    public class LANRERIAWebManageCustomReportInfo
    {
        [DataMember] public LANRERIAMenuMaster ObjectID;
        [DataMember] public string ReportName = string.Empty;
        [DataMember] public LANRERIADataReportViewClientType ViewClientType;
    }
}
