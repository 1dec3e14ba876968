namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum FCAOBDetailType
    {
        ContraData = 0,
        BankLedger = 1
    }
}
