/*
 * Surrender of an FPC purchase, linked through FPCPurchaseNo. It holds the shared header, the
 * surrender date as text, and the spot, margin, premium and final rates. It also holds the USD and
 * INR amounts, the bank and the current dollar rate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebFPCSurrenderInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName FPCPurchaseNo = new IDName();
        [DataMember]
        public string SurrenderDate = string.Empty;
        [DataMember]
        public double SpotRate;
        [DataMember]
        public double MarginRate;
        [DataMember]
        public double PremiumRate;
        [DataMember]
        public double FinalRate;
        [DataMember]
        public double USDAmount;
        [DataMember]
        public double INRAmount;
        /// <summary>
        /// Bank charges, payment received and loss or profit are kept as text, unlike the numeric
        /// amounts above, so no arithmetic on them happens here.
        /// </summary>
        [DataMember]
        public string BankCharges = string.Empty;
        [DataMember]
        public string PaymentReceived = string.Empty;
        [DataMember]
        public string FPCLossProfit = string.Empty;
        [DataMember]
        public string BankName = string.Empty;
        [DataMember]
        public double CurrentDollarRate;
    }
}
