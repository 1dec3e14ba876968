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
        public double Taxable;
        [DataMember]
        public IDName TaxCode = new IDName();
        [DataMember]
        public double TaxAmount;
        [DataMember]
        public double PromDiscount1;
        [DataMember]
        public int CardDiscount;
        [DataMember]
        public double Discount1Value;
        [DataMember]
        public double Discount2Value;
        [DataMember]
        public double Misc1Value;
        [DataMember]
        public double Misc2Value;
        [DataMember]
        public double Misc3Value;
        [DataMember]
        public double Misc4Value;
        [DataMember]
        public double Misc5Value;
        [DataMember]
        public double Misc6Value;
        [DataMember]
        public double Misc7Value;
        [DataMember]
        public double Misc8Value;
        [DataMember]
        public double Misc9Value;
        [DataMember]
        public double Misc10Value;
        [DataMember]
        public double AssessibleValue;
        [DataMember]
        public double TCSValue;
        [DataMember]
        public double BillAmount;
        [DataMember]
        public double RoundOffValue;
        [DataMember]
        public double BillNetAmount;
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
        public int RetentionOther;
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
