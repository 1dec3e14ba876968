/*
 * Transportation charge modes 0 to 11. N_A is 0 and so is the default for an unset field.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIATransportationCharges
    {
        N_A = 0,
        UNPAID = 1,
        PAID = 2,
        INCLUDED = 3,
        COD = 4,
        ONLINE_PAYMENT = 5,
        Add = 6,
        AddLess = 7,
        ON_BILLED_QTY = 8,
        AtActual = 9,
        PerBoxOrPacket = 10,
        SeparateInvoice = 11
    }
}
