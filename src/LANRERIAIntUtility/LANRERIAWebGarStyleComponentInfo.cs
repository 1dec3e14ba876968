using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>The components a style is assembled from, with the quantity of each per piece.</summary>
    [DataContract]
    public partial class LANRERIAWebGarStyleComponentInfo
    {
        [DataMember]
        public string StyleID = string.Empty;
        [DataMember]
        public List<LANRERIAWebGarComponentDetail> ComponentDetail = new List<LANRERIAWebGarComponentDetail>();
    }

    [DataContract]
    public partial class LANRERIAWebGarComponentDetail
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public double Qty = 0;
    }
}
