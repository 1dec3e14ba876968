/*
 * One amount slab of a loyalty card: a FromAmount to ToAmount range with the PerAmount and
 * PointsEarn pair that goes with it. Nothing here checks that FromAmount does not exceed ToAmount.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebLoyaltyCardMasterSlabDetail
    {
        [DataMember]
        public double FromAmount;

        [DataMember]
        public double ToAmount;

        [DataMember]
        public double PerAmount;

        [DataMember]
        public double PointsEarn;
    }
}
