namespace FCAIntUtility
{
    /// <summary>Where to reach a SQL Server database (server "host,port", login, database).</summary>
    public class FCASQLConnectionInfo
    {
        public string ServerName = string.Empty;
        public string UserName = string.Empty;
        public string Password = string.Empty;
        public string DBName = string.Empty;
    }

    /// <summary>Where to reach a MySQL database (server, port, login, database).</summary>
    public class FCAMySQLConnectionInfo
    {
        public string ServerName = string.Empty;
        public string Port = string.Empty;
        public string UserName = string.Empty;
        public string Password = string.Empty;
        public string DBName = string.Empty;
    }
}
