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

        /// <summary>The SQL Server type name of a result column, from the .NET type the query returned it as.</summary>
        public static string GetDBColumnDataType(Type dataType)
        {
            if (dataType == typeof(string)) return "nvarchar";
            if (dataType == typeof(int) || dataType == typeof(short)) return "int";
            if (dataType == typeof(long)) return "bigint";
            if (dataType == typeof(byte)) return "tinyint";
            if (dataType == typeof(decimal)) return "decimal";
            if (dataType == typeof(double) || dataType == typeof(float)) return "float";
            if (dataType == typeof(bool)) return "bit";
            if (dataType == typeof(DateTime)) return "datetime";
            if (dataType == typeof(Guid)) return "uniqueidentifier";
            if (dataType == typeof(byte[])) return "varbinary";
            return dataType == null ? string.Empty : dataType.Name;
        }
    }
}
