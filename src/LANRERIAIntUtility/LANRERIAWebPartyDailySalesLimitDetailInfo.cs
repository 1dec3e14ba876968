/*
 * Holds a single sales figure for a party's daily sales-limit detail as a data-contract member.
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
        public double Sales;
    }
}
