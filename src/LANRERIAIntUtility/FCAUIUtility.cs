using System;

namespace LANRERIAIntUtility
{
    /// <summary>UI/file helpers: the extension of the file a report is exported to.</summary>
    public static class FCAUIUtility
    {
        /// <summary>
        /// The extension (with its dot) of an export file of the given kind, as
        /// LANRERIAWebDocumentPrint.PerformExportPrint writes it; empty for a kind that is not written to a file.
        /// </summary>
        public static string GetFileExtension(LANRERIAFileTypes fileType)
        {
            switch (fileType)
            {
                case LANRERIAFileTypes.PDF:
                    return ".pdf";
                case LANRERIAFileTypes.Excel:
                    return ".xls";
                case LANRERIAFileTypes.TXT:
                case LANRERIAFileTypes.Text:
                    return ".txt";
                case LANRERIAFileTypes.HTML:
                    return ".html";
                case LANRERIAFileTypes.LANRERIAErp:
                    return ".prnx";
            }
            return string.Empty;
        }
    }
}
