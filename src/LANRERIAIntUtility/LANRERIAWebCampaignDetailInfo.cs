/*
 * Describes one row of a promotional campaign: the item that triggers the promotion, the item it
 * discounts and the promotion applied, keyed by a string ID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebCampaignDetailInfo
    {

        [DataMember]
        public IDName PromotionItem = new IDName();

        [DataMember]
        public IDName DiscountedItem = new IDName();

        [DataMember]
        public IDName Promotion = new IDName();

        [DataMember]
        public string ID = string.Empty;
    }
}
