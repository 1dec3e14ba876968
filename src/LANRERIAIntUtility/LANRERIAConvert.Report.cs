using System;
using System.Collections.Generic;
using LANRERIAIntUserControl;

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAConvert
    {
        /// <summary>The column configuration of a report as its views take it, by column name.</summary>
        public static Dictionary<string, LANRERIAReportColumnConfiguration> ToFCAReportColumnConfiguration(List<LANRERIAWebReportConfig_ColumnDetailInfo> columnDetail)
        {
            return LANRERIAReportColumnConfiguration.FromColumnDetail(columnDetail);
        }
    }
}
