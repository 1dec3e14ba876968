/*
 * Identifies a linked voucher line by detail ID, voucher ID, voucher number and date. It also
 * carries the parent's pending and total quantities and the quantity processed. CopyFrom lets one
 * linkage take another's values field by field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LinkageProperty
    {
        [DataMember]
        public string DetailID = string.Empty;
        [DataMember]
        public string VoucherID = string.Empty;
        [DataMember]
        public string VoucherNo = string.Empty;
        [DataMember]
        public string VoucherDate = string.Empty;
        /// <summary>
        /// No relation among the three quantities is enforced here. Each is stored exactly as
        /// given.
        /// </summary>
        [DataMember]
        public double ParentPendingQty;
        [DataMember]
        public double ParentTotalQty;
        [DataMember]
        public double ProcessedQty;

        /// <summary>Takes every value of another linkage (a copy, not a reference to it).</summary>
        public void CopyFrom(LinkageProperty Source)
        {
            // A null Source leaves this object unchanged rather than clearing it, so
            // CopyFrom(null) cannot be used to reset a linkage.
            if (Source == null) return;
            DetailID = Source.DetailID;
            VoucherID = Source.VoucherID;
            VoucherNo = Source.VoucherNo;
            VoucherDate = Source.VoucherDate;
            ParentPendingQty = Source.ParentPendingQty;
            ParentTotalQty = Source.ParentTotalQty;
            ProcessedQty = Source.ProcessedQty;
        }
    }
}
