/*
 * Material receipt or issue transaction. Besides the shared header, material rows in Detail and
 * Currency with ConvRate, it holds Godown, Party, SubParty and Brand alongside ToGodown, ToBranch,
 * Employee and IssueToID, plus IssueMode, MaterialType and LogisticInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMaterialReceiptIssueInfo
    {
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName ToGodown = new IDName();
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public double ConvRate;
        [DataMember]
        public IDName ToBranch = new IDName();
        [DataMember]
        public LANRERIAMaterialIssueMode IssueMode;
        /// <summary>
        /// ParentDocumentOnUI is a LANRERIAMenuMaster value; left unset it is the enum's zero
        /// value.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster ParentDocumentOnUI;
        [DataMember]
        public IDName Employee = new IDName();
        [DataMember]
        public LANRERIAMaterialType MaterialType;
        /// <summary>
        /// ReturnableDate and CartonNo are plain strings, so their format is whatever the caller
        /// writes.
        /// </summary>
        [DataMember]
        public string ReturnableDate = string.Empty;
        [DataMember]
        public string CartonNo = string.Empty;
        [DataMember]
        public string IssueToID = string.Empty;
        /// <summary>
        /// MobileProductionInfo is one plain string rather than a structured object, so nothing
        /// here parses its contents.
        /// </summary>
        [DataMember]
        public string MobileProductionInfo = string.Empty;
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        /// <summary>
        /// Detail uses LANRERIAWebDocItemMaterialDetail, the same row type as
        /// LANRERIAWebMaterialAdjustmentInfo.Detail.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocItemMaterialDetail> Detail = new List<LANRERIAWebDocItemMaterialDetail>();
    }
}
