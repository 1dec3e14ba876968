namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum LANRERIASchedulerExecutionStatusType
    {
        NotStarted = 0
    }
}
