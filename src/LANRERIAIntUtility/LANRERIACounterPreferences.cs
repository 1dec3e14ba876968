/*
 * Counter preferences with a single member valued 1; zero has no name.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIACounterPreferences
    {
        EInvoiceEWayBill = 1
    }
}
