/*
 * One settlement row of a marketplace payment, listed in LANRERIAWebMarketPlacePaymentInfo.Detail.
 * It ties an OrderID and InvoiceNo to settled and billed amounts, offer values, charges and fees,
 * TCS, a remark and a PaymentType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMarketPlacePaymentDetailInfo
    {
        /// <summary>
        /// ID is a Guid struct, so an unset row carries Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid ID;
        [DataMember]
        public string OrderID = string.Empty;
        [DataMember]
        public string InvoiceNo = string.Empty;
        [DataMember]
        public string DetailDate = string.Empty;
        /// <summary>
        /// SettlementAmount, BillAmount, TotalCharges, SelfOfferValue, MPOfferValue and TCS are
        /// doubles, so sums over rows are open to floating-point rounding.
        /// </summary>
        [DataMember]
        public double SettlementAmount;
        [DataMember]
        public double BillAmount;
        [DataMember]
        public double TotalCharges;
        [DataMember]
        public double SelfOfferValue;
        [DataMember]
        public double MPOfferValue;
        [DataMember]
        public string Reimbursement = string.Empty;
        [DataMember]
        public int FAFee;
        /// <summary>
        /// MarketingFee through TDSReimbursement are strings, unlike the double amounts, so they
        /// must be parsed before any arithmetic and may hold text that is not a number.
        /// </summary>
        [DataMember]
        public string MarketingFee = string.Empty;
        [DataMember]
        public string CollectionFee = string.Empty;
        [DataMember]
        public string CourierFee = string.Empty;
        [DataMember]
        public string Commission = string.Empty;
        [DataMember]
        public string Misc = string.Empty;
        [DataMember]
        public string TDSReimbursement = string.Empty;
        [DataMember]
        public double TCS;
        [DataMember]
        public string Remark = string.Empty;
        /// <summary>
        /// PaymentType is an FCAPOSPaymentType from FCAIntUtility, the other namespace this file
        /// imports.
        /// </summary>
        [DataMember]
        public FCAPOSPaymentType PaymentType;
        [DataMember]
        public string FAType = string.Empty;
    }
}
