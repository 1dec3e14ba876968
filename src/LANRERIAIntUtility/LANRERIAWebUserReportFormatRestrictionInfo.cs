using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A report format of an object, and the users and divisions it is restricted to.
    /// </summary>
    [DataContract]
    public class LANRERIAWebUserReportFormatRestrictionInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public LANRERIAMenuMaster ObjectID;
        [DataMember] public string ReportID = string.Empty;
        [DataMember] public string ReportName = string.Empty;
        [DataMember] public LANRERIADocReportType ReportType;
        [DataMember] public bool NotApplicable;
        [DataMember] public int RestrictDivision;
        [DataMember] public string RestrictDivisionIDs = string.Empty;
        [DataMember] public string RestrictUserIDs = string.Empty;
    }
}
