/*
 * Carries a challan for serialization. It holds the item rows in Detail, the godown, the
 * destination branch and godown, party and sub-party, logistics, the posting ledgers, currency
 * with its conversion rate, billing charges and document UDFs. The shared transaction header is in
 * CommonInfo, and ParentDocumentOnUI holds a menu value for the parent document.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebChallanInfo
    {
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        /// <summary>
        /// ParentDocumentOnUI is an enum value, so it takes the enum's zero member when never set.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster ParentDocumentOnUI;
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<LANRERIAWebProvisionalExpenseInfo> ProvisionalExpenseList = new List<LANRERIAWebProvisionalExpenseInfo>();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName ToBranch = new IDName();
        [DataMember]
        public IDName ToGodown = new IDName();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public LANRERIAPartyInfo PartyInfo = new LANRERIAPartyInfo();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public int GSTType;
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
        [DataMember]
        public LANRERIAInventoryDocPostingGL DocumentPostingGL = new LANRERIAInventoryDocPostingGL();
        [DataMember]
        public IDName Currency = new IDName();
        /// <summary>
        /// ConvRate starts at 0, not 1, when the sender leaves it unset, and nothing here ties it
        /// to Currency.
        /// </summary>
        [DataMember]
        public double ConvRate;
        [DataMember]
        public LANRERIAWebBillingCharges BillingInfo = new LANRERIAWebBillingCharges();
        [DataMember]
        public LANRERIAWebDocumentExtraInfo DocumentExtraInfo = new LANRERIAWebDocumentExtraInfo();
    }
}
