/*
 * Describes one tender line of a payment: the net amount with the amounts taken and given, the
 * tender master and type, and the data each tender kind may need. That data covers cheque and
 * bank, foreign currency amount and rate, credit note, card details, gift vouchers, financing rows
 * and a verification result. Every list and object field starts non-null on a newly built tender.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTenderDetail
    {
        [DataMember]
        public double NetAmount;
        /// <summary>
        /// Taken and Given are stored beside NetAmount, and nothing here derives one from the
        /// others.
        /// </summary>
        [DataMember]
        public double Taken;
        [DataMember]
        public double Given;
        [DataMember]
        public string TenderMasterID = string.Empty;
        [DataMember]
        public LANRERIATenderType TenderType;
        [DataMember]
        public CardTypeEnum CardType;
        [DataMember]
        public List<LANRERIAWebAdvanceOrderDetail> AdvanceOrderDetail = new List<LANRERIAWebAdvanceOrderDetail>();
        [DataMember]
        public string ChequeNo = string.Empty;
        [DataMember]
        public IDName Bank = new IDName();
        [DataMember]
        public IDName Currency = new IDName();
        /// <summary>
        /// AmountFC and ConvRate are both stored, and the class never multiplies them into
        /// NetAmount.
        /// </summary>
        [DataMember]
        public double AmountFC;
        [DataMember]
        public double ConvRate;
        [DataMember]
        public IDName CrediNote = new IDName();
        [DataMember]
        public string TenderDate = string.Empty;
        [DataMember]
        public string CardNo = string.Empty;
        [DataMember]
        public string NameOnCard = string.Empty;
        [DataMember]
        public string ApprovalCode = string.Empty;
        [DataMember]
        public string TransID = string.Empty;
        [DataMember]
        public List<LANRERIAWebGiftVoucherDetail> GiftVouchers = new List<LANRERIAWebGiftVoucherDetail>();
        [DataMember]
        public List<LANRERIAWebTenderBajajFinDetail> BajajFinDetail = new List<LANRERIAWebTenderBajajFinDetail>();
        [DataMember]
        public LANRERIApineLabResult pineLabResult = new LANRERIApineLabResult();
        [DataMember]
        public string EmailOrCell = string.Empty;
        [DataMember]
        public string OTP = string.Empty;
    }
}
