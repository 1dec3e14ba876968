/*
 * Serializable row mapping a group, sub-group, item or sub item to a MapMaster entry, with minimum
 * and reorder levels.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemLevelMappingInfo
    {
        [DataMember]
        public IDName Group = new IDName();

        [DataMember]
        public IDName MapMaster = new IDName();

        /// <summary>
        /// Both levels are doubles that start at 0 on a new row.
        /// </summary>
        [DataMember]
        public double MinimumLevel;

        [DataMember]
        public double ReOrderLevel;

        [DataMember]
        public IDName SubItem = new IDName();

        [DataMember]
        public IDName SubGroup = new IDName();

        [DataMember]
        public IDName Item = new IDName();
    }
}
