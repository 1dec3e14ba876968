/*
 * Carries a trading promotion master: its type, amount and quantity kinds, areas and party types,
 * and item selection by option and item set. It also records whether returns and short supply
 * count, PromotionFor, and which bill discount it reduces. The rest is the name, date and period,
 * incentive terms, scheme item, branches, divisions and detail rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTradingPromotionMasterInfo
    {
        [DataMember]
        public LANRERIAPromotionType PromotionType;
        [DataMember]
        public LANRERIAPromotionAmountType AmountType;
        [DataMember]
        public LANRERIAPromotionQuantityType QuantityType;
        /// <summary>
        /// AreaIDs, PartyTypeIDs, BranchIDs and DivisionIDs each pack several ids into one string
        /// rather than a list, and no separator is fixed in this class.
        /// </summary>
        [DataMember]
        public string AreaIDs = string.Empty;
        [DataMember]
        public string PartyTypeIDs = string.Empty;
        [DataMember]
        public LANRERIAItemSetSelectedItemOption ItemType;
        [DataMember]
        public LANRERIAItemSetID ItemSetID = new LANRERIAItemSetID();
        [DataMember]
        public bool ConsiderReturn;
        [DataMember]
        public bool ConsiderShortSupply;
        [DataMember]
        public LANRERIAPromotionFor PromotionFor;
        [DataMember]
        public LANRERIAPromotionReduceBillComponent ReduceBillDiscount;
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string Date = string.Empty;
        /// <summary>
        /// The period bounds are strings; nothing here parses them or checks their order.
        /// </summary>
        [DataMember]
        public string PeriodFrom = string.Empty;
        [DataMember]
        public string PeriodTo = string.Empty;
        [DataMember]
        public int IncentiveTerms;
        [DataMember]
        public IDName SchemeItem = new IDName();
        [DataMember]
        public string BranchIDs = string.Empty;
        [DataMember]
        public string DivisionIDs = string.Empty;
        [DataMember]
        public List<LANRERIAWebTradingPromotionDetailInfo> Detail = new List<LANRERIAWebTradingPromotionDetailInfo>();
    }
}
