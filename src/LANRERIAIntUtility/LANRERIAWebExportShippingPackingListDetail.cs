/*
 * One packing-list line: the order item and its ordered quantity, the item with its code, and the
 * quantity shipped against that order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebExportShippingPackingListDetail
    {
        [DataMember]
        public string OrderItem = string.Empty;

        [DataMember]
        public double OrderQty;

        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public string ItemCode = string.Empty;

        [DataMember]
        public double ShipQty;
    }
}
