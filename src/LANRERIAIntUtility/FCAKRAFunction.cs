using System;

namespace LANRERIAIntUtility
{
    /// <summary>How a key ratio component is taken from the ledgers mapped to it.</summary>
    public enum FCAKRAFunction
    {
        Closing_Debit,
        Closing_Credit,
        Total_Debit,
        Total_Credit,
        Outstanding_Order
    }
}
