/*
 * Ledger kinds: Cash is 1, Bank is 2, and NotBankNotCash is 3.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIALedgerType
    {
        Cash = 1,
        Bank = 2,
        NotBankNotCash = 3
    }
}
