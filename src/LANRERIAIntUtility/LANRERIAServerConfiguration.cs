using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The server settings, as Config\FCADBServerConfiguration.xml holds them (XmlSerializer form): the database
    /// servers (the first active one is used) and the idle time after which a session ends.
    /// </summary>
    public class LANRERIAServerConfiguration
    {
        public List<DBConfiguration> lstDBConfigurations = new List<DBConfiguration>();

        /// <summary>Minutes a session may stay unused; 0 means no limit.</summary>
        public int MaxIdleTimeMinutes = 0;
    }

    /// <summary>
    /// One database server: where the program reaches it (ServerName, "host,port"), where the clients reach it
    /// (ServerNameFromClient), the login, and the database that lists the companies and users (DBName).
    /// </summary>
    public class DBConfiguration
    {
        public bool IsActive = false;
        public string ServerName = string.Empty;
        public string ServerNameFromClient = string.Empty;
        public string UserName = string.Empty;
        public string Password = string.Empty;
        public string DBName = string.Empty;
    }
}
