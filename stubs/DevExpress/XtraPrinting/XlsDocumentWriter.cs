// Stand-in for DevExpress: XLS export. It writes an Excel 97-2003 workbook (BIFF8 records in a compound
// file) with one sheet per table of the document: the column names in the first row, then the rows,
// numbers as numbers and everything else as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    internal static class XlsDocumentWriter
    {
        const int MaxRows = 65536;
        const int MaxColumns = 256;
        const int CellXf = 15;

        /// <summary>
        /// DevExpress's XLS export writes the printed document with its layout and formatting; here
        /// each table becomes an unformatted sheet whose cells all share one cell format.
        /// </summary>
        internal static void Write(List<DocumentTable> tables, Stream output)
        {
            if (tables.Count == 0)
            {
                tables = new List<DocumentTable> { new DocumentTable("Sheet1") };
            }

            List<byte[]> sheets = new List<byte[]>();
            foreach (DocumentTable table in tables)
            {
                sheets.Add(BuildSheet(table));
            }

            // Workbook globals: BOF, code page (UTF-16), window, fonts, the 15 style formats and the
            // cell format, the Normal style, then one sheet entry per sheet and EOF.
            MemoryStream globals = new MemoryStream();
            Record(globals, 0x0809, Bof(0x0005));
            Record(globals, 0x0042, U16(1200));
            Record(globals, 0x003D, Concat(U16(0), U16(0), U16(0x3000), U16(0x2000), U16(0x0038), U16(0), U16(0), U16(1), U16(0x0258)));
            for (int i = 0; i < 5; i++)
            {
                Record(globals, 0x0031, Concat(U16(200), U16(0), U16(0x7FFF), U16(400), U16(0), new byte[] { 0, 0, 0, 0 }, ShortString("Arial")));
            }
            for (int i = 0; i < 15; i++)
            {
                Record(globals, 0x00E0, Xf(0xFFF5, 0xF4));
            }
            Record(globals, 0x00E0, Xf(0x0001, 0x00));
            Record(globals, 0x0293, Concat(U16(0x8000), new byte[] { 0, 0xFF }));

            List<long> sheetOffsetPositions = new List<long>();
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < tables.Count; i++)
            {
                sheetOffsetPositions.Add(globals.Position + 4);
                Record(globals, 0x0085, Concat(new byte[4], new byte[] { 0, 0 }, ShortString(SheetName(tables[i].Name, i, names))));
            }
            Record(globals, 0x000A, new byte[0]);

            MemoryStream workbook = new MemoryStream();
            globals.WriteTo(workbook);
            for (int i = 0; i < sheets.Count; i++)
            {
                long position = workbook.Position;
                workbook.Position = sheetOffsetPositions[i];
                workbook.Write(BitConverter.GetBytes((uint)position), 0, 4);
                workbook.Position = position;
                workbook.Write(sheets[i], 0, sheets[i].Length);
            }

            CompoundFile(workbook.ToArray(), output);
        }

        static byte[] BuildSheet(DocumentTable table)
        {
            int columns = Math.Min(MaxColumns, table.Columns.Count);
            int rows = Math.Min(MaxRows, table.Rows.Count + 1);

            MemoryStream sheet = new MemoryStream();
            Record(sheet, 0x0809, Bof(0x0010));
            Record(sheet, 0x0200, Concat(BitConverter.GetBytes(0u), BitConverter.GetBytes((uint)rows), U16(0), U16(columns), U16(0)));
            for (int c = 0; c < columns; c++)
            {
                Label(sheet, 0, c, table.Columns[c]);
            }
            for (int r = 1; r < rows; r++)
            {
                object[] row = table.Rows[r - 1];
                for (int c = 0; c < columns && c < row.Length; c++)
                {
                    object value = row[c];
                    if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal)
                    {
                        Record(sheet, 0x0203, Concat(U16(r), U16(c), U16(CellXf), BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture))));
                    }
                    else
                    {
                        string text = DocumentTable.ToText(value, CultureInfo.CurrentCulture);
                        if (text.Length > 0)
                        {
                            Label(sheet, r, c, text);
                        }
                    }
                }
            }
            Record(sheet, 0x023E, Concat(U16(0x06B6), U16(0), U16(0), U16(0x40), U16(0), U16(0), U16(0), new byte[4]));
            Record(sheet, 0x000A, new byte[0]);
            return sheet.ToArray();
        }

        static void Label(Stream sheet, int row, int column, string text)
        {
            text = text ?? "";
            if (text.Length > 255)
            {
                text = text.Substring(0, 255);
            }
            Record(sheet, 0x0204, Concat(U16(row), U16(column), U16(CellXf), U16(text.Length), new byte[] { 1 }, Encoding.Unicode.GetBytes(text)));
        }

        static string SheetName(string name, int index, HashSet<string> used)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in name ?? "")
            {
                if ("[]:*?/\\".IndexOf(c) < 0) sb.Append(c);
            }
            string toRet = sb.Length == 0 ? "Sheet" + (index + 1) : sb.ToString();
            if (toRet.Length > 31) toRet = toRet.Substring(0, 31);
            while (!used.Add(toRet))
            {
                string suffix = "_" + (index + 1);
                toRet = (toRet.Length + suffix.Length > 31 ? toRet.Substring(0, 31 - suffix.Length) : toRet) + suffix;
            }
            return toRet;
        }

        static byte[] Bof(int type)
        {
            return Concat(U16(0x0600), U16(type), U16(0x0DBB), U16(0x07CC), BitConverter.GetBytes(0u), BitConverter.GetBytes(0x06u));
        }

        static byte[] Xf(int typeAndParent, byte usedAttributes)
        {
            return Concat(U16(0), U16(0), U16(typeAndParent), new byte[] { 0x20, 0, 0, usedAttributes }, new byte[8], U16(0x20C0));
        }

        static byte[] ShortString(string text)
        {
            return Concat(new byte[] { (byte)text.Length, 1 }, Encoding.Unicode.GetBytes(text));
        }

        static void Record(Stream stream, int type, byte[] data)
        {
            stream.Write(U16(type), 0, 2);
            stream.Write(U16(data.Length), 0, 2);
            stream.Write(data, 0, data.Length);
        }

        static byte[] U16(int value)
        {
            return BitConverter.GetBytes((ushort)value);
        }

        static byte[] Concat(params byte[][] parts)
        {
            MemoryStream stream = new MemoryStream();
            foreach (byte[] part in parts)
            {
                stream.Write(part, 0, part.Length);
            }
            return stream.ToArray();
        }

        /// <summary>
        /// Writes the compound file (version 3, 512-byte sectors) that holds the one stream
        /// "Workbook": the stream's sectors, one directory sector, then the allocation table.
        /// </summary>
        static void CompoundFile(byte[] workbook, Stream output)
        {
            const uint EndOfChain = 0xFFFFFFFE, FreeSector = 0xFFFFFFFF, FatSector = 0xFFFFFFFD, NoStream = 0xFFFFFFFF;

            // Streams below 4096 bytes would belong in the mini stream; padding keeps it in sectors.
            int streamLength = Math.Max(4096, workbook.Length);
            int streamSectors = (streamLength + 511) / 512;
            int fatSectors = 1;
            while (streamSectors + 1 + fatSectors > fatSectors * 128) fatSectors++;
            if (fatSectors > 109)
            {
                throw new InvalidOperationException("The workbook is too large for this export.");
            }
            int directorySector = streamSectors;

            MemoryStream file = new MemoryStream();
            byte[] header = new byte[512];
            new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }.CopyTo(header, 0);
            U16(0x003E).CopyTo(header, 24);
            U16(0x0003).CopyTo(header, 26);
            U16(0xFFFE).CopyTo(header, 28);
            U16(9).CopyTo(header, 30);
            U16(6).CopyTo(header, 32);
            BitConverter.GetBytes((uint)fatSectors).CopyTo(header, 44);
            BitConverter.GetBytes((uint)directorySector).CopyTo(header, 48);
            BitConverter.GetBytes(4096u).CopyTo(header, 56);
            BitConverter.GetBytes(EndOfChain).CopyTo(header, 60);
            BitConverter.GetBytes(EndOfChain).CopyTo(header, 68);
            for (int i = 0; i < 109; i++)
            {
                BitConverter.GetBytes(i < fatSectors ? (uint)(directorySector + 1 + i) : FreeSector).CopyTo(header, 76 + 4 * i);
            }
            file.Write(header, 0, header.Length);

            byte[] data = new byte[streamSectors * 512];
            workbook.CopyTo(data, 0);
            file.Write(data, 0, data.Length);

            byte[] directory = new byte[512];
            DirectoryEntry("Root Entry", 5, 1, NoStream, EndOfChain, 0).CopyTo(directory, 0);
            DirectoryEntry("Workbook", 2, NoStream, NoStream, 0, (uint)streamLength).CopyTo(directory, 128);
            DirectoryEntry("", 0, NoStream, NoStream, 0, 0).CopyTo(directory, 256);
            DirectoryEntry("", 0, NoStream, NoStream, 0, 0).CopyTo(directory, 384);
            file.Write(directory, 0, directory.Length);

            byte[] fat = new byte[fatSectors * 512];
            for (int i = 0; i < fatSectors * 128; i++)
            {
                uint entry;
                if (i < streamSectors) entry = i == streamSectors - 1 ? EndOfChain : (uint)(i + 1);
                else if (i == directorySector) entry = EndOfChain;
                else if (i <= directorySector + fatSectors) entry = FatSector;
                else entry = FreeSector;
                BitConverter.GetBytes(entry).CopyTo(fat, 4 * i);
            }
            file.Write(fat, 0, fat.Length);
            file.WriteTo(output);
        }

        static byte[] DirectoryEntry(string name, byte type, uint child, uint sibling, uint startSector, uint size)
        {
            byte[] entry = new byte[128];
            byte[] nameBytes = Encoding.Unicode.GetBytes(name);
            nameBytes.CopyTo(entry, 0);
            U16(name.Length == 0 ? 0 : nameBytes.Length + 2).CopyTo(entry, 64);
            entry[66] = type;
            entry[67] = 1;
            BitConverter.GetBytes(sibling).CopyTo(entry, 68);
            BitConverter.GetBytes(sibling).CopyTo(entry, 72);
            BitConverter.GetBytes(child).CopyTo(entry, 76);
            BitConverter.GetBytes(startSector).CopyTo(entry, 116);
            BitConverter.GetBytes(size).CopyTo(entry, 120);
            return entry;
        }
    }
}
