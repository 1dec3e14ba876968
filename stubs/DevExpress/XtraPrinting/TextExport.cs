// Stand-in for DevExpress: text export, one line per row with the values separated by tabs, the
// column names first, a blank line between tables.
using System.Globalization;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode
    {
        /// <summary>Raw values, written in the invariant culture.</summary>
        Value,
        /// <summary>Values as displayed, written in the current culture.</summary>
        Text
    }

    public class TextExportOptions
    {
        public TextExportOptions()
        {
            TextExportMode = TextExportMode.Text;
        }

        public TextExportMode TextExportMode { get; set; }
    }

    internal static class TextDocumentWriter
    {
        internal static void Write(System.Collections.Generic.List<DocumentTable> tables, TextExportOptions options, Stream stream)
        {
            CultureInfo culture = options.TextExportMode == TextExportMode.Value ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
            bool first = true;
            foreach (DocumentTable table in tables)
            {
                if (!first)
                {
                    writer.WriteLine();
                }
                first = false;
                writer.WriteLine(string.Join("\t", table.Columns));
                foreach (object[] row in table.Rows)
                {
                    string[] cells = new string[row.Length];
                    for (int i = 0; i < row.Length; i++)
                    {
                        cells[i] = DocumentTable.ToText(row[i], culture).Replace('\t', ' ').Replace("\r", " ").Replace('\n', ' ');
                    }
                    writer.WriteLine(string.Join("\t", cells));
                }
            }
            writer.Flush();
        }
    }
}
