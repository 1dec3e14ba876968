/*
 * Numbers the kinds of bill outstanding entry from 1 to 8, so zero, the default of an unset field,
 * names none of them.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABillOutstandingType
    {
        InitalRef = 1,
        Advance = 2,
        New = 3,
        TaxTDS = 4,
        PaidThroughGuarantor = 5,
        TransactionDocument = 6,
        OnAccount = 7,
        BillAdjustment = 8
    }
}
