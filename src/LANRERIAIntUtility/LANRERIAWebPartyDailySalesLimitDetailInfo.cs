/*
 * Serializable row that pairs a party with its sales amount for the daily sales limit.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPartyDailySalesLimitDetailInfo
    {
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public double Sales;
    }
}
