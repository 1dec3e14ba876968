/*
 * Holds the master row of a data report configuration as a data contract: names and headings, type
 * codes, drill settings, grouping and merge options, print flags, an SMS column and message, and
 * navigation settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>The report master row of a data report configuration (RptDataReportMaster).</summary>
    [DataContract]
    public class LANRERIAWebReportConfig_BasicInfo
    {
        [DataMember]
        public string ReportID = string.Empty;
        /// <summary>
        /// Has no initializer, so it holds the enum's default value until set.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster ReportType;
        [DataMember]
        public string ReportName = string.Empty;
        [DataMember]
        public string FileName = string.Empty;
        [DataMember]
        public bool IsPredefined;
        [DataMember]
        public bool IsDefault;
        [DataMember]
        public string Heading = string.Empty;
        [DataMember]
        public string SubHeading = string.Empty;
        /// <summary>
        /// Type, DrillObjectID, ReportComponentType, GroupSummaryDisplayPos and DrillType are plain
        /// ints; nothing here checks their values, so any integer is accepted.
        /// </summary>
        [DataMember]
        public int Type;
        /// <summary>
        /// The same four drill fields also appear on each column row in
        /// LANRERIAWebReportConfig_ColumnDetailInfo, so drill settings exist at report level and at
        /// column level.
        /// </summary>
        [DataMember]
        public int DrillObjectID;
        [DataMember]
        public string DrillObjectColumnName = string.Empty;
        [DataMember]
        public bool Inactive;
        [DataMember]
        public string DrillDataColumnName = string.Empty;
        [DataMember]
        public string DrillReportControlName = string.Empty;
        [DataMember]
        public int GroupSummaryDisplayPos;
        [DataMember]
        public string CellMergeDependentColumn = string.Empty;
        /// <summary>
        /// Uses the same enum as the ViewClientType stored with each saved view in
        /// LANRERIAWebReportViewInfo.
        /// </summary>
        [DataMember]
        public LANRERIADataReportViewClientType ViewClientType;
        [DataMember]
        public bool IsDrillDefault;
        [DataMember]
        public string ImageName = string.Empty;
        [DataMember]
        public int ReportComponentType;
        [DataMember]
        public bool DistinctRecord;
        [DataMember]
        public bool DesignPrintFormat;
        [DataMember]
        public bool IsFreezed;
        [DataMember]
        public bool IsLANRERIAPivot;
        [DataMember]
        public bool ExcludeSubHeaderInPrint;
        [DataMember]
        public bool PrintUserName;
        [DataMember]
        public bool PrintDateTime;
        [DataMember]
        public StockValuationLevelinProfitLoss ValuationLevelinPL;
        /// <summary>
        /// SMSMobileColumn and SMSMessage are free text that starts empty, not null.
        /// </summary>
        [DataMember]
        public string SMSMobileColumn = string.Empty;
        [DataMember]
        public string SMSMessage = string.Empty;
        [DataMember]
        public int DrillType;
        /// <summary>
        /// ReportNavigationControlName and ReportNavigationFilterFieldName follow the naming of
        /// ControlName and FilterFieldName on filter rows.
        /// </summary>
        [DataMember]
        public string ReportNavigationControlName = string.Empty;
        [DataMember]
        public string ReportNavigationFilterFieldName = string.Empty;
    }
}
