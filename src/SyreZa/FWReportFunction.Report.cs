using System;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWReportFunction
    {
        /// <summary>
        /// The extension of the file a report is exported to; empty for a file type that is not written to a
        /// file (printing).
        /// </summary>
        private static string GetFileExtension(LANRERIAFileTypes fileType)
        {
            switch (fileType)
            {
                case LANRERIAFileTypes.PDF:
                    return ".pdf";
                case LANRERIAFileTypes.HTML:
                    return ".html";
                case LANRERIAFileTypes.TXT:
                case LANRERIAFileTypes.Text:
                    return ".txt";
                case LANRERIAFileTypes.Excel:
                    return ".xls";
            }
            // Other HTML kinds (compact HTML) are written as HTML too.
            return fileType.ToString().EndsWith("HTML", StringComparison.OrdinalIgnoreCase) ? ".html" : string.Empty;
        }
    }
}
