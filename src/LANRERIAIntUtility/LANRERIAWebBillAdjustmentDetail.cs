/*
 * Describes how much of one bill is adjusted now, along with the bill's ID, number, date, currency
 * and conversion rate. It also holds the fluctuation amount, debit or credit side, branch and
 * division. The nested BillTDSInfo holds rate and amount pairs for discount, TDS and WCT on that
 * bill.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebBillAdjustmentDetail
    {
        [DataMember]
        public double BillConversionRate;

        [DataMember]
        public double AdjustNow;

        [DataMember]
        public string BillDate = string.Empty;

        [DataMember]
        public string BillID = string.Empty;

        [DataMember]
        public string BillNo = string.Empty;

        [DataMember]
        public IDName Currency = new IDName();

        [DataMember]
        public double FluctuationAmount;

        [DataMember]
        public string Remark = string.Empty;

        [DataMember]
        public BillTDSInfo TDSInfo = new BillTDSInfo();

        [DataMember]
        public LANRERIADebitCreditMode BillDebitCredit;

        [DataMember]
        public string BillBranchID = string.Empty;

        [DataMember]
        public string BillDivisionID = string.Empty;

        /// <summary>
        /// Nested in the detail and marked as its own data contract so the serializer can write the
        /// TDSInfo member; outside code names it LANRERIAWebBillAdjustmentDetail.BillTDSInfo.
        /// </summary>
        [DataContract]
        public class BillTDSInfo
        {
            [DataMember]
            public double DiscountRate;

            [DataMember]
            public double DiscountAmount;

            [DataMember]
            public double TDSRate;

            [DataMember]
            public double TDSAmount;

            [DataMember]
            public double WCTRate;

            [DataMember]
            public double WCTAmount;
        }
    }
}
