using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A signed-in session as the sign-in service records it (LANRERIAWebSessionManager keeps the list):
    /// who, for which company and database, from which machine, since when and last used when.
    /// </summary>
    public class LANRERIASession
    {
        public Guid SessionID = Guid.Empty;
        public Guid UserID = Guid.Empty;
        public string UserName = string.Empty;
        public Guid CompanyID = Guid.Empty;
        public string DBName = string.Empty;
        public LANRERIAServiceUserType UserType = LANRERIAServiceUserType.Anonymous;
        public string MachineMacsAddress = string.Empty;
        public DateTime LogInTime = DateTime.MinValue;
        public DateTime LastUsageTime = DateTime.MinValue;
    }

    /// <summary>A session as the list of signed-in users shows it.</summary>
    public class LANRERIAUtilitySessionInfo : LANRERIASession
    {
    }
}
