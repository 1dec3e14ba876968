using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A printed document: the PDF, or the layout and data for the client to render.</summary>
    [DataContract]
    public class LANRERIAWebPrintInfo
    {
        [DataMember]
        public byte[] PDFData;
        [DataMember]
        public string ReportDataString = string.Empty;
        [DataMember]
        public byte[] RepxData;
    }
}
