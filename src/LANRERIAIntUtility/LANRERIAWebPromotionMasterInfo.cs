/*
 * Defines a promotion: offer type and criterion, a flat value and offer with a free item, validity
 * and gap day counts, a number Nos, a campaign master ID and slab rows for tiered offers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPromotionMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public double Value;
        [DataMember]
        public double Offer;
        [DataMember]
        public IDName FreeItem = new IDName();
        /// <summary>
        /// ValidFromDays, ValidUptoDays and GapDays are whole-day counts rather than dates, and all
        /// three default to zero.
        /// </summary>
        [DataMember]
        public int ValidFromDays;
        [DataMember]
        public int ValidUptoDays;
        [DataMember]
        public int GapDays;
        [DataMember]
        public int Nos;
        [DataMember]
        public string CampaignMasterID = string.Empty;
        [DataMember]
        public LANRERIAPromoOffer OfferType;
        [DataMember]
        public LANRERIAPromoCondition CriterionType;
        /// <summary>
        /// SlabDetail starts empty, and each slab carries its own offer and free item alongside the
        /// top-level ones.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebPromotionMasterSlabDetail> SlabDetail = new List<LANRERIAWebPromotionMasterSlabDetail>();
    }
}
