namespace LANRERIAIntUtility
{
    /// <summary>
    /// What a report launcher passes to its target control: information only, or a filter value.
    /// </summary>
    public enum LANRERIAReportLauncherValueType
    {
        Information = 0,
        Filter = 1
    }
}
