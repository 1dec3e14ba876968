/*
 * Holds a request to issue goods from a branch: party and sub-party with party details, target
 * branch, brand, godown, currency, conversion rate and advance. It also carries tender lines, item
 * lines, the posting GL and logistic data. Its BillingInfo is a LANRERIAWebBillingCharges, whose
 * CalculateTaxable and CalculateBillAmount fill in the charges and bill totals.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBranchIssueRequestInfo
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
        public double ConvRate;
        [DataMember]
        public LANRERIAWebBillingCharges BillingInfo = new LANRERIAWebBillingCharges();
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public IDName ToBranch = new IDName();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public double Advance;
        [DataMember]
        public IDName Godown = new IDName();
        /// <summary>
        /// TenderDetail and Detail start as empty lists when the object is built with new, so lines
        /// can be added without a null check in that case.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebTenderDetail> TenderDetail = new List<LANRERIAWebTenderDetail>();
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        [DataMember]
        public LANRERIAInventoryDocPostingGL DocumentPostingGL = new LANRERIAInventoryDocPostingGL();
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
    }
}
