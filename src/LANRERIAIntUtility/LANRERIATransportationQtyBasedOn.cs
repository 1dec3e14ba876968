/*
 * Eight bases for transportation quantity, numbered 1 to 8. None is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIATransportationQtyBasedOn
    {
        BilledQuantity = 1,
        DocQty = 2,
        PackQty = 3,
        GPackQty = 4,
        NetWt = 5,
        NoOfPackets = 6,
        NoOfBoxPackets = 7,
        TransportationAmount = 8
    }
}
