using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace LANRERIAIntUtility
{
    /// <summary>Helpers on data sets and formulas that the services share.</summary>
    public static partial class LANRERIAApplicationMethod
    {
        /// <summary>
        /// Fills empty (DBNull) cells with the empty value of their column's type ("" , 0, false, Guid.Empty,
        /// DBMinimumDate), so rows can be read without null checks. Binary cells stay empty.
        /// </summary>
        public static void ReplaceNullFromDataSet(DataSet ds)
        {
            if (ds == null)
            {
                return;
            }
            foreach (DataTable table in ds.Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    object emptyValue = GetEmptyValue(column.DataType);
                    if (emptyValue == null)
                    {
                        continue;
                    }
                    bool bReadOnly = column.ReadOnly;
                    column.ReadOnly = false;
                    foreach (DataRow row in table.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && row.IsNull(column))
                        {
                            row[column] = emptyValue;
                        }
                    }
                    column.ReadOnly = bReadOnly;
                }
                table.AcceptChanges();
            }
        }

        private static object GetEmptyValue(Type type)
        {
            if (type == typeof(string)) return string.Empty;
            if (type == typeof(bool)) return false;
            if (type == typeof(Guid)) return Guid.Empty;
            if (type == typeof(DateTime)) return LANRERIAConvert.DBMinimumDate;
            if (type == typeof(int)) return 0;
            if (type == typeof(long)) return 0L;
            if (type == typeof(short)) return (short)0;
            if (type == typeof(byte)) return (byte)0;
            if (type == typeof(decimal)) return 0m;
            if (type == typeof(double)) return 0d;
            if (type == typeof(float)) return 0f;
            return null;
        }

        /// <summary>Date columns are read and written as they are, without a time-zone shift.</summary>
        public static void SetDateTimeModeForDateTimeDataColumn(DataSet ds)
        {
            if (ds == null)
            {
                return;
            }
            foreach (DataTable table in ds.Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    if (column.DataType == typeof(DateTime) && column.DateTimeMode == DataSetDateTime.UnspecifiedLocal)
                    {
                        column.DateTimeMode = DataSetDateTime.Unspecified;
                    }
                }
            }
        }

        /// <summary>
        /// Works out a formula such as "(GR - BA) * 12 / 100": each name of the dictionary (alone or in [ ])
        /// stands for its value; the rest is arithmetic, comparison and IIF as DataTable.Compute reads them.
        /// A formula that does not work out gives 0.
        /// </summary>
        public static object StringEvaluation(string expression, Dictionary<string, double> values)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return 0;
            }
            string strExpression = expression;
            if (values != null)
            {
                foreach (KeyValuePair<string, double> item in values.Where(kv => !string.IsNullOrWhiteSpace(kv.Key)).OrderByDescending(kv => kv.Key.Length))
                {
                    string strValue = "(" + item.Value.ToString("R", CultureInfo.InvariantCulture) + ")";
                    strExpression = strExpression.Replace("[" + item.Key + "]", strValue);
                    strExpression = Regex.Replace(strExpression, @"(?<![A-Za-z0-9_.])" + Regex.Escape(item.Key) + @"(?![A-Za-z0-9_])", strValue, RegexOptions.IgnoreCase);
                }
            }
            try
            {
                using (DataTable table = new DataTable())
                {
                    table.Locale = CultureInfo.InvariantCulture;
                    object result = table.Compute(strExpression, string.Empty);
                    return result == DBNull.Value ? 0 : result;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>The first row of the first table whose column holds the value, or null.</summary>
        public static DataRow GetRow(DataSet ds, string columnName, string value)
        {
            if (LANRERIAValidateData.IsNotValidDataSet(ds) || !ds.Tables[0].Columns.Contains(columnName))
            {
                return null;
            }
            return ds.Tables[0].Rows.Cast<DataRow>().FirstOrDefault(row => string.Equals(LANRERIAConvert.ToString(row[columnName]), value, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The value of one column in the row found by another column's value, or defaultValue.</summary>
        public static object GetColumnValue(DataSet ds, string keyColumn, string keyValue, string valueColumn, object defaultValue)
        {
            DataRow row = GetRow(ds, keyColumn, keyValue);
            if (row == null || !row.Table.Columns.Contains(valueColumn))
            {
                return defaultValue;
            }
            return row[valueColumn];
        }

        public static string MonthName(int month, bool shortName)
        {
            return LANRERIAConvert.GetMonthName(month, shortName);
        }
    }
}
