namespace LANRERIAIntUtility
{
    /// <summary>The program's services, for building their addresses (LANRERIAWebDataUtility.GetBaseURL).</summary>
    public enum LANRERIAServiceName
    {
        Welcome = 0,
        FWDataService = 1,
        FWConfigurationService = 2,
        FWImportService = 3,
        FWReportService = 4
    }
}
