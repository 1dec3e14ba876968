using System;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWReportFunction
    {
        /// <summary>
        /// The exports lay their grids out on a hidden Form on a service thread. A Control made on a thread
        /// installs a Windows Forms synchronization context there, which a later request on that pooled thread
        /// keeps: nothing pumps its messages, so an outgoing web call that posts back to it waits until its
        /// timeout (the geocoding lookup of a tracked point did, 100 s). No context is installed.
        /// </summary>
        static FWReportFunction()
        {
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
        }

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
