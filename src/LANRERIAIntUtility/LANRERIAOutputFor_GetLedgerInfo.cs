using System;

namespace LANRERIAIntUtility
{
    /// <summary>What LANRERIAWebGetLedgerInfo.GetLedgerInfoProperty answers: the balance of the ledger, party or sub-party.</summary>
    public class LANRERIAOutputFor_GetLedgerInfo
    {
        public double LedgerBalance { get; set; }
    }
}
