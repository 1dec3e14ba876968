/*
 * Holds one rate row, addressed by item, sub-item, group, sub-group or UPC. It carries a rate and
 * MRP, ten miscellaneous figures, two discounts, promotion and card discounts, TCS, and the
 * miscellaneous, marginal and minimum rates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebRateDetailInfo
    {
        /// <summary>
        /// All five references start non-null, so a row filled only at group level still has Item,
        /// SubItem and UPC objects to read rather than null.
        /// </summary>
        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public IDName SubGroup = new IDName();

        [DataMember]
        public IDName Group = new IDName();

        [DataMember]
        public IDName SubItem = new IDName();

        [DataMember]
        public IDName UPC = new IDName();
        [DataMember]
        public double Rate;

        [DataMember]
        public double MRP;

        /// <summary>
        /// Misc1 to Misc10 are positional doubles that carry no meaning of their own here; each
        /// defaults to zero.
        /// </summary>
        [DataMember]
        public double Misc1;

        [DataMember]
        public double Misc2;

        [DataMember]
        public double Misc3;

        [DataMember]
        public double Misc4;

        [DataMember]
        public double Misc5;

        [DataMember]
        public double Misc6;

        [DataMember]
        public double Misc7;

        [DataMember]
        public double Misc8;

        [DataMember]
        public double Misc9;

        [DataMember]
        public double Misc10;

        /// <summary>
        /// The discount fields are plain doubles; nothing here says whether they are percentages or
        /// amounts, or applies them to Rate.
        /// </summary>
        [DataMember]
        public double Discount1;

        [DataMember]
        public double Discount2;

        [DataMember]
        public double PromotionDiscount1;

        [DataMember]
        public double CardDiscount;

        [DataMember]
        public double MiscRate;

        [DataMember]
        public double MarginalRate;

        [DataMember]
        public double TCS;

        [DataMember]
        public double MinRate;
    }
}
