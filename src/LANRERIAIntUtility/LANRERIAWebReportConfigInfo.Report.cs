using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    public partial class LANRERIAWebReportConfigInfo
    {
        /// <summary>
        /// The configured columns by column name (names compared without regard to case); where a
        /// name stands twice, the first column wins.
        /// </summary>
        public Dictionary<string, LANRERIAWebReportConfig_ColumnDetailInfo> GetColumnDictionary()
        {
            Dictionary<string, LANRERIAWebReportConfig_ColumnDetailInfo> dicColumns = new Dictionary<string, LANRERIAWebReportConfig_ColumnDetailInfo>(StringComparer.OrdinalIgnoreCase);
            if (ColumnDetail != null)
            {
                foreach (LANRERIAWebReportConfig_ColumnDetailInfo column in ColumnDetail)
                {
                    if (column != null && !string.IsNullOrEmpty(column.Name) && !dicColumns.ContainsKey(column.Name))
                    {
                        dicColumns.Add(column.Name, column);
                    }
                }
            }
            return dicColumns;
        }
    }
}
