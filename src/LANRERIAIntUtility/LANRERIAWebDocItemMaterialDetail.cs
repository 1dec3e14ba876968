/*
 * Holds one material line of a web document as a data contract: item, sub-item, UPC, godown, rack
 * and bin references, quantities in document, stock, pack and gross-pack terms with their units,
 * rate, amount and cost figures, weights, posting GL, attributes, linkage and a list of breakdown
 * rows. Every [DataMember] field is serialized under its member name, so renaming one changes the
 * serialized form. Reference fields start as empty objects or strings, so a line built in code has
 * no null members. DataContractSerializer does not run field initializers when it reads data, so a
 * member missing from incoming data stays null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDocItemMaterialDetail
    {
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public IDName DocUnit = new IDName();
        [DataMember]
        public IDName UPC = new IDName();
        [DataMember]
        public double DocQty;
        [DataMember]
        public double GPackQty;
        [DataMember]
        public double PackQty;
        [DataMember]
        public double Rate;
        [DataMember]
        public double Amount;
        [DataMember]
        public LANRERIAReceiptIssue ReceiptIssue;
        [DataMember]
        public LANRERIALineLevelPostingGL LineLevelPostingGL = new LANRERIALineLevelPostingGL();
        [DataMember]
        public double GrossWt;
        [DataMember]
        public double TareWt;
        /// <summary>
        /// Held apart from GrossWt and TareWt; nothing in this class keeps NetWt equal to their
        /// difference.
        /// </summary>
        [DataMember]
        public double NetWt;
        [DataMember]
        public double MRP;
        [DataMember]
        public LANRERIAItemUIProperty ItemUIProperty = new LANRERIAItemUIProperty();
        [DataMember]
        public string PrintName = string.Empty;
        [DataMember]
        public LANRERIAWebAttributes ItemSDAttributes = new LANRERIAWebAttributes();
        [DataMember]
        public LANRERIAItemExtin ItemExtin = new LANRERIAItemExtin();
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public double StkQty;
        [DataMember]
        public double ItemCostPrice;
        [DataMember]
        public double EffectiveRate;
        [DataMember]
        public string UniqueSerialNo = string.Empty;
        [DataMember]
        public LANRERIALinkageInfo LinkageInfo = new LANRERIALinkageInfo();
        /// <summary>
        /// Each entry is a LANRERIAWebDocMultiDetail row belonging to this one line.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocMultiDetail> MultiDetail = new List<LANRERIAWebDocMultiDetail>();
        [DataMember]
        public IDName PackUnit = new IDName();
        [DataMember]
        public IDName GPackUnit = new IDName();
        [DataMember]
        public IDName Rack = new IDName();
        [DataMember]
        public IDName Bin = new IDName();
        /// <summary>
        /// An int kept separately from the string UniqueSerialNo; the two are not tied together
        /// here.
        /// </summary>
        [DataMember]
        public int UniqueSerialValue;
    }
}
