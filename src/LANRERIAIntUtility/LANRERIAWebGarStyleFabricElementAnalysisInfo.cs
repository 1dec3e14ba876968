using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A style's fabric element analysis: for each element of the garment (body, sleeve ...) and colour combo, the fabric
    /// it is cut from, its GSM and its consumption per piece.
    /// </summary>
    [DataContract]
    public partial class LANRERIAWebGarStyleFabricElementAnalysisInfo
    {
        [DataMember]
        public string StyleID = string.Empty;
        [DataMember]
        public List<LANRERIAWebGarStyleFabricElementAnalysisDetail> Detail = new List<LANRERIAWebGarStyleFabricElementAnalysisDetail>();
    }

    [DataContract]
    public partial class LANRERIAWebGarStyleFabricElementAnalysisDetail
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Element = new IDName();
        [DataMember]
        public IDName Combo = new IDName();
        [DataMember]
        public IDName Fabric = new IDName();
        [DataMember]
        public IDName GSM = new IDName();
        [DataMember]
        public double Consumption = 0;
        [DataMember]
        public string Remark = string.Empty;
    }
}
