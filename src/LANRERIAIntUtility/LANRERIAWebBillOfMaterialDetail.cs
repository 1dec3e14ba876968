/*
 * Describes one line of a bill of material: item, sub-item, unit and UPC, quantity, cost
 * allocation and lead days. It also holds process and operation with their rates and value, plus
 * display data and a sequence. The same type serves both the raw material and the by-product lines
 * of LANRERIAWebBillOfMaterialInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBillOfMaterialDetail
    {
        [DataMember]
        public LANRERIASubDetAttribute SubDetAttribute = new LANRERIASubDetAttribute();
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public double Quantity;
        [DataMember]
        public double CostAllocation;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public IDName Unit = new IDName();
        [DataMember]
        public IDName UPC = new IDName();
        [DataMember]
        public int LeadDays;
        [DataMember]
        public LANRERIAWebBOMGarmentInfo GarmentInfo = new LANRERIAWebBOMGarmentInfo();
        [DataMember]
        public IDName AlternateItemFor = new IDName();
        [DataMember]
        public IDName Process = new IDName();
        [DataMember]
        public IDName Operation = new IDName();
        [DataMember]
        public double Rate;
        [DataMember]
        public double ProcessRate;
        /// <summary>
        /// ProcessValue is stored as given; nothing in this class derives it from ProcessRate or
        /// Quantity.
        /// </summary>
        [DataMember]
        public double ProcessValue;
        [DataMember]
        public LANRERIAItemUIProperty ItemUIProperty = new LANRERIAItemUIProperty();
        [DataMember]
        public string Description = string.Empty;
        /// <summary>
        /// Sequence defaults to 0, so lines built without setting it all share the same value.
        /// </summary>
        [DataMember]
        public int Sequence;
    }
}
