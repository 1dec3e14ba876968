using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A batch (lot) of an item line: its number, quantities, rates and dates.</summary>
    [DataContract]
    public class LANRERIABatchInfo
    {
        [DataMember]
        public string BatchNo = string.Empty;

        [DataMember]
        public double Qty;

        [DataMember]
        public double GPackQty;

        [DataMember]
        public double PackQty;

        [DataMember]
        public double SalesRate;

        [DataMember]
        public double MRP;

        [DataMember]
        public string MfgDate = string.Empty;

        [DataMember]
        public string ExpDate = string.Empty;
    }
}
