using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>How many pieces of a style a production line makes (GarMstLineStyleCapacity).</summary>
    [DataContract]
    public partial class LANRERIAWebGarLineStyleCapacityInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Style = new IDName();
        [DataMember]
        public double Qty = 0;
    }
}
