using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One line of a style's yarn / fabric shade analysis: for an element and fabric of a colour combo, the yarn (type, shade,
    /// count, blend) and the knitted fabric (item, shade, GSM) it takes.
    /// </summary>
    [DataContract]
    public partial class LANRERIAWebGarYarn_FabricShadeAnalysisInfo
    {
        [DataMember]
        public IDName Combo = new IDName();
        [DataMember]
        public string ElementDetailID = string.Empty;
        [DataMember]
        public string FabricDetailID = string.Empty;
        [DataMember]
        public IDName YarnType = new IDName();
        [DataMember]
        public IDName YarnShade = new IDName();
        [DataMember]
        public IDName FabricShade = new IDName();
        [DataMember]
        public IDName FabricItem = new IDName();
        [DataMember]
        public IDName Blend = new IDName();
        [DataMember]
        public IDName FabricYarnType = new IDName();
        [DataMember]
        public IDName FabricYarnShade = new IDName();
        [DataMember]
        public IDName Count = new IDName();
        [DataMember]
        public IDName Knit_Fabric = new IDName();
        [DataMember]
        public IDName GSM = new IDName();
    }
}
