/*
 * Rate decimal options, with only OneDigitAfterPoint, value 1, defined.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAItemRateDecimal
    {
        OneDigitAfterPoint = 1
    }
}
