namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum LANRERIAIntegrationConfigStatus
    {
        none = 0,
        stop = 1,
        start = 2
    }
}
