namespace LANRERIAIntUtility
{
    /// <summary>What a user may do when a payment takes a bank ledger below zero.</summary>
    public enum LANRERIANegativeBankAction
    {
        Allow = 0,
        Warning = 1,
        RestrictIfNoLimit = 2
    }
}
