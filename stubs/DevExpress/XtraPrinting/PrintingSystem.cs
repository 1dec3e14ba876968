// Stand-in for DevExpress: the printing system of a report. It holds the document that
// XtraReport.CreateDocument built (the bound rows, table by table, and the parameter values) and saves
// it as an XML document file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem
    {
        internal List<DocumentTable> Document { get; private set; }

        internal Dictionary<string, object> ParameterValues { get; private set; }

        internal void SetDocument(List<DocumentTable> tables, ParameterCollection parameters)
        {
            Document = tables;
            ParameterValues = new Dictionary<string, object>();
            foreach (Parameter parameter in parameters)
            {
                ParameterValues[parameter.Name ?? ""] = parameter.Value;
            }
        }

        public void SaveDocument(string filePath)
        {
            XElement root = new XElement("PrintingSystemDocument");
            XElement parameters = new XElement("Parameters");
            if (ParameterValues != null)
            {
                foreach (KeyValuePair<string, object> parameter in ParameterValues)
                {
                    parameters.Add(new XElement("Parameter", new XAttribute("Name", parameter.Key), new XAttribute("Value", DocumentTable.ToText(parameter.Value, CultureInfo.InvariantCulture))));
                }
            }
            root.Add(parameters);
            foreach (DocumentTable table in Document ?? new List<DocumentTable>())
            {
                XElement tableElement = new XElement("Table", new XAttribute("Name", table.Name ?? ""));
                foreach (string column in table.Columns)
                {
                    tableElement.Add(new XElement("Column", new XAttribute("Name", column ?? "")));
                }
                foreach (object[] row in table.Rows)
                {
                    XElement rowElement = new XElement("Row");
                    foreach (object value in row)
                    {
                        rowElement.Add(new XElement("Cell", DocumentTable.ToText(value, CultureInfo.InvariantCulture)));
                    }
                    tableElement.Add(rowElement);
                }
                root.Add(tableElement);
            }
            new XDocument(root).Save(filePath);
        }
    }

    /// <summary>One table of a built document: its column names and the values of each row.</summary>
    internal class DocumentTable
    {
        internal DocumentTable(string name)
        {
            Name = name;
            Columns = new List<string>();
            Rows = new List<object[]>();
        }

        internal string Name { get; private set; }

        internal List<string> Columns { get; private set; }

        internal List<object[]> Rows { get; private set; }

        /// <summary>A value as text; empty for null and for binary data such as images.</summary>
        internal static string ToText(object value, IFormatProvider format)
        {
            if (value == null || value is DBNull || value is byte[])
            {
                return string.Empty;
            }
            // XML cannot carry control characters other than tab and line breaks.
            string text = Convert.ToString(value, format);
            System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
            foreach (char c in text)
            {
                sb.Append(c < ' ' && c != '\t' && c != '\n' && c != '\r' ? ' ' : c);
            }
            return sb.ToString();
        }
    }
}
