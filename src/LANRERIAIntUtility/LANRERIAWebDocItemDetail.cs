/*
 * Describes one item row on a document. It holds the item, sub-item, UPC and units, the quantities
 * in document, stock and pack terms, rate, amount, weights, MRP, godown, rack and bin. It also
 * carries per-line billing charges, posting ledgers, attributes and custom fields. Nested lists
 * hold the row's multi-detail breakdown and scheduling, LinkageInfo carries its linkage, and every
 * reference member except RawFinInfo starts as a new object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDocItemDetail
    {
        /// <summary>
        /// RawFinInfo, unlike RawFinishInfo below, has no initializer and is null unless set.
        /// </summary>
        [DataMember]
        public LANRERIAWebDocItemRawFinInfo RawFinInfo;
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public List<LANRERIAWebDocMultiDetail> MultiDetail = new List<LANRERIAWebDocMultiDetail>();
        [DataMember]
        public List<LANRERIAWebOrderScheduling> SchedulingDetail = new List<LANRERIAWebOrderScheduling>();
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName UPC = new IDName();
        [DataMember]
        public IDName DocUnit = new IDName();
        [DataMember]
        public LANRERIAItemUIProperty ItemUIProperty = new LANRERIAItemUIProperty();
        [DataMember]
        public LANRERIALineLevelPostingGL LineLevelPostingGL = new LANRERIALineLevelPostingGL();
        [DataMember]
        public int Sequence;
        /// <summary>
        /// DocQty, StkQty, PackQty and GPackQty are independent doubles; nothing in this class
        /// converts one into another or checks them against the units.
        /// </summary>
        [DataMember]
        public double DocQty;
        [DataMember]
        public LANRERIAItemDetailCustomFields ItemDetailCustomFields = new LANRERIAItemDetailCustomFields();
        [DataMember]
        public double StkQty;
        [DataMember]
        public double GPackQty;
        [DataMember]
        public double PackQty;
        /// <summary>
        /// Amount and EffectiveRate are stored fields and are not derived from Rate and quantity in
        /// this class.
        /// </summary>
        [DataMember]
        public double Rate;
        [DataMember]
        public double Amount;
        [DataMember]
        public LANRERIAWebBillingCharges BillingInfo = new LANRERIAWebBillingCharges();
        /// <summary>
        /// NetWt is stored alongside GrossWt and TareWt rather than computed from them.
        /// </summary>
        [DataMember]
        public double GrossWt;
        [DataMember]
        public double TareWt;
        [DataMember]
        public double NetWt;
        [DataMember]
        public double MRP;
        [DataMember]
        public double MRPValue;
        /// <summary>
        /// RowStatus and ReceiptIssue are enums and take their zero member when never set.
        /// </summary>
        [DataMember]
        public LANRERIADocumentStatus RowStatus;
        [DataMember]
        public double ExtraTolerencePer;
        [DataMember]
        public LANRERIAReceiptIssue ReceiptIssue;
        [DataMember]
        public LANRERIAItemDetailProcess ItemDetailProcess = new LANRERIAItemDetailProcess();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public LANRERIAItemExtin ItemExtin = new LANRERIAItemExtin();
        [DataMember]
        public LANRERIAWebAttributes ItemSDAttributes = new LANRERIAWebAttributes();
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public IDName GPackUnit = new IDName();
        [DataMember]
        public IDName PackUnit = new IDName();
        [DataMember]
        public string PrintName = string.Empty;
        [DataMember]
        public double EffectiveRate;
        [DataMember]
        public double ItemCostPrice;
        /// <summary>
        /// UniqueSerialNo is text and UniqueSerialValue is an int, and nothing here keeps the two
        /// in step.
        /// </summary>
        [DataMember]
        public string UniqueSerialNo = string.Empty;
        [DataMember]
        public int UniqueSerialValue;
        /// <summary>
        /// Delivery dates travel as strings, in whatever format the sender uses.
        /// </summary>
        [DataMember]
        public string ExpectedDeliveryDate = string.Empty;
        [DataMember]
        public string DeliveryRequiredBy = string.Empty;
        [DataMember]
        public int UrgencyLevel;
        [DataMember]
        public IDName Rack = new IDName();
        [DataMember]
        public IDName Bin = new IDName();
        [DataMember]
        public LinkageProperty LinkageInfo = new LinkageProperty();
        [DataMember]
        public double ForceCloseQty;
        [DataMember]
        public double BilledQty;
        [DataMember]
        public double ShortExcess;
        [DataMember]
        public LANRERIAPOSInfo POSInfo = new LANRERIAPOSInfo();
        [DataMember]
        public LANRERIARawFinishInfo RawFinishInfo = new LANRERIARawFinishInfo();
        [DataMember]
        public double POSMarkup_SalesRate;
        [DataMember]
        public double POSMarkup_MRP;
    }
}
