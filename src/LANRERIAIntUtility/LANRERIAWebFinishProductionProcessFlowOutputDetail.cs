/*
 * One output row of a process flow: an operation, the item, sub-item and unit on the row with a
 * quantity and remark, and the input rows that belong to it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebFinishProductionProcessFlowOutputDetail
    {
        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public IDName Operation = new IDName();

        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public IDName SubItem = new IDName();

        [DataMember]
        public IDName Unit = new IDName();

        [DataMember]
        public double Qty;

        [DataMember]
        public string Remark = string.Empty;

        /// <summary>
        /// The input rows are serialized inside their output row, so one master message carries
        /// outputs and inputs together.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebFinishProductionProcessFlowInputDetail> InputDetail = new List<LANRERIAWebFinishProductionProcessFlowInputDetail>();
    }
}
