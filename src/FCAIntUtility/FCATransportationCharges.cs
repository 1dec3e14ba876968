/*
 * A single member, SeparateInvoice, with the value 1; the value 0 is unnamed.
 */
using System;

namespace FCAIntUtility
{
    public enum FCATransportationCharges
    {
        SeparateInvoice = 1
    }
}
