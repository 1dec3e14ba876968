/*
 * Posting modes. normal is an alias of BankAndContra (1), and NA is 0, the default.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPostingOption
    {
        NA = 0,
        BankAndContra = 1,
        Consolidated = 2,
        ONLY_PARTY_ACCOUNT = 3,
        EACH_AGAINST_REF = 4,
        normal = BankAndContra
    }
}
