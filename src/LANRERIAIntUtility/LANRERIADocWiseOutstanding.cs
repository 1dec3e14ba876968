namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum LANRERIADocWiseOutstanding
    {
        NoMaintained = 0
    }
}
