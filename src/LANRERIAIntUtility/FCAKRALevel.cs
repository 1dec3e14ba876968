using System;

namespace LANRERIAIntUtility
{
    /// <summary>Whether a key ratio component is mapped to a ledger group or to single ledgers.</summary>
    public enum FCAKRALevel
    {
        Group_KRA_Level,
        Ledger_KRA_Level
    }
}
