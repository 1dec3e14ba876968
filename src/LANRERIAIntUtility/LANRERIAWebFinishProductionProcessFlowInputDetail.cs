/*
 * One input row under a finish production process flow output row: item, sub-item and unit as
 * IDName pairs, plus ProcurementType, UnitQty, Qty and Remark.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebFinishProductionProcessFlowInputDetail
    {
        /// <summary>
        /// The IDName members start as new instances, so a row built in code can be filled without
        /// null checks.
        /// </summary>
        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public IDName SubItem = new IDName();

        [DataMember]
        public IDName Unit = new IDName();

        [DataMember]
        public int ProcurementType;

        [DataMember]
        public double UnitQty;

        [DataMember]
        public double Qty;

        [DataMember]
        public string Remark = string.Empty;
    }
}
