/*
 * Serializable item set row: an item ID string with point value, discount rate, discount value and
 * a free item reference; the numbers start at 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemSetMasterItemDetail
    {
        [DataMember]
        public string ItemID = string.Empty;

        [DataMember]
        public double PointValue;

        [DataMember]
        public double DiscountRate;

        [DataMember]
        public double DiscountValue;

        [DataMember]
        public IDName FreeItem = new IDName();
    }
}
