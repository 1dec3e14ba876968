/*
 * Serializable shape of an inter-branch document: shared transaction, billing, party, logistic and
 * UDF blocks, the source godown, the destination godown, branch and division, and item detail
 * lines. Every reference member except ParentDocumentOnUI is created by its initializer, so a
 * newly constructed instance can be filled in without null checks. The numeric ConvRate starts at
 * 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebInterBranchInfo
    {
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();
        [DataMember]
        public LANRERIAWebBillingCharges BillingInfo = new LANRERIAWebBillingCharges();
        [DataMember]
        public LANRERIAPartyInfo PartyInfo = new LANRERIAPartyInfo();
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public double ConvRate;
        /// <summary>
        /// Item lines start as an empty list, so a document with no lines serializes an empty
        /// collection rather than null.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName ToGodown = new IDName();
        [DataMember]
        public IDName ToBranch = new IDName();
        [DataMember]
        public LANRERIAMenuMaster ParentDocumentOnUI;
        [DataMember]
        public IDName ToDivision = new IDName();
        [DataMember]
        public List<LANRERIAWebProvisionalExpenseInfo> ProvisionalExpenseList = new List<LANRERIAWebProvisionalExpenseInfo>();
    }
}
