using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBillingCharges
    {
        [DataMember]
        public double SaleValue;
        [DataMember]
        public double ClaimedAmount;
        [DataMember]
        public double AdvanceAmount;
        [DataMember]
        public double Retention1Amount;
        [DataMember]
        public double Retention2Amount;
        [DataMember]
        public string RetentionOther = string.Empty;
        [DataMember]
        public double TaxRate;
        [DataMember]
        public double Misc1Percent;
        [DataMember]
        public double Misc2Percent;
        [DataMember]
        public double Misc3Percent;
        [DataMember]
        public double Misc4Percent;
        [DataMember]
        public double Misc5Percent;
        [DataMember]
        public double Misc6Percent;
        [DataMember]
        public double Misc7Percent;
        [DataMember]
        public double Misc8Percent;
        [DataMember]
        public double Misc9Percent;
        [DataMember]
        public double Misc10Percent;
        [DataMember]
        public double Discount1Percent;
        [DataMember]
        public double Discount2Percent;
        [DataMember]
        public double PromDiscount1Percent;
        [DataMember]
        public double CardDiscountPercentage;
        [DataMember]
        public double TCSPercentage;
        [DataMember]
        public double ClaimedPercentage;
        [DataMember]
        public double AdvancePercentage;
        [DataMember]
        public double Retention1Per;
        [DataMember]
        public double Retention2Per;
        [DataMember]
        public double RetentionOtherPer;
        [DataMember]
        public double CessValue;
    }
}
