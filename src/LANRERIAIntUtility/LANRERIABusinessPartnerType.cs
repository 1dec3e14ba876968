/*
 * Lists the kinds of business partner. None is zero, so unset fields read as None.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABusinessPartnerType
    {
        None = 0,
        Customer = 1,
        ALL = 2,
        Vendor = 3,
        Common = 4,
        prospective_customer = 5
    }
}
