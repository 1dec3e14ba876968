using System;

namespace LANRERIAIntUtility
{
    /// <summary>Side of a posting as stored in DebitCredit (0 is debit).</summary>
    public enum DebitCreditState
    {
        Debit,
        Credit
    }
}
