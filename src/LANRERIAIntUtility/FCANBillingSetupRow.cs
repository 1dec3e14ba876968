using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANBillingSetupRow
    {
        [DataMember]
        public bool ItemWise;
        [DataMember]
        public bool InclusiveInRate;
        [DataMember]
        public string Calculation = string.Empty;
        [DataMember]
        public string Alias = string.Empty;
        [DataMember]
        public FCAMiscCharges ComponentIndex;
        [DataMember]
        public LANRERIABillSetupRateMapping RateMappingOn;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public string Component = string.Empty;
        [DataMember]
        public string RoundOff = string.Empty;
        [DataMember]
        public string RateDecimal = string.Empty;
        [DataMember]
        public double DefaultRate;
        [DataMember]
        public string AddDeduct = string.Empty;
        [DataMember]
        public LANRERIAQuantityAmount QtyAmount;
        [DataMember]
        public LANRERIAYesNo SeperateLedger;
        [DataMember]
        public FCAYesNo ApplyUserRights;
        [DataMember]
        public LANRERIAPostingLedger PostingLedger = new LANRERIAPostingLedger();
        [DataMember]
        public LANRERIACapitalGoodsLedger CapitalGoodsLedger = new LANRERIACapitalGoodsLedger();
        [DataMember]
        public string UserWiseChange = string.Empty;
    }
}
