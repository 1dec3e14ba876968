/*
 * Promotion master data: the common fields, a description and a validity window as strings, and
 * int flags that say whether the promotion is limited to branches, party categories, price
 * categories or parties, each with a matching ID string. Two item lists hold the promoted items
 * and the free items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebFreeBeePromotionInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string Description = string.Empty;

        [DataMember]
        public string EffectiveFrom = string.Empty;

        [DataMember]
        public string ValidUpTo = string.Empty;

        /// <summary>
        /// The *Specific members are ints, not bools, so the type does not restrict them to 0 and
        /// 1.
        /// </summary>
        [DataMember]
        public int PartyCategorySpecific;

        [DataMember]
        public int PriceCategorySpecific;

        [DataMember]
        public int BranchSpecific;

        [DataMember]
        public int PromotionType;

        /// <summary>
        /// PromotionQty is a string, unlike the numeric quantities elsewhere, and nothing here
        /// parses it.
        /// </summary>
        [DataMember]
        public string PromotionQty = string.Empty;

        [DataMember]
        public int PartySpecific;

        [DataMember]
        public string BranchIDs = string.Empty;

        [DataMember]
        public string PartyCategoryIDs = string.Empty;

        [DataMember]
        public string PartyIDs = string.Empty;

        [DataMember]
        public string PriceCategoryIDs = string.Empty;

        /// <summary>
        /// Both lists reuse LANRERIAWebDocItemDetail, whose SetDefaultValuesAndCleanData is
        /// declared in LANRERIAWebInfoMethods.cs.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocItemDetail> PromotedItemDetail = new List<LANRERIAWebDocItemDetail>();

        [DataMember]
        public List<LANRERIAWebDocItemDetail> FreeItemDetail = new List<LANRERIAWebDocItemDetail>();
    }
}
