/*
 * Describes one column of a data report configuration as a data contract: its name, caption and
 * types, expression, grouping, vertical merge, group and grand totals, decimal places and drill
 * link.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One column of a data report configuration (RptDataDetail row).</summary>
    [DataContract]
    public class LANRERIAWebReportConfig_ColumnDetailInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string Caption = string.Empty;
        [DataMember]
        public string DBDataType = string.Empty;
        [DataMember]
        public bool Visible;
        [DataMember]
        public string Expression = string.Empty;
        [DataMember]
        public string GroupCaption = string.Empty;
        [DataMember]
        public string GroupName = string.Empty;
        /// <summary>
        /// This is the report's own column type enum, kept separately from the DBDataType string.
        /// </summary>
        [DataMember]
        public LANRERIADataReportColumnDataType DataType;
        [DataMember]
        public string DataTypeDepCol = string.Empty;
        [DataMember]
        public int DecimalPoints;
        [DataMember]
        public bool MergeVertical;
        /// <summary>
        /// GroupTotal and GrandTotal use the same operation enum but are set independently, so each
        /// level can use a different operation.
        /// </summary>
        [DataMember]
        public LANRERIADataReportGroupOperation GroupTotal;
        [DataMember]
        public LANRERIADataReportGroupOperation GrandTotal;
        [DataMember]
        public int DrillObjectID;
        [DataMember]
        public string DrillObjectColumnName = string.Empty;
        [DataMember]
        public string DrillDataColumnName = string.Empty;
        [DataMember]
        public string DrillReportControlName = string.Empty;
        [DataMember]
        public string GrandTotalDepCol = string.Empty;
        /// <summary>
        /// Since it is a bool, a column whose incoming data lacks this member deserializes as
        /// false.
        /// </summary>
        [DataMember]
        public bool IsAddedByLANRERIACustomize;
    }
}
