using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Print setting of one report view: fit to page width, scale and the stored page setup.
    /// </summary>
    [DataContract]
    public class LANRERIAReportPrintSetting
    {
        [DataMember] public string ViewID = string.Empty;
        [DataMember] public string ReportID = string.Empty;
        [DataMember] public int AutoFitToPagesWidth;
        [DataMember] public int ScaleFactor;
        [DataMember] public byte[] data;
    }
}
