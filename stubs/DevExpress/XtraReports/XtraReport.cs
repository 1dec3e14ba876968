// Stand-in for DevExpress: a report that keeps its layout (parameters, calculated fields, bands and
// controls), its data source and data member, saves and loads that layout as plain XML, and builds a
// document of the bound rows that the exports write out. It draws no layout: there is no renderer.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using DevExpress.Data.Filtering;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI.PivotGrid;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport
    {
        const string LayoutRoot = "XtraReport";

        // A layout that is not this stand-in's XML (one made by a designer elsewhere) is kept as it
        // was loaded and written back unchanged by SaveLayout.
        byte[] m_ForeignLayout;

        public XtraReport()
        {
            Bands = new List<Band>();
            CalculatedFields = new CalculatedFieldCollection();
            Parameters = new ParameterCollection();
            RequestParameters = true;
            PrintingSystem = new PrintingSystem();
        }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public List<Band> Bands { get; private set; }

        public CalculatedFieldCollection CalculatedFields { get; private set; }

        public ParameterCollection Parameters { get; private set; }

        public bool RequestParameters { get; set; }

        public PrintingSystem PrintingSystem { get; private set; }

        #region Layout

        /// <summary>
        /// The loadState argument is ignored here, and the layout is always read through
        /// ReadLayout; in DevExpress this argument decides whether the saved report state is
        /// restored along with the layout.
        /// </summary>
        public static XtraReport FromStream(Stream stream, bool loadState)
        {
            XtraReport report = new XtraReport();
            report.ReadLayout(stream);
            return report;
        }

        public void LoadLayout(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                ReadLayout(stream);
            }
        }

        void ReadLayout(Stream stream)
        {
            MemoryStream buffer = new MemoryStream();
            stream.CopyTo(buffer);
            byte[] bytes = buffer.ToArray();

            XElement root = null;
            try
            {
                root = XDocument.Load(new MemoryStream(bytes)).Root;
            }
            catch (System.Xml.XmlException)
            {
            }

            Bands.Clear();
            CalculatedFields.Clear();
            Parameters.Clear();
            DataMember = null;
            m_ForeignLayout = null;

            if (root == null || root.Name.LocalName != LayoutRoot)
            {
                m_ForeignLayout = bytes;
                return;
            }

            DataMember = (string)root.Attribute("DataMember");
            foreach (XElement element in root.Elements("Parameters").Elements("Parameter"))
            {
                Parameter parameter = new Parameter();
                parameter.Name = (string)element.Attribute("Name");
                parameter.Type = Type.GetType((string)element.Attribute("Type") ?? "", false) ?? typeof(string);
                parameter.Visible = (bool?)element.Attribute("Visible") ?? true;
                string value = (string)element.Attribute("Value");
                if (value != null)
                {
                    parameter.Value = ConvertFromLayout(value, parameter.Type);
                }
                Parameters.Add(parameter);
            }
            foreach (XElement element in root.Elements("CalculatedFields").Elements("CalculatedField"))
            {
                CalculatedField field = new CalculatedField();
                field.Name = (string)element.Attribute("Name");
                field.DataMember = (string)element.Attribute("DataMember");
                field.Expression = (string)element.Attribute("Expression");
                CalculatedFields.Add(field);
            }
            foreach (XElement element in root.Elements("Bands").Elements("Band"))
            {
                Band band = new Band();
                band.Name = (string)element.Attribute("Name");
                foreach (XElement controlElement in element.Elements("Controls").Elements("Control"))
                {
                    band.Controls.Add(ReadControl(controlElement));
                }
                Bands.Add(band);
            }
        }

        public void SaveLayout(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                SaveLayout(stream);
            }
        }

        public void SaveLayout(Stream stream)
        {
            if (m_ForeignLayout != null)
            {
                stream.Write(m_ForeignLayout, 0, m_ForeignLayout.Length);
                return;
            }

            XElement root = new XElement(LayoutRoot);
            if (DataMember != null)
            {
                root.SetAttributeValue("DataMember", DataMember);
            }
            XElement parameters = new XElement("Parameters");
            foreach (Parameter parameter in Parameters)
            {
                XElement element = new XElement("Parameter",
                    new XAttribute("Name", parameter.Name ?? ""),
                    new XAttribute("Type", (parameter.Type ?? typeof(string)).FullName),
                    new XAttribute("Visible", parameter.Visible));
                if (parameter.Value != null)
                {
                    element.SetAttributeValue("Value", Convert.ToString(parameter.Value, CultureInfo.InvariantCulture));
                }
                parameters.Add(element);
            }
            root.Add(parameters);

            XElement calculatedFields = new XElement("CalculatedFields");
            foreach (CalculatedField field in CalculatedFields)
            {
                calculatedFields.Add(new XElement("CalculatedField",
                    new XAttribute("Name", field.Name ?? ""),
                    new XAttribute("DataMember", field.DataMember ?? ""),
                    new XAttribute("Expression", field.Expression ?? "")));
            }
            root.Add(calculatedFields);

            XElement bands = new XElement("Bands");
            foreach (Band band in Bands)
            {
                XElement controls = new XElement("Controls");
                foreach (XRControl control in band.Controls)
                {
                    controls.Add(WriteControl(control));
                }
                bands.Add(new XElement("Band", new XAttribute("Name", band.Name ?? ""), controls));
            }
            root.Add(bands);

            // The caller's stream stays open: it reads the bytes back afterwards.
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(stream, new System.Xml.XmlWriterSettings { Indent = true, CloseOutput = false }))
            {
                new XDocument(root).Save(writer);
            }
        }

        static XRControl ReadControl(XElement element)
        {
            XRControl control;
            // Only pivot grids keep their kind here: every other control is read back as a plain
            // XRControl with only its name, bindings and children, while DevExpress restores each
            // control's own class and properties.
            if ((string)element.Attribute("Kind") == "PivotGrid")
            {
                XRPivotGrid pivot = new XRPivotGrid();
                pivot.DataMember = (string)element.Attribute("DataMember");
                foreach (XElement field in element.Elements("Fields").Elements("Field"))
                {
                    pivot.Fields.Add(new XRPivotGridField { FieldName = (string)field.Attribute("FieldName") });
                }
                control = pivot;
            }
            else
            {
                control = new XRControl();
            }
            control.Name = (string)element.Attribute("Name");
            foreach (XElement binding in element.Elements("DataBindings").Elements("Binding"))
            {
                control.DataBindings.Add(new XRBinding { DataMember = (string)binding.Attribute("DataMember") });
            }
            foreach (XElement child in element.Elements("Controls").Elements("Control"))
            {
                control.Controls.Add(ReadControl(child));
            }
            return control;
        }

        static XElement WriteControl(XRControl control)
        {
            XElement element = new XElement("Control", new XAttribute("Name", control.Name ?? ""));
            XRPivotGrid pivot = control as XRPivotGrid;
            if (pivot != null)
            {
                element.SetAttributeValue("Kind", "PivotGrid");
                element.SetAttributeValue("DataMember", pivot.DataMember ?? "");
                XElement fields = new XElement("Fields");
                foreach (XRPivotGridField field in pivot.Fields)
                {
                    fields.Add(new XElement("Field", new XAttribute("FieldName", field.FieldName ?? "")));
                }
                element.Add(fields);
            }
            XElement bindings = new XElement("DataBindings");
            foreach (XRBinding binding in control.DataBindings)
            {
                bindings.Add(new XElement("Binding", new XAttribute("DataMember", binding.DataMember ?? "")));
            }
            element.Add(bindings);
            XElement children = new XElement("Controls");
            foreach (XRControl child in control.Controls)
            {
                children.Add(WriteControl(child));
            }
            element.Add(children);
            return element;
        }

        static object ConvertFromLayout(string value, Type type)
        {
            try
            {
                if (type == typeof(Guid)) return new Guid(value);
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return value;
            }
        }

        #endregion

        #region Document

        /// <summary>
        /// Builds the document: one table per bound data table (the data member's table, or every
        /// table of a data set bound without one), its columns followed by the calculated fields
        /// that belong to it, evaluated row by row with the registered custom functions.
        /// </summary>
        public void CreateDocument()
        {
            List<DocumentTable> tables = new List<DocumentTable>();
            foreach (DataTable table in GetBoundTables())
            {
                tables.Add(BuildTable(table));
            }
            PrintingSystem.SetDocument(tables, Parameters);
        }

        List<DataTable> GetBoundTables()
        {
            List<DataTable> tables = new List<DataTable>();
            object source = DataSource;
            // Only a DataView, DataTable or DataSet gives rows here, and any other data source
            // yields an empty document, while DevExpress also binds lists and other kinds of data
            // sources.
            if (source is DataView)
            {
                tables.Add(((DataView)source).ToTable());
            }
            else if (source is DataTable)
            {
                tables.Add((DataTable)source);
            }
            else if (source is DataSet)
            {
                DataSet ds = (DataSet)source;
                if (!string.IsNullOrEmpty(DataMember) && ds.Tables.Contains(DataMember))
                {
                    tables.Add(ds.Tables[DataMember]);
                }
                else
                {
                    foreach (DataTable table in ds.Tables)
                    {
                        tables.Add(table);
                    }
                }
            }
            return tables;
        }

        DocumentTable BuildTable(DataTable table)
        {
            DocumentTable toRet = new DocumentTable(table.TableName);
            foreach (DataColumn column in table.Columns)
            {
                toRet.Columns.Add(column.ColumnName);
            }

            List<CalculatedField> fields = new List<CalculatedField>();
            List<CriteriaOperator> expressions = new List<CriteriaOperator>();
            foreach (CalculatedField field in CalculatedFields)
            {
                if (!string.IsNullOrEmpty(field.DataMember) && !string.Equals(field.DataMember, table.TableName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                CriteriaOperator expression = null;
                try
                {
                    expression = CriteriaOperator.Parse(field.Expression);
                }
                catch (FormatException)
                {
                }
                fields.Add(field);
                expressions.Add(expression);
                toRet.Columns.Add(field.Name);
            }

            foreach (DataRow row in table.Rows)
            {
                object[] values = new object[toRet.Columns.Count];
                Array.Copy(row.ItemArray, values, table.Columns.Count);
                Dictionary<string, object> calculated = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < fields.Count; i++)
                {
                    object value = null;
                    if (expressions[i] != null)
                    {
                        try
                        {
                            value = expressions[i].Evaluate(name => Resolve(name, table, row, calculated));
                        }
                        catch (Exception)
                        {
                            // A field that cannot be worked out for this row is left empty.
                        }
                    }
                    calculated[fields[i].Name ?? ""] = value;
                    values[table.Columns.Count + i] = value;
                }
                toRet.Rows.Add(values);
            }
            return toRet;
        }

        object Resolve(string name, DataTable table, DataRow row, Dictionary<string, object> calculated)
        {
            if (name.StartsWith("Parameters.", StringComparison.OrdinalIgnoreCase))
            {
                Parameter parameter = Parameters[name.Substring("Parameters.".Length)];
                return parameter == null ? null : parameter.Value;
            }
            if (name.StartsWith(table.TableName + ".", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(table.TableName.Length + 1);
            }
            if (table.Columns.Contains(name))
            {
                return row[name];
            }
            object value;
            if (calculated.TryGetValue(name, out value))
            {
                return value;
            }
            throw new ArgumentException("Unknown field '" + name + "'.");
        }

        void EnsureDocument()
        {
            if (PrintingSystem.Document == null)
            {
                CreateDocument();
            }
        }

        #endregion

        #region Export

        public void ExportToPdf(string path)
        {
            EnsureDocument();
            using (FileStream stream = File.Create(path))
            {
                PdfDocumentWriter.Write(PrintingSystem.Document, stream);
            }
        }

        public void ExportToXls(string path)
        {
            EnsureDocument();
            using (FileStream stream = File.Create(path))
            {
                XlsDocumentWriter.Write(PrintingSystem.Document, stream);
            }
        }

        public void ExportToText(string path, TextExportOptions options)
        {
            EnsureDocument();
            using (FileStream stream = File.Create(path))
            {
                TextDocumentWriter.Write(PrintingSystem.Document, options ?? new TextExportOptions(), stream);
            }
        }

        #endregion
    }
}
