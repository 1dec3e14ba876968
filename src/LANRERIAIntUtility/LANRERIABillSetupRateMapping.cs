/*
 * Lists the ways a billing setup maps a rate or value, numbered 1 to 18. None is zero, so a field
 * of this type that was never set reads as None.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABillSetupRateMapping
    {
        None = 0,
        DocumentWithValue = 1,
        Document = 2,
        DocumentWithRate = 3,
        LineWithValue = 4,
        Line = 5,
        LineWithRate = 6,
        FIXED = 7,
        OTHER = 8,
        After_Discount = 9,
        Before_Discount = 10,
        DISCOUNT = 11,
        GROSS = 12,
        DocumentLevel = 13,
        ItemwiseDocumentLevel = 14,
        Rate = 15,
        Rate_Value = 16,
        FullAmount = 17,
        TaxableAmount = 18
    }
}
