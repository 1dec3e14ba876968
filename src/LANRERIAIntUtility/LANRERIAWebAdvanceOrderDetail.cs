using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>An order whose advance is adjusted against a bill: the order and the advance amount used.</summary>
    [DataContract]
    public class LANRERIAWebAdvanceOrderDetail
    {
        [DataMember]
        public IDName Order = new IDName();

        [DataMember]
        public double Amount;

        public LANRERIAWebAdvanceOrderDetail()
        {
        }

        public LANRERIAWebAdvanceOrderDetail(IDName Order, double Amount)
        {
            this.Order = Order ?? new IDName();
            this.Amount = Amount;
        }
    }
}
