using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A report launcher of a document: the object, report and view it opens, and the controls whose
    /// values it passes.
    /// </summary>
    [DataContract]
    public class FCANDocumentSetupReportLauncherRow
    {
        [DataMember] public string Name = string.Empty;
        [DataMember] public LANRERIAMenuMaster TargetObject;
        [DataMember] public string TargetObjectName = string.Empty;
        [DataMember] public IDName TargetReport = new IDName();
        [DataMember] public IDName TargetView = new IDName();
        [DataMember] public List<TargetControlInfo> TargetControls = new List<TargetControlInfo>();

        /// <summary>
        /// A control of the document whose value the launcher passes, and how.
        /// </summary>
        [DataContract]
        public class TargetControlInfo
        {
            [DataMember] public string Name = string.Empty;
            [DataMember] public LANRERIAReportLauncherValueType ValueType;

            public TargetControlInfo()
            {
            }

            public TargetControlInfo(string name, LANRERIAReportLauncherValueType valueType)
            {
                Name = name ?? string.Empty;
                ValueType = valueType;
            }
        }
    }
}
