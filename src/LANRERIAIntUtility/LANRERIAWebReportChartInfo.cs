/*
 * Stores one saved chart of a data report as a data contract, keyed by ID and tied to its report
 * by ReportID, with the chart itself held as an opaque byte array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A saved chart of a data report.</summary>
    [DataContract]
    public class LANRERIAWebReportChartInfo
    {
        [DataMember]
        public bool IsNewMode;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string ReportID = string.Empty;
        [DataMember]
        public string ChartName = string.Empty;
        /// <summary>
        /// Has no initializer, so it is null until a chart is stored.
        /// </summary>
        [DataMember]
        public byte[] ChartDetail;
    }
}
