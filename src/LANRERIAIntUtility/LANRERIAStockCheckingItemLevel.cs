namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a company/division setup value (stored by value).
    /// </summary>
    public enum LANRERIAStockCheckingItemLevel
    {
        ItemCode = 0
    }
}
