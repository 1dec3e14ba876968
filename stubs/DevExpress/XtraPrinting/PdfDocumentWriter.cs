// Stand-in for DevExpress: PDF export. It writes a plain PDF (A4, Helvetica 9 pt) that lists each table
// of the document: its name, the column names, then one line per row, values separated by " | ".
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    internal static class PdfDocumentWriter
    {
        const int LinesPerPage = 70;
        const int CharsPerLine = 110;

        /// <summary>
        /// DevExpress's PDF export draws the printed document with its layout, fonts and styles;
        /// here only the tables' text is written, 110 characters a line and 70 lines a page.
        /// </summary>
        internal static void Write(List<DocumentTable> tables, Stream output)
        {
            List<string> lines = new List<string>();
            foreach (DocumentTable table in tables)
            {
                if (lines.Count > 0)
                {
                    lines.Add("");
                }
                AddWrapped(lines, table.Name);
                AddWrapped(lines, string.Join(" | ", table.Columns));
                foreach (object[] row in table.Rows)
                {
                    string[] cells = new string[row.Length];
                    for (int i = 0; i < row.Length; i++)
                    {
                        cells[i] = DocumentTable.ToText(row[i], CultureInfo.CurrentCulture);
                    }
                    AddWrapped(lines, string.Join(" | ", cells));
                }
            }

            List<List<string>> pages = new List<List<string>>();
            for (int i = 0; i < lines.Count || pages.Count == 0; i += LinesPerPage)
            {
                pages.Add(lines.GetRange(i, System.Math.Min(LinesPerPage, lines.Count - i)));
            }

            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content per page.
            Encoding ansi = Encoding.GetEncoding(1252, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
            MemoryStream pdf = new MemoryStream();
            List<long> offsets = new List<long>();
            WriteAscii(pdf, "%PDF-1.4\n");

            StringBuilder kids = new StringBuilder();
            for (int p = 0; p < pages.Count; p++)
            {
                kids.Append(4 + 2 * p).Append(" 0 R ");
            }
            offsets.Add(pdf.Position);
            WriteAscii(pdf, "1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            offsets.Add(pdf.Position);
            WriteAscii(pdf, "2 0 obj\n<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>\nendobj\n");
            offsets.Add(pdf.Position);
            WriteAscii(pdf, "3 0 obj\n<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>\nendobj\n");

            for (int p = 0; p < pages.Count; p++)
            {
                int pageObject = 4 + 2 * p;
                offsets.Add(pdf.Position);
                WriteAscii(pdf, pageObject + " 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (pageObject + 1) + " 0 R >>\nendobj\n");

                MemoryStream content = new MemoryStream();
                WriteAscii(content, "BT /F1 9 Tf 11 TL 36 806 Td\n");
                foreach (string line in pages[p])
                {
                    WriteAscii(content, "(");
                    byte[] text = ansi.GetBytes(line);
                    foreach (byte b in text)
                    {
                        if (b == '(' || b == ')' || b == '\\')
                        {
                            content.WriteByte((byte)'\\');
                        }
                        content.WriteByte(b < 32 ? (byte)' ' : b);
                    }
                    WriteAscii(content, ") Tj T*\n");
                }
                WriteAscii(content, "ET\n");

                offsets.Add(pdf.Position);
                WriteAscii(pdf, (pageObject + 1) + " 0 obj\n<< /Length " + content.Length + " >>\nstream\n");
                content.WriteTo(pdf);
                WriteAscii(pdf, "endstream\nendobj\n");
            }

            long xref = pdf.Position;
            StringBuilder table2 = new StringBuilder();
            table2.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (long offset in offsets)
            {
                table2.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            table2.Append("trailer\n<< /Size ").Append(offsets.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            WriteAscii(pdf, table2.ToString());
            pdf.WriteTo(output);
        }

        static void AddWrapped(List<string> lines, string text)
        {
            text = text ?? "";
            do
            {
                int length = System.Math.Min(CharsPerLine, text.Length);
                lines.Add(text.Substring(0, length));
                text = text.Substring(length);
            } while (text.Length > 0);
        }

        static void WriteAscii(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
