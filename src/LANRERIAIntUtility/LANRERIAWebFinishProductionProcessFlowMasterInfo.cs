/*
 * Master record of a finish production process flow: an item and sub-item, a date it applies from,
 * and output rows that each hold their own input rows, giving a two-level tree.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebFinishProductionProcessFlowMasterInfo
    {
        [DataMember]
        public bool NewMode;

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public List<LANRERIAWebFinishProductionProcessFlowOutputDetail> OutputDetail = new List<LANRERIAWebFinishProductionProcessFlowOutputDetail>();

        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public IDName SubItem = new IDName();

        /// <summary>
        /// EffectiveFrom is kept as a string; nothing here parses it or checks its format.
        /// </summary>
        [DataMember]
        public string EffectiveFrom = string.Empty;
    }
}
