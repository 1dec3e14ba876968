/*
 * One tender allowed at a counter, with its minimum and maximum value and a text Seq. ID is a Guid
 * left empty unless set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebCounterTenderDetailInfo
    {
        [DataMember]
        public Guid ID;
        [DataMember]
        public IDName Tender = new IDName();
        [DataMember]
        public double MinValue;
        [DataMember]
        public double MaxValue;
        [DataMember]
        public string Seq = string.Empty;
    }
}
