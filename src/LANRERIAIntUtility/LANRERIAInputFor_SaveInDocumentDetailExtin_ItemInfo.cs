using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo
    {
        [DataMember]
        public int ID;

        [DataMember]
        public string ItemExtin = string.Empty;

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
        public double TCSPercentage;

        [DataMember]
        public int ItemSDAttributes;

        [DataMember]
        public double ClaimedPercentage;

        [DataMember]
        public double AdvancePercentage;

        [DataMember]
        public double Retention1Per;

        [DataMember]
        public double Retention2Per;

        [DataMember]
        public double PromDiscount1Percent;

        [DataMember]
        public double CardDiscountPercentage;

        [DataMember]
        public string Remark = string.Empty;

        [DataMember]
        public int GPackUnitID;

        [DataMember]
        public int PackUnitID;

        [DataMember]
        public string PrintName = string.Empty;

        [DataMember]
        public double EffectiveRate;

        [DataMember]
        public double ItemCostPrice;

        [DataMember]
        public int ItemDetailCustomFields;

        [DataMember]
        public string UniqueSerialNo = string.Empty;

        [DataMember]
        public int UniqueSerialValue;

        [DataMember]
        public string ExpectedDeliveryDate = string.Empty;

        [DataMember]
        public string DeliveryRequiredBy = string.Empty;

        [DataMember]
        public int UrgencyLevel;

        [DataMember]
        public int RackID;

        [DataMember]
        public int BinID;

        [DataMember]
        public double RetentionOtherPer;

        [DataMember]
        public double CGSTRate;

        [DataMember]
        public double CGSTAmount;

        [DataMember]
        public double SGSTRate;

        [DataMember]
        public double SGSTAmount;

        [DataMember]
        public double IGSTRate;

        [DataMember]
        public double IGSTAmount;

        [DataMember]
        public double CessRate;

        [DataMember]
        public double CessValue;
    }
}
