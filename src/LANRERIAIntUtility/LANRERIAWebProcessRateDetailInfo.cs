/*
 * Pairs a party with a process rate and a ConsumableInclusive flag that defaults to false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebProcessRateDetailInfo
    {
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public double Rate;
        [DataMember]
        public bool ConsumableInclusive;
    }
}
