/*
 * Has only NA = 0, which is the default for any field of this type.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABankOnlinePayment
    {
        NA = 0
    }
}
