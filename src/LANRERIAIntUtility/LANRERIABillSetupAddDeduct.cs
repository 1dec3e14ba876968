/*
 * Sets how a billing setup line adds or deducts, numbered 1 to 5.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABillSetupAddDeduct
    {
        Addition = 1,
        Deduction = 2,
        Add = 3,
        Blank = 4,
        Deduct = 5
    }
}
