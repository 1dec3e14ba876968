/*
 * Material requisition transaction: shared header, item rows in Detail, Currency with ConvRate,
 * logistics, and the Party, RequisitionBy, SuggestedVendor and Department it names, with a Godown
 * and an OnBranch.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMaterialRequisitionInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Currency = new IDName();
        /// <summary>
        /// ConvRate starts at 0 rather than 1 until a caller sets it.
        /// </summary>
        [DataMember]
        public double ConvRate;
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        /// <summary>
        /// Detail here is a list of LANRERIAWebDocItemDetail, not the
        /// LANRERIAWebDocItemMaterialDetail used by the adjustment and receipt/issue classes, so a
        /// list of one cannot be assigned to the other.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName OnBranch = new IDName();
        [DataMember]
        public IDName RequisitionBy = new IDName();
        [DataMember]
        public IDName SuggestedVendor = new IDName();
        [DataMember]
        public IDName Department = new IDName();
    }
}
