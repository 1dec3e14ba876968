/*
 * Booking is 1 and Payment is 2. An unset field holds 0, which neither name matches.
 */
using System;

namespace FCAIntUtility
{
    public enum FCAPaymentVoucherType
    {
        Booking = 1,
        Payment = 2
    }
}
