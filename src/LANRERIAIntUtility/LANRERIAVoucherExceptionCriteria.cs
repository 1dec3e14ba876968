/*
 * Three voucher exception criteria numbered 1 to 3. None is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAVoucherExceptionCriteria
    {
        CreditLimitExceed = 1,
        RateDeviation = 2,
        Discount = 3
    }
}
