/*
 * Bundles a whole data report configuration into one data contract: the master row in Basic, lists
 * of report, column, filter and drill rows, and the pivot settings. Every part is created empty so
 * that a new configuration can be filled in place.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebReportConfigInfo
    {
        [DataMember]
        public LANRERIAWebReportConfig_BasicInfo Basic = new LANRERIAWebReportConfig_BasicInfo();
        /// <summary>
        /// The four lists start empty rather than null, so rows can be added without a null check;
        /// after deserialization a missing list can still arrive as null.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebReportConfig_ReportDetailInfo> ReportDetail = new List<LANRERIAWebReportConfig_ReportDetailInfo>();
        [DataMember]
        public List<LANRERIAWebReportConfig_ColumnDetailInfo> ColumnDetail = new List<LANRERIAWebReportConfig_ColumnDetailInfo>();
        [DataMember]
        public List<LANRERIAWebReportConfig_FilterDetailInfo> FilterDetail = new List<LANRERIAWebReportConfig_FilterDetailInfo>();
        [DataMember]
        public List<LANRERIAWebReportConfig_DrillDetailInfo> DrillDetail = new List<LANRERIAWebReportConfig_DrillDetailInfo>();
        [DataMember]
        public LANRERIAWebReportConfig_PivotInfo LANRERIAPivot = new LANRERIAWebReportConfig_PivotInfo();
    }
}
