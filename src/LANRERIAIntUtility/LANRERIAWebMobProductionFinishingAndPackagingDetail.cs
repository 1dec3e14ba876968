/*
 * One part row of a finishing and packaging scan: Item, SubItem, ChildPartSerialNo, a Seq and a
 * LastStep.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMobProductionFinishingAndPackagingDetail
    {
        [DataMember]
        public Guid ID;
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public string ChildPartSerialNo = string.Empty;
        /// <summary>
        /// Seq is a string, unlike the int Sequence of the assembling detail, so sorting by it is
        /// textual: "10" sorts before "9".
        /// </summary>
        [DataMember]
        public string Seq = string.Empty;
        [DataMember]
        public string LastStep = string.Empty;
    }
}
