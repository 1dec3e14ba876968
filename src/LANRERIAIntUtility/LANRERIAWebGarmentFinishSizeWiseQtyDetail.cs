using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A raw material's quantity for one finished size.</summary>
    [DataContract]
    public partial class LANRERIAWebGarmentFinishSizeWiseQtyDetail
    {
        [DataMember]
        public IDName FinSize = new IDName();
        [DataMember]
        public double Qty = 0;
    }
}
