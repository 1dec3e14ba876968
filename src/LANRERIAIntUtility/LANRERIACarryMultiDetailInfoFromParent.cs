namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum LANRERIACarryMultiDetailInfoFromParent
    {
        None = 0
    }
}
