/*
 * Reads report column settings into case-insensitive dictionaries keyed by column name, either
 * from a data set or from configuration details. The grid, pivot and tree views each store the
 * report data, that dictionary and a date mask when GenerateReportLANRERIA runs, so it must run
 * before ExportToFile. On export a shared helper copies the shown columns into a table of strings
 * with captions and formatted values. It then writes that table as HTML itself, or through an
 * XtraReport as PDF, Excel or text. FCAReportCommon picks the right view's export by the object's
 * runtime type, and the grid also fills running balances in its view order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using LANRERIAIntUserControl.LANRERIAReportCommon;
using LANRERIAIntUtility;

namespace LANRERIAIntUserControl
{
    /// <summary>Extra settings a report view is generated with.</summary>
    public enum CustomizingParameters
    {
        /// <summary>
        /// The only member, so its value is zero.
        /// </summary>
        AgeingList
    }

    /// <summary>How a report column is shown: its caption, whether it is visible, its type and decimals.</summary>
    public class LANRERIAReportColumnConfiguration
    {
        public string Name = string.Empty;
        public string Caption = string.Empty;
        /// <summary>
        /// Defaults to shown, so a column with no visibility setting is exported.
        /// </summary>
        public bool Visible = true;
        public LANRERIADataReportColumnDataType DataType;
        /// <summary>
        /// Zero leaves numbers unrounded on export, because FormatValue applies a fixed number of
        /// decimals only when this is above zero.
        /// </summary>
        public int DecimalPoints;

        /// <summary>The column configuration rows of a report (Name, Caption, Visible, DataType, DecimalPoints), by column name.</summary>
        public static Dictionary<string, LANRERIAReportColumnConfiguration> ConvertDSToReportColumnConfigration(DataSet ds)
        {
            // Keys ignore case, so "Debit" and "DEBIT" are one column and the first row with that
            // name wins.
            Dictionary<string, LANRERIAReportColumnConfiguration> dicColumns = new Dictionary<string, LANRERIAReportColumnConfiguration>(StringComparer.OrdinalIgnoreCase);
            // Gives an empty dictionary rather than null, so callers can always look columns up.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return dicColumns;
            }
            // Only the first table is read, and its rows must have a Name column; Caption,
            // Visible, DataType and DecimalPoints are optional.
            DataTable dt = ds.Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                LANRERIAReportColumnConfiguration column = new LANRERIAReportColumnConfiguration();
                column.Name = LANRERIAConvert.ToString(dr["Name"]);
                column.Caption = dt.Columns.Contains("Caption") ? LANRERIAConvert.ToString(dr["Caption"]) : column.Name;
                // A column is shown when there is no Visible column, the cell is null, or it holds
                // a nonzero number; 0 hides it, 2 shows it.
                column.Visible = !dt.Columns.Contains("Visible") || dr["Visible"] == DBNull.Value || LANRERIAConvert.ToInt32(dr["Visible"]) != 0;
                // Without a DataType column every column is treated as Text.
                column.DataType = dt.Columns.Contains("DataType") ? (LANRERIADataReportColumnDataType)LANRERIAConvert.ToInt32(dr["DataType"]) : LANRERIADataReportColumnDataType.Text;
                column.DecimalPoints = dt.Columns.Contains("DecimalPoints") ? LANRERIAConvert.ToInt32(dr["DecimalPoints"]) : 0;
                // Rows with a blank name are dropped, and a repeated name keeps the first row's
                // settings.
                if (!string.IsNullOrWhiteSpace(column.Name) && !dicColumns.ContainsKey(column.Name))
                {
                    dicColumns.Add(column.Name, column);
                }
            }
            return dicColumns;
        }

        /// <summary>The configured columns of a report configuration, by column name.</summary>
        public static Dictionary<string, LANRERIAReportColumnConfiguration> FromColumnDetail(List<LANRERIAWebReportConfig_ColumnDetailInfo> columnDetail)
        {
            Dictionary<string, LANRERIAReportColumnConfiguration> dicColumns = new Dictionary<string, LANRERIAReportColumnConfiguration>(StringComparer.OrdinalIgnoreCase);
            // A null list is treated as empty, giving an empty dictionary.
            foreach (LANRERIAWebReportConfig_ColumnDetailInfo detail in columnDetail ?? new List<LANRERIAWebReportConfig_ColumnDetailInfo>())
            {
                // Null entries, blank names and names already added are skipped, so the first
                // detail for a name wins.
                if (detail == null || string.IsNullOrWhiteSpace(detail.Name) || dicColumns.ContainsKey(detail.Name))
                {
                    continue;
                }
                dicColumns.Add(detail.Name, new LANRERIAReportColumnConfiguration() { Name = detail.Name, Caption = string.IsNullOrWhiteSpace(detail.Caption) ? detail.Name : detail.Caption, Visible = detail.Visible, DataType = detail.DataType, DecimalPoints = detail.DecimalPoints });
            }
            return dicColumns;
        }
    }

    /// <summary>
    /// Writes a report view's rows to a file: the heading block (company, address, heading lines)
    /// as the document's parameters, then the rows with the captions of the shown columns.
    /// </summary>
    internal static class LANRERIAReportViewExport
    {
        /// <summary>
        /// Builds a copy of the source with every column typed as string and only the columns not
        /// hidden by their settings. A column with no entry in the dictionary is kept under its own
        /// name. Two columns captioned "Amount" become "Amount" and "Amount " because a space is
        /// appended until the caption is unique.
        /// </summary>
        internal static DataTable BuildTable(DataTable source, Dictionary<string, LANRERIAReportColumnConfiguration> dicColumns, string dateMask)
        {
            DataTable dtOut = new DataTable(string.IsNullOrEmpty(source.TableName) ? "Report" : source.TableName);
            // Holds the source columns in the same order as the output columns, so index i in the
            // row loop points at both.
            List<DataColumn> shown = new List<DataColumn>();
            foreach (DataColumn column in source.Columns)
            {
                LANRERIAReportColumnConfiguration config = null;
                if (dicColumns != null && dicColumns.TryGetValue(column.ColumnName, out config) && !config.Visible)
                {
                    continue;
                }
                string caption = config != null && !string.IsNullOrWhiteSpace(config.Caption) ? config.Caption : column.ColumnName;
                while (dtOut.Columns.Contains(caption))
                {
                    caption = caption + " ";
                }
                dtOut.Columns.Add(caption, typeof(string));
                shown.Add(column);
            }
            foreach (DataRow dr in source.Rows)
            {
                // Deleted rows are skipped because reading their current values would throw.
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                DataRow drOut = dtOut.NewRow();
                for (int i = 0; i < shown.Count; i++)
                {
                    object value = dr[shown[i]];
                    LANRERIAReportColumnConfiguration config = null;
                    if (dicColumns != null)
                    {
                        dicColumns.TryGetValue(shown[i].ColumnName, out config);
                    }
                    drOut[i] = FormatValue(value, config, dateMask);
                }
                dtOut.Rows.Add(drOut);
            }
            return dtOut;
        }

        /// <summary>
        /// Null and DBNull give an empty string, and dates use the mask or dd/MM/yyyy when the mask
        /// is blank. Decimal, double and float values use the "N" format when DecimalPoints is
        /// above zero; 1234.5 with 2 gives "1,234.50" in a culture that groups with commas.
        /// Integers and all other values use Convert.ToString.
        /// </summary>
        static string FormatValue(object value, LANRERIAReportColumnConfiguration config, string dateMask)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(string.IsNullOrWhiteSpace(dateMask) ? "dd/MM/yyyy" : dateMask);
            }
            if (config != null && config.DecimalPoints > 0 && (value is decimal || value is double || value is float))
            {
                return Convert.ToDecimal(value).ToString("N" + config.DecimalPoints);
            }
            return Convert.ToString(value);
        }

        /// <summary>
        /// Returns false for a null table, a blank path or a file type not handled below, and in
        /// those cases writes nothing. The heading array holds eight values in the same order as
        /// the parameter names further down, and a null details object gives no heading at all.
        /// </summary>
        internal static bool Export(DataTable dtRows, LANRERIAReportPrintDetails details, LANRERIAFileTypes fileType, string filePath)
        {
            if (dtRows == null || string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }
            string[] heading = details == null ? new string[0] : new string[] { details.CompanyName, details.Address1, details.Address2, details.Address3, details.HeadingLine1, details.HeadingLine2, details.HeadingLine3, details.HeadingLine4 };
            // HTML is written directly as UTF-8 without building a report.
            if (fileType == LANRERIAFileTypes.HTML)
            {
                File.WriteAllText(filePath, ToHtml(dtRows, heading), Encoding.UTF8);
                return true;
            }
            XtraReport report = new XtraReport();
            string[] names = new string[] { "CompanyName", "Address1", "Address2", "Address3", "HeadingLine1", "HeadingLine2", "HeadingLine3", "HeadingLine4" };
            for (int i = 0; i < heading.Length; i++)
            {
                // Each heading value becomes a report parameter under the matching name, with null
                // stored as an empty string.
                report.Parameters.Add(new Parameter() { Name = names[i], Value = heading[i] ?? string.Empty });
            }
            report.DataSource = dtRows;
            // The pages must be built before any of the exports below.
            report.CreateDocument();
            switch (fileType)
            {
                case LANRERIAFileTypes.PDF:
                    report.ExportToPdf(filePath);
                    return true;
                case LANRERIAFileTypes.Excel:
                    report.ExportToXls(filePath);
                    return true;
                case LANRERIAFileTypes.TXT:
                // Both text types export the same way.
                case LANRERIAFileTypes.Text:
                    report.ExportToText(filePath, new TextExportOptions());
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Blank heading lines are left out, and every heading, caption and cell is HTML-encoded.
        /// Captions are trimmed, which removes the spaces BuildTable added to keep them unique.
        /// Cells follow the column order of the table.
        /// </summary>
        static string ToHtml(DataTable dtRows, string[] heading)
        {
            StringBuilder sb = new StringBuilder("<html><body>");
            foreach (string line in heading)
            {
                if (!string.IsNullOrWhiteSpace(line))
                {
                    sb.Append("<div>").Append(HttpUtility.HtmlEncode(line)).Append("</div>");
                }
            }
            sb.Append("<table><tr>");
            foreach (DataColumn column in dtRows.Columns)
            {
                sb.Append("<th>").Append(HttpUtility.HtmlEncode(column.ColumnName.Trim())).Append("</th>");
            }
            sb.Append("</tr>");
            foreach (DataRow dr in dtRows.Rows)
            {
                sb.Append("<tr>");
                foreach (object value in dr.ItemArray)
                {
                    sb.Append("<td>").Append(HttpUtility.HtmlEncode(Convert.ToString(value))).Append("</td>");
                }
                sb.Append("</tr>");
            }
            return sb.Append("</table></body></html>").ToString();
        }

        /// <summary>
        /// Fills a running balance column (RunningBalance or FCARunningBalance) with the running sum
        /// of Debit less Credit, in the table's current order.
        /// </summary>
        internal static void CalculateRunningBalance(DataTable dt)
        {
            if (dt == null || !dt.Columns.Contains("Debit") || !dt.Columns.Contains("Credit"))
            {
                return;
            }
            string balanceColumn = dt.Columns.Contains("RunningBalance") ? "RunningBalance" : dt.Columns.Contains("FCARunningBalance") ? "FCARunningBalance" : null;
            if (balanceColumn == null || dt.Columns[balanceColumn].ReadOnly)
            {
                return;
            }
            double balance = 0;
            foreach (DataRowView drv in dt.DefaultView)
            {
                balance += LANRERIAConvert.ToDouble(drv["Debit"]) - LANRERIAConvert.ToDouble(drv["Credit"]);
                // The double is converted to the balance column's own type before it is stored.
                drv.Row[balanceColumn] = Convert.ChangeType(balance, dt.Columns[balanceColumn].DataType == typeof(string) ? typeof(string) : dt.Columns[balanceColumn].DataType);
            }
        }
    }

    /// <summary>
    /// A report shown as a grid: bound to the report data set, one column per data column with the
    /// configured captions, and exported as the rows it shows.
    /// </summary>
    public class LANRERIAReportGridView : GridControl
    {
        /// <summary>
        /// Kept from generation so export can read each column's visibility and decimal places.
        /// </summary>
        Dictionary<string, LANRERIAReportColumnConfiguration> m_dicColumns;
        string m_DateMask = string.Empty;

        public LANRERIADataReportViewClientType ViewClientType { get; set; }

        public GridControl GridControl { get { return this; } }

        public DevExpress.XtraGrid.Views.Grid.GridView GridView { get { return MainView; } }

        /// <summary>
        /// Data is bound only when the grid has none yet, so a later call keeps the first data set
        /// and binds only its first table. The columns are then rebuilt from the bound data. Each
        /// column takes its configured caption when that caption is not blank, otherwise the grid's
        /// default.
        /// </summary>
        public void GenerateReportLANRERIA(LANRERIAMenuMaster menuMaster, LANRERIADataReportViewClientType viewType, DataSet dsReport, Dictionary<string, LANRERIAReportColumnConfiguration> dicColumns, object displayBalanceWith, string dateMask, string timeMask, Stream layout, Dictionary<CustomizingParameters, object> parameters)
        {
            ViewClientType = viewType;
            m_dicColumns = dicColumns;
            m_DateMask = dateMask;
            if (DataSource == null && dsReport != null && dsReport.Tables.Count > 0)
            {
                DataSource = dsReport;
                DataMember = dsReport.Tables[0].TableName;
            }
            MainView.PopulateColumns();
            foreach (GridColumn column in MainView.Columns)
            {
                LANRERIAReportColumnConfiguration config;
                if (dicColumns != null && dicColumns.TryGetValue(column.FieldName, out config) && !string.IsNullOrWhiteSpace(config.Caption))
                {
                    column.Caption = config.Caption;
                }
            }
        }

        /// <summary>
        /// Returns the table named by DataMember when the data set has it, else the data set's
        /// first table. A DataTable bound directly is returned as is, and anything else gives null.
        /// </summary>
        DataTable BoundData
        {
            get
            {
                DataSet ds = DataSource as DataSet;
                if (ds != null)
                {
                    return !string.IsNullOrEmpty(DataMember) && ds.Tables.Contains(DataMember) ? ds.Tables[DataMember] : (ds.Tables.Count > 0 ? ds.Tables[0] : null);
                }
                return DataSource as DataTable;
            }
        }

        /// <summary>
        /// Sums over the bound table in the order of its default view.
        /// </summary>
        public void CalculateRunningBalance(LANRERIADataReportRunningBalanceCalcMode mode)
        {
            LANRERIAReportViewExport.CalculateRunningBalance(BoundData);
        }

        /// <summary>Puts the rows back in their own order after the running balance was worked out.</summary>
        public void ResetGroupAndSortColumnForRunningBalance()
        {
            DataTable dt = BoundData;
            if (dt != null)
            {
                // Only the sort is cleared; any row filter on the default view stays.
                dt.DefaultView.Sort = string.Empty;
            }
        }

        /// <summary>
        /// Builds a fresh setting for every data column: the caption comes from the grid column, or
        /// the column name when the grid caption is blank. A column is shown only if it is in the
        /// grid and its settings do not hide it. Decimal places come from the stored settings, or
        /// zero when there are none. Returns false when nothing is bound.
        /// </summary>
        public bool ExportToFile(LANRERIAFileTypes fileType, LANRERIAReportPrintDetails printDetails, object extra, string filePath)
        {
            DataTable dt = BoundData;
            if (dt == null)
            {
                return false;
            }
            Dictionary<string, LANRERIAReportColumnConfiguration> dicShown = new Dictionary<string, LANRERIAReportColumnConfiguration>(StringComparer.OrdinalIgnoreCase);
            // Columns taken out of the grid are not exported even if their settings show them.
            HashSet<string> inGrid = new HashSet<string>(MainView.Columns.Select(c => c.FieldName), StringComparer.OrdinalIgnoreCase);
            foreach (DataColumn column in dt.Columns)
            {
                GridColumn gridColumn = MainView.Columns.FirstOrDefault(c => string.Equals(c.FieldName, column.ColumnName, StringComparison.OrdinalIgnoreCase));
                LANRERIAReportColumnConfiguration config = null;
                if (m_dicColumns != null)
                {
                    m_dicColumns.TryGetValue(column.ColumnName, out config);
                }
                dicShown[column.ColumnName] = new LANRERIAReportColumnConfiguration()
                {
                    Name = column.ColumnName,
                    Caption = gridColumn != null && !string.IsNullOrWhiteSpace(gridColumn.Caption) ? gridColumn.Caption : column.ColumnName,
                    Visible = inGrid.Contains(column.ColumnName) && (config == null || config.Visible),
                    DecimalPoints = config != null ? config.DecimalPoints : 0
                };
            }
            return LANRERIAReportViewExport.Export(LANRERIAReportViewExport.BuildTable(dt, dicShown, m_DateMask), printDetails, fileType, filePath);
        }
    }

    /// <summary>A report shown as a pivot grid; it exports the report rows with the configured captions.</summary>
    public class LANRERIAReportPivotChart : PivotGridControl
    {
        /// <summary>
        /// Filled only by GenerateReportLANRERIA, which stores these values and binds nothing to
        /// the pivot grid.
        /// </summary>
        DataSet m_dsReport;
        Dictionary<string, LANRERIAReportColumnConfiguration> m_dicColumns;
        string m_DateMask = string.Empty;

        public PivotGridControl PivotGridControl { get { return this; } }

        public void GenerateReportLANRERIA(LANRERIAMenuMaster menuMaster, DataSet dsReport, Dictionary<string, LANRERIAReportColumnConfiguration> dicColumns, object displayBalanceWith, string dateMask, string timeMask, Stream layout)
        {
            m_dsReport = dsReport;
            m_dicColumns = dicColumns;
            m_DateMask = dateMask;
        }

        /// <summary>
        /// Exports the first table of the stored data set with the stored settings, whatever the
        /// pivot layout is.
        /// </summary>
        public bool ExportToFile(LANRERIAFileTypes fileType, LANRERIAReportPrintDetails printDetails, object extra, string filePath)
        {
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsReport))
            {
                return false;
            }
            return LANRERIAReportViewExport.Export(LANRERIAReportViewExport.BuildTable(m_dsReport.Tables[0], m_dicColumns, m_DateMask), printDetails, fileType, filePath);
        }
    }

    /// <summary>A report shown as a tree list; it exports the report rows with the configured captions.</summary>
    public class LANRERIAReportTreeView : TreeList
    {
        DataSet m_dsReport;
        Dictionary<string, LANRERIAReportColumnConfiguration> m_dicColumns;
        string m_DateMask = string.Empty;

        public TreeList TreeList { get { return this; } }

        public void GenerateReportLANRERIA(LANRERIAMenuMaster menuMaster, DataSet dsReport, Dictionary<string, LANRERIAReportColumnConfiguration> dicColumns, object displayBalanceWith, string dateMask, string timeMask, Stream layout, LANRERIAWebReportFilter filter, object extra)
        {
            m_dsReport = dsReport;
            m_dicColumns = dicColumns;
            m_DateMask = dateMask;
        }

        /// <summary>
        /// Same export as the pivot view: the first stored table with the stored settings,
        /// independent of the tree's own nodes.
        /// </summary>
        public bool ExportToFile(LANRERIAFileTypes fileType, LANRERIAReportPrintDetails printDetails, object extra, string filePath)
        {
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsReport))
            {
                return false;
            }
            return LANRERIAReportViewExport.Export(LANRERIAReportViewExport.BuildTable(m_dsReport.Tables[0], m_dicColumns, m_DateMask), printDetails, fileType, filePath);
        }
    }

    /// <summary>Makes the view a report is shown in.</summary>
    public static class LANRERIAUserControlUtility
    {
        /// <summary>
        /// The error text is always empty, and the new grid carries the given view type.
        /// </summary>
        public static LANRERIAReportGridView CreateGridviewObjectForReport(LANRERIADataReportViewClientType viewType, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            return new LANRERIAReportGridView() { ViewClientType = viewType };
        }

        public static LANRERIAReportPivotChart CreatePivotviewObjectForReport()
        {
            return new LANRERIAReportPivotChart();
        }

        public static LANRERIAReportTreeView CreateTreeviewObjectForReport()
        {
            return new LANRERIAReportTreeView();
        }
    }

    /// <summary>Exports whichever report view a report was generated in.</summary>
    public class FCAReportCommon
    {
        /// <summary>
        /// Any other object, null included, returns false without writing a file.
        /// </summary>
        public bool ExportToFile(LANRERIAFileTypes fileType, LANRERIAReportPrintDetails printDetails, object reportView, object extra, string filePath)
        {
            if (reportView is LANRERIAReportGridView)
            {
                return ((LANRERIAReportGridView)reportView).ExportToFile(fileType, printDetails, extra, filePath);
            }
            if (reportView is LANRERIAReportPivotChart)
            {
                return ((LANRERIAReportPivotChart)reportView).ExportToFile(fileType, printDetails, extra, filePath);
            }
            if (reportView is LANRERIAReportTreeView)
            {
                return ((LANRERIAReportTreeView)reportView).ExportToFile(fileType, printDetails, extra, filePath);
            }
            return false;
        }
    }
}
