/*
 * Basis for credit limits; None is 0 and so is the unset value.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIACreditLimitBasedOn
    {
        None = 0,
        PartyWise = 1,
        Both = 2,
        SubPartyWise = 3
    }
}
