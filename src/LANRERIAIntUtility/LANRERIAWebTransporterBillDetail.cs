/*
 * One line of a transporter bill: the type of transport charge, an amount, and a party and
 * sub-party as IDName pairs. Both IDName members start as empty instances.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTransporterBillDetail
    {
        [DataMember]
        public LANRERIATransportationCharges TransportationChargesType;
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public double Amount;
        [DataMember]
        public IDName SubParty = new IDName();
    }
}
