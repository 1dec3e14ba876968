/*
 * Builds the import's list of field-to-Excel-column mappings, either from the default mapping or
 * from ConExcelFormat rows matched by the menu object's hash code and the format name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using LANRERIAIntUtility;
using System.Data;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        internal static List<LANRERIAWebExcelColumnMapping> GetExcelColumnMapping(APIExtendedData apiData, LANRERIAMenuMaster vtype, string format_name, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            List<LANRERIAWebExcelColumnMapping> dfList = new List<LANRERIAWebExcelColumnMapping>();

            // A blank or whitespace name is treated the same as "Default".
            if (string.IsNullOrWhiteSpace(format_name) || format_name == "Default")
            {
                dfList = GetDefaultExcelColumnMapping(apiData, vtype, out strErrorInfo);
            }
            else
            {
                // Single quotes are doubled so the name stays inside the SQL literal, e.g. O'Neil
                // becomes O''Neil; rows come back in RowVersion order.
                DataSet ds_columns = FWDataFunctions.GetMiscData(
                    "Select * From ConExcelFormat Where ObjectID = " + vtype.GetHashCode() +
                    " And FormatName = '" + format_name.Replace("'", "''") + "' Order By RowVersion", apiData.db_name, out strErrorInfo, true);
                // A query error yields null rather than an empty list.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                // When this check fails, the empty list created above is returned.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds_columns))
                {
                    foreach (DataRow row in ds_columns.Tables[0].Rows)
                    {
                        dfList.Add(new LANRERIAWebExcelColumnMapping(LANRERIAConvert.ToString(row["ColumnName"]),
                            LANRERIAConvert.ToString(row["ExcelColumn"]), LANRERIAConvert.ToString(row["Remark"])));
                    }
                }
            }
            return dfList;
        }
    }
}
