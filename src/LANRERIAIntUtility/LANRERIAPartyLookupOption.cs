/*
 * Party lookup options, with only AllParties, value 1, defined.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPartyLookupOption
    {
        AllParties = 1
    }
}
