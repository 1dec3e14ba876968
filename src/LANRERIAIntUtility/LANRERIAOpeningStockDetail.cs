/*
 * Serializable line of an opening stock entry: item, sub-item, unit and UPC; quantities in base
 * and pack terms; rate, amount, cost price and effective rate; plus attributes, multi-detail rows
 * and batch rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAOpeningStockDetail
    {
        [DataMember]
        public LANRERIAWebAttributes ItemSDAttributes = new LANRERIAWebAttributes();
        [DataMember]
        public double Qty;
        [DataMember]
        public double GPackQty;
        [DataMember]
        public double PackQty;
        [DataMember]
        public double Rate;
        [DataMember]
        public double Amount;
        [DataMember]
        public double ItemCostPrice;
        [DataMember]
        public double EffectiveRate;
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public List<LANRERIAWebDocMultiDetail> MultiDetail = new List<LANRERIAWebDocMultiDetail>();
        /// <summary>
        /// Batch rows are typed as object, so DataContractSerializer needs the actual types put
        /// here to be declared as known types.
        /// </summary>
        [DataMember]
        public List<object> OpeningBatchDetail = new List<object>();
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public LANRERIAItemUIProperty ItemUIProperty;
        [DataMember]
        public IDName Unit = new IDName();
        [DataMember]
        public IDName UPC = new IDName();
    }
}
