/*
 * Extra values for one item row of a document detail save: the ItemExtin free-text fields, tax,
 * discount, retention and misc percentages, GST rates with amounts, packing and location IDs, and
 * CustomFieldsInfo. Strings start empty and nested objects start built, so a sender fills only the
 * fields it uses. Numbers start at 0, which looks the same as a real 0 percent or rate. Nothing in
 * this class links a rate to its amount or keeps a percentage in range, so keeping them consistent
 * is up to the sender.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo
    {
        /// <summary>
        /// ID names the detail row these values belong to.
        /// </summary>
        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public ItemExtinInfo ItemExtin = new ItemExtinInfo();

        [DataMember]
        public double TaxRate;

        /// <summary>
        /// Misc1Percent to Misc10Percent are ten separate fields, not an array. Each is its own
        /// serialized member, so adding another slot means adding a new field.
        /// </summary>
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
        public LANRERIAWebAttributes ItemSDAttributes = new LANRERIAWebAttributes();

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
        public string GPackUnitID = string.Empty;

        [DataMember]
        public string PackUnitID = string.Empty;

        [DataMember]
        public string PrintName = string.Empty;

        /// <summary>
        /// EffectiveRate and ItemCostPrice are carried as sent; nothing in this class derives them
        /// from the rate or the discounts.
        /// </summary>
        [DataMember]
        public double EffectiveRate;

        [DataMember]
        public double ItemCostPrice;

        [DataMember]
        public CustomFieldsInfo ItemDetailCustomFields = new CustomFieldsInfo();

        /// <summary>
        /// UniqueSerialNo holds text and UniqueSerialValue holds an int. Both are kept, and nothing
        /// here ties one to the other.
        /// </summary>
        [DataMember]
        public string UniqueSerialNo = string.Empty;

        [DataMember]
        public int UniqueSerialValue;

        /// <summary>
        /// ExpectedDeliveryDate and DeliveryRequiredBy are text and are empty when unset, so their
        /// date format is whatever the sender and reader agree on.
        /// </summary>
        [DataMember]
        public string ExpectedDeliveryDate = string.Empty;

        [DataMember]
        public string DeliveryRequiredBy = string.Empty;

        /// <summary>
        /// UrgencyLevel is a plain int with no enum, so 0 means both unset and a possible level.
        /// </summary>
        [DataMember]
        public int UrgencyLevel;

        [DataMember]
        public string RackID = string.Empty;

        [DataMember]
        public string BinID = string.Empty;

        [DataMember]
        public double RetentionOtherPer;

        /// <summary>
        /// Each GST part carries both a rate and an amount, and so does the cess. Both values are
        /// sent, and this class does not compute one from the other.
        /// </summary>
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
    
        /// <summary>
        /// Twenty free-text slots, UDF1 to UDF20, each starting empty rather than null.
        /// </summary>
        [DataContract]
        public class ItemExtinInfo
        {
            [DataMember]
            public string UDF1 = string.Empty;

            [DataMember]
            public string UDF2 = string.Empty;

            [DataMember]
            public string UDF3 = string.Empty;

            [DataMember]
            public string UDF4 = string.Empty;

            [DataMember]
            public string UDF5 = string.Empty;

            [DataMember]
            public string UDF6 = string.Empty;

            [DataMember]
            public string UDF7 = string.Empty;

            [DataMember]
            public string UDF8 = string.Empty;

            [DataMember]
            public string UDF9 = string.Empty;

            [DataMember]
            public string UDF10 = string.Empty;

            [DataMember]
            public string UDF11 = string.Empty;

            [DataMember]
            public string UDF12 = string.Empty;

            [DataMember]
            public string UDF13 = string.Empty;

            [DataMember]
            public string UDF14 = string.Empty;

            [DataMember]
            public string UDF15 = string.Empty;

            [DataMember]
            public string UDF16 = string.Empty;

            [DataMember]
            public string UDF17 = string.Empty;

            [DataMember]
            public string UDF18 = string.Empty;

            [DataMember]
            public string UDF19 = string.Empty;

            [DataMember]
            public string UDF20 = string.Empty;
        }
    
        /// <summary>
        /// Item-level custom fields: IDName references, numeric rates, a ratio held as text, and
        /// two plain int selectors whose values are not named here.
        /// </summary>
        [DataContract]
        public class CustomFieldsInfo
        {
            [DataMember]
            public IDName AssetNo = new IDName();

            [DataMember]
            public string JobCardNo = string.Empty;

            [DataMember]
            public IDName AgainstActivity = new IDName();

            [DataMember]
            public IDName AgainstRMIssue = new IDName();

            [DataMember]
            public IDName ProductionProcess = new IDName();

            [DataMember]
            public IDName PackingType = new IDName();

            [DataMember]
            public double WDMetalRate;

            [DataMember]
            public double WDFabRate;

            /// <summary>
            /// MultiDetailRatio is text, not a number, so the format of the ratio is set by whoever
            /// reads it.
            /// </summary>
            [DataMember]
            public string MultiDetailRatio = string.Empty;

            [DataMember]
            public double WDInsRate;

            [DataMember]
            public double StructureRate;

            [DataMember]
            public IDName CompositeParent = new IDName();

            [DataMember]
            public int BodycareMultiDetailInputType;

            [DataMember]
            public int TelrerexRateCalculateOn;

            [DataMember]
            public IDName SellerexAutoRateList = new IDName();
        }
    }
}
