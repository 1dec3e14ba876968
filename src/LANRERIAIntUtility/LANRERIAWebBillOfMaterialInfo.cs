/*
 * Holds a bill of material for one item and sub-item: the output quantity with unit and UPC, and
 * the raw material and by-product lines. It also keeps an overhead percentage on RM cost, a fixed
 * cost per unit, size-wise overheads and the date it takes effect.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBillOfMaterialInfo
    {
        /// <summary>
        /// ByProductDetail and RawMaterialDetail share one line type, so the list a line sits in is
        /// the only thing that marks it as raw material or by-product.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebBillOfMaterialDetail> ByProductDetail = new List<LANRERIAWebBillOfMaterialDetail>();
        [DataMember]
        public List<LANRERIAWebBillOfMaterialDetail> RawMaterialDetail = new List<LANRERIAWebBillOfMaterialDetail>();
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public IDName Unit = new IDName();
        [DataMember]
        public IDName UPC = new IDName();
        [DataMember]
        public LANRERIASubDetAttribute SubDetAttribute = new LANRERIASubDetAttribute();
        [DataMember]
        public double Quantity;
        [DataMember]
        public double OverheadPercentageOnRMCost;
        [DataMember]
        public double FixCostPerUnit;
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public string EffectiveFrom = string.Empty;
        [DataMember]
        public List<LANRERIAWebGarmentBillOfMaterialSizeWiseOverhead> SizeWiseOverhead = new List<LANRERIAWebGarmentBillOfMaterialSizeWiseOverhead>();
        [DataMember]
        public IDName SubItem = new IDName();
    }
}
