namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of a document report format.
    /// </summary>
    public enum LANRERIADocReportType
    {
        Print = 0,
        Report = 1
    }
}
