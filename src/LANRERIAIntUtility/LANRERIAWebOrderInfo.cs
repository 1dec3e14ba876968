/*
 * Holds everything a web order carries when it is saved. That covers the common transaction
 * header, party and sub-party with their details, currency and conversion rate, branch and
 * godowns, billing, logistics, document extras, tenders and item lines. Its other partial part
 * adds the InputFor_ methods, which read CommonInfo, Detail, PartyInfo, BillingInfo, ConvRate and
 * the rest to build the input of each save step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebOrderInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public LANRERIAPartyInfo PartyInfo = new LANRERIAPartyInfo();
        [DataMember]
        public IDName Currency = new IDName();
        /// <summary>
        /// Copied unchanged into the detail-extra and tender inputs, so a default of 0 reaches both
        /// as 0.
        /// </summary>
        [DataMember]
        public double ConvRate;
        [DataMember]
        public IDName ForBranch = new IDName();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName FromGodown = new IDName();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public string WorkOrderDescription = string.Empty;
        [DataMember]
        public LANRERIABillingInfo BillingInfo = new LANRERIABillingInfo();
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
        [DataMember]
        public int GSTType;
        [DataMember]
        public LANRERIAWebDocumentExtraInfo DocumentExtraInfo = new LANRERIAWebDocumentExtraInfo();
        [DataMember]
        public List<LANRERIAWebTenderDetail> TenderDetail = new List<LANRERIAWebTenderDetail>();
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        [DataMember]
        public int Advance;
        [DataMember]
        public int DomesticForeign;
        [DataMember]
        public LANRERIAScheduleType ScheduleType;
        [DataMember]
        public LANRERIAOrderStock OrderStock;
        [DataMember]
        public IDName SampleType = new IDName();
        [DataMember]
        public bool SampleBillable;
        [DataMember]
        public string PDCChequeNo = string.Empty;
        [DataMember]
        public LANRERIAInventoryDocPostingGL DocumentPostingGL = new LANRERIAInventoryDocPostingGL();
        /// <summary>
        /// Has no initializer; the linkage input passes whatever it holds through unchanged.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster ParentDocumentOnUI;
    }
}
