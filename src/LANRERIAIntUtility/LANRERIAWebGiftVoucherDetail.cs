using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A gift voucher tendered against a bill: its card number and the amount taken from it.</summary>
    [DataContract]
    public class LANRERIAWebGiftVoucherDetail
    {
        [DataMember]
        public string CardNo = string.Empty;

        [DataMember]
        public double Amount;

        public LANRERIAWebGiftVoucherDetail()
        {
        }

        public LANRERIAWebGiftVoucherDetail(string CardNo, double Amount)
        {
            this.CardNo = CardNo;
            this.Amount = Amount;
        }
    }
}
