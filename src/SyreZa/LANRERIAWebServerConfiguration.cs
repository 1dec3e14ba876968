/*
 * Reads the server settings file through FCAXMLUtility and caches the result. On each call it
 * compares the file's last write time with the cached one, so an edited file is read again on the
 * next request. All getters go through GetActiveDBConfiguration, which takes the first entry
 * flagged IsActive. Each getter yields an empty string, or 0 for the idle limit, when no settings
 * or no active entry can be found.
 */
using System;
using System.IO;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The server settings of Config\FCADBServerConfiguration.xml, read once and read again when the file
    /// changes. The getters take the settings a caller already holds, or load them when given null.
    /// </summary>
    internal static class LANRERIAWebServerConfiguration
    {
        /// <summary>
        /// Guards the cached configuration and its file time together, so they are always read and
        /// replaced as a pair.
        /// </summary>
        private static readonly object m_Lock = new object();
        private static LANRERIAServerConfiguration m_Configuration = null;
        /// <summary>
        /// Last write time in UTC of the file when it was read, compared with the current one to
        /// decide whether the cache still holds.
        /// </summary>
        private static DateTime m_LoadedFileTime = DateTime.MinValue;

        internal static string GetConfigurationFilePath()
        {
            return Path.Combine(LANRERIAResourceUtility.GetPath(LANRERIAPath.Config), "FCADBServerConfiguration.xml");
        }

        internal static LANRERIAServerConfiguration LoadServerConfiguration()
        {
            string strPath = GetConfigurationFilePath();
            lock (m_Lock)
            {
                // A missing file gives DateTime.MinValue, which differs from any time recorded
                // after a successful read, so a read is attempted again.
                DateTime dtFileTime = File.Exists(strPath) ? File.GetLastWriteTimeUtc(strPath) : DateTime.MinValue;
                if (m_Configuration != null && dtFileTime == m_LoadedFileTime)
                {
                    return m_Configuration;
                }
                LANRERIAServerConfiguration configuration = (LANRERIAServerConfiguration)FCAXMLUtility.ReadObjectFromFile(typeof(LANRERIAServerConfiguration), strPath);
                // On a failed read the old cached settings and their time stay in place, so the
                // next call tries the file again. This call returns null, not the old settings.
                if (configuration == null)
                {
                    LANRERIAMessageLogger.LogMessage("LANRERIAWebServerConfiguration.LoadServerConfiguration", "Unable to load server configuration from file: " + strPath, System.Diagnostics.EventLogEntryType.Error, true);
                    return null;
                }
                m_Configuration = configuration;
                m_LoadedFileTime = dtFileTime;
                return m_Configuration;
            }
        }

        private static DBConfiguration GetActiveDBConfiguration(LANRERIAServerConfiguration configuration)
        {
            if (configuration == null)
            {
                configuration = LoadServerConfiguration();
            }
            if (configuration == null || configuration.lstDBConfigurations == null)
            {
                return null;
            }
            // Null entries are skipped; when several are active, the first in file order wins.
            return configuration.lstDBConfigurations.FirstOrDefault(item => item != null && item.IsActive);
        }

        /// <summary>The database that lists the companies, their databases and the users.</summary>
        internal static string GetCompanyDBName(LANRERIAServerConfiguration configuration = null)
        {
            DBConfiguration dbConfiguration = GetActiveDBConfiguration(configuration);
            return dbConfiguration == null ? string.Empty : dbConfiguration.DBName;
        }

        internal static string GetServerName(LANRERIAServerConfiguration configuration)
        {
            DBConfiguration dbConfiguration = GetActiveDBConfiguration(configuration);
            return dbConfiguration == null ? string.Empty : dbConfiguration.ServerName;
        }

        internal static string GetServerNameFromClient(LANRERIAServerConfiguration configuration)
        {
            DBConfiguration dbConfiguration = GetActiveDBConfiguration(configuration);
            return dbConfiguration == null ? string.Empty : dbConfiguration.ServerNameFromClient;
        }

        internal static string GetDBUserName(LANRERIAServerConfiguration configuration)
        {
            DBConfiguration dbConfiguration = GetActiveDBConfiguration(configuration);
            return dbConfiguration == null ? string.Empty : dbConfiguration.UserName;
        }

        internal static string GetDBPassword(LANRERIAServerConfiguration configuration)
        {
            DBConfiguration dbConfiguration = GetActiveDBConfiguration(configuration);
            return dbConfiguration == null ? string.Empty : dbConfiguration.Password;
        }

        internal static int GetLicenseMaxIdleTimeMinutes(LANRERIAServerConfiguration configuration)
        {
            // 0 is returned when no settings load; IsExpired in the session manager reads 0 as no
            // idle limit.
            if (configuration == null)
            {
                configuration = LoadServerConfiguration();
            }
            return configuration == null ? 0 : configuration.MaxIdleTimeMinutes;
        }
    }
}
