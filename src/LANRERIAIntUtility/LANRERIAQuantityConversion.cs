namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum LANRERIAQuantityConversion
    {
        Pack2Stock = 0
    }
}
