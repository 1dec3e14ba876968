/*
 * Holds one promotion slab row: a band from FromValue to ToValue with the offer and free item set
 * for it. Overlapping bands are not checked here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPromotionMasterSlabDetail
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public double FromValue;
        [DataMember]
        public double ToValue;
        [DataMember]
        public double Offer;
        [DataMember]
        public IDName FreeItem = new IDName();
    }
}
