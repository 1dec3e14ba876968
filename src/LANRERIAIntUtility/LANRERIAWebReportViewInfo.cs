/*
 * Stores one saved layout of a data report as a data contract: its ID, the owning report, a name,
 * the client type, and the layout itself as an opaque byte array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A saved view (layout) of a data report.</summary>
    [DataContract]
    public class LANRERIAWebReportViewInfo
    {
        [DataMember]
        public bool IsNewMode;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string ReportID = string.Empty;
        [DataMember]
        public string ViewName = string.Empty;
        [DataMember]
        public LANRERIADataReportViewClientType ViewClientType;
        /// <summary>
        /// Has no initializer, so it is null until a layout is stored.
        /// </summary>
        [DataMember]
        public byte[] ViewDetail;
    }
}
