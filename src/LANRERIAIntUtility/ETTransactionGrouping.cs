using System;

namespace LANRERIAIntUtility
{
    /// <summary>How the party ledger groups its transactions and opening balances.</summary>
    public enum ETTransactionGrouping
    {
        Party,
        PartyGL,
        PartyGLCurrency,
        PartySubLedger,
        PartySubLedgerCurrency
    }
}
