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
        public string PromotionType = string.Empty;
        [DataMember]
        public string AmountType = string.Empty;
        [DataMember]
        public string QuantityType = string.Empty;
        [DataMember]
        public Guid AreaIDs;
        [DataMember]
        public Guid PartyTypeIDs;
        [DataMember]
        public LANRERIAItemSetSelectedItemOption ItemType;
        [DataMember]
        public LANRERIAItemSetID ItemSetID = new LANRERIAItemSetID();
        [DataMember]
        public bool ConsiderReturn;
        [DataMember]
        public bool ConsiderShortSupply;
        [DataMember]
        public string PromotionFor = string.Empty;
        [DataMember]
        public string ReduceBillDiscount = string.Empty;
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string Date = string.Empty;
        [DataMember]
        public string PeriodFrom = string.Empty;
        [DataMember]
        public string PeriodTo = string.Empty;
        [DataMember]
        public string IncentiveTerms = string.Empty;
        [DataMember]
        public IDName SchemeItem = new IDName();
        [DataMember]
        public Guid BranchIDs;
        [DataMember]
        public string DivisionIDs = string.Empty;
        [DataMember]
        public List<object> Detail = new List<object>();
    }
}
