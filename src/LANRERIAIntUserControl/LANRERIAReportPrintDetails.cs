using System;

namespace LANRERIAIntUserControl.LANRERIAReportCommon
{
    /// <summary>
    /// The company block and the heading lines printed at the top of a data report.
    /// </summary>
    public class LANRERIAReportPrintDetails
    {
        public string CompanyName = string.Empty;
        public string Address1 = string.Empty;
        public string Address2 = string.Empty;
        public string Address3 = string.Empty;
        public string HeadingLine1 = string.Empty;
        public string HeadingLine2 = string.Empty;
        public string HeadingLine3 = string.Empty;
        public string HeadingLine4 = string.Empty;
    }
}
