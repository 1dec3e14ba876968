using System;

namespace LANRERIAIntUtility
{
    /// <summary>Whether a bank balance may go negative within or beyond its overdraft limit.</summary>
    public enum FCANegativeBankBalncHandling
    {
        WithinLimit,
        OverLimit
    }
}
