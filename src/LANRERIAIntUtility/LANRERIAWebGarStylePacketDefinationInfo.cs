using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A packet of a style (its description) and what goes in it: article, colour and quantity.</summary>
    [DataContract]
    public partial class LANRERIAWebGarStylePacketDefinationInfo
    {
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public List<LANRERIAWebGarStylePacketDefinationDetail> Detail = new List<LANRERIAWebGarStylePacketDefinationDetail>();
    }

    [DataContract]
    public partial class LANRERIAWebGarStylePacketDefinationDetail
    {
        [DataMember]
        public IDName Article = new IDName();
        [DataMember]
        public IDName Color = new IDName();
        [DataMember]
        public double Qty = 0;
    }
}
