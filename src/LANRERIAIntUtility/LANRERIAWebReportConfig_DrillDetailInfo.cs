/*
 * Describes one drill link of a data report as a data contract: the target menu object, the data
 * column and report control it uses, a default value, and the report and view it opens, given as
 * IDName objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A drill-down of a data report (RptDataDrillFilter): which report and view a column opens.</summary>
    [DataContract]
    public class LANRERIAWebReportConfig_DrillDetailInfo
    {
        [DataMember]
        public string ID = string.Empty;
        /// <summary>
        /// Has no initializer and holds the enum default until set, whereas TargetReport and
        /// TargetView start as empty IDName objects.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster TargetObject;
        [DataMember]
        public string DrillDataColumnName = string.Empty;
        [DataMember]
        public string DrillReportControl = string.Empty;
        [DataMember]
        public string DefaultValue = string.Empty;
        [DataMember]
        public IDName TargetReport = new IDName();
        [DataMember]
        public IDName TargetView = new IDName();
    }
}
