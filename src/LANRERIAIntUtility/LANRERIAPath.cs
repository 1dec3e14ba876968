namespace LANRERIAIntUtility
{
    /// <summary>
    /// The program's folders, each under the program's own folder (LANRERIAResourceUtility.GetPath). The
    /// temporary folder stands under three names; they are one folder.
    /// </summary>
    public enum LANRERIAPath
    {
        Config = 1,
        LogFiles = 2,
        TempFile = 3,
        TempPath = TempFile,
        TemporaryFiles = TempFile,
        DataReportRepositoryPath = 4,
        FolderReports = 5,
        RootPathExcelImportFormat = 6,
        WebAmazonFolder = 7,
        FCAGSTFilingLogFolderPath = 8,
        InternalFolder = 9
    }
}
