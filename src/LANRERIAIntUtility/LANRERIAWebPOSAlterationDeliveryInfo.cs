/*
 * Carries the delivery of an altered item at the point of sale as a data contract. It holds the
 * common header, counter, party and godown, the order it refers to by OrderID, the item with its
 * serial number, and the amount received now with its tender rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPOSAlterationDeliveryInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Counter = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public string OrderID = string.Empty;
        [DataMember]
        public double ReceivedNow;
        [DataMember]
        public List<LANRERIAWebTenderDetail> TenderDetail = new List<LANRERIAWebTenderDetail>();
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public string SerialNo = string.Empty;
    }
}
