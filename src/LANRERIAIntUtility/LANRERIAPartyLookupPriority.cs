namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum LANRERIAPartyLookupPriority
    {
        TaxDetailCode = 0
    }
}
