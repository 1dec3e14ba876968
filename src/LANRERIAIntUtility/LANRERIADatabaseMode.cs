namespace LANRERIAIntUtility
{
    /// <summary>The database server the program talks to (appSetting "dbmode": "1" is MySQL).</summary>
    public enum LANRERIADatabaseMode
    {
        MSSQL = 0,
        MySQL = 1
    }
}
