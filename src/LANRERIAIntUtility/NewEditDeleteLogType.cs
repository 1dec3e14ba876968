namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum NewEditDeleteLogType
    {
        New = 0,
        Edit = 1
    }
}
