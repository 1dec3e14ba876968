using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A purchase an influencer reports from a stockist: the item, the quantity and the date.</summary>
    [DataContract]
    public partial class Influencer_Purchase
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Influencer = new IDName();
        [DataMember]
        public IDName Stockist = new IDName();
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public string Pur_Date = string.Empty;
        [DataMember]
        public double Qty = 0;
    }
}
