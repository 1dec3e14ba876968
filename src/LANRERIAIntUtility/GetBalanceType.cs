using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Whose balance FWDataFunctions.GetLedgerBalance sums: a ledger, sub ledger, party or sub party, as of a date
    /// (BeforeDate: before it).
    /// </summary>
    public enum GetBalanceType
    {
        Ledger = 0,
        SubLedger = 1,
        Party = 2,
        PartyWise = 3,
        Balance = 4,
        BeforeDate = 5,
        Misc = 6,
        VOUCHER_BALANCE_PARTY = 7,
        VOUCHER_BALANCE_LEDGER = 8,
        ALL_PARTY_VOUCHER = 9,
        ALL_LEDGER_VOUCHER = 10
    }

    /// <summary>
    /// How a balance is shown by the client; the balance itself is always debit minus credit in base currency.
    /// </summary>
    public enum BalanceDisplayMode
    {
        DEFAULT = 0,
        FullCurrencyWithColAC = 1
    }
}
