/*
 * Each public method takes a process-wide lock and reads the whole session list from Redis through
 * LANRERIARedis. It works on the list in memory and, when it changes something, writes the whole
 * list back. The lock orders these read-modify-write steps only within this process. Idle expiry
 * is checked against the limit LANRERIAWebServerConfiguration reads from the settings file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LANRERIAIntUtility;
using Newtonsoft.Json;
using StackExchange.Redis;

namespace SyreZa
{
    /// <summary>
    /// The sessions the sign-in service records, kept in Redis under the key "AllSession" (stored as
    /// "&lt;ServiceInstanceUniqueID&gt;|AllSession", which LANRERIAWebServiceStaticData.ClearAllStatic keeps) as a
    /// JSON list of LANRERIAUtilitySessionInfo. A request's session_id header must name one of them, for the
    /// company's database, and not be idle longer than the server settings allow; each valid use refreshes
    /// LastUsageTime.
    /// </summary>
    internal static class LANRERIAWebSessionManager
    {
        private const string SessionKey = "AllSession";
        private static readonly object m_Lock = new object();

        private static List<LANRERIAUtilitySessionInfo> LoadSessions()
        {
            RedisValue value = LANRERIARedis.GetData(SessionKey);
            if (value.IsNull)
            {
                return new List<LANRERIAUtilitySessionInfo>();
            }
            try
            {
                // Unreadable JSON is logged and treated as no sessions, and a stored JSON null
                // also becomes an empty list.
                return JsonConvert.DeserializeObject<List<LANRERIAUtilitySessionInfo>>(value.ToString()) ?? new List<LANRERIAUtilitySessionInfo>();
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException("LANRERIAWebSessionManager.LoadSessions", ex, true);
                return new List<LANRERIAUtilitySessionInfo>();
            }
        }

        private static void SaveSessions(List<LANRERIAUtilitySessionInfo> sessions)
        {
            // Overwrites the whole list, so it must be given the list just loaded under the lock.
            LANRERIARedis.SetData(SessionKey, JsonConvert.SerializeObject(sessions));
        }

        private static bool IsExpired(LANRERIASession session)
        {
            int iMaxIdleMinutes = LANRERIAWebServerConfiguration.GetLicenseMaxIdleTimeMinutes(null);
            // For example, with a limit of 30 minutes, a session last used at 10:00 expires after
            // 10:30. A limit of 0 or less never expires a session.
            return iMaxIdleMinutes > 0 && session.LastUsageTime.AddMinutes(iMaxIdleMinutes) < DateTime.Now;
        }

        internal static bool IsValidSession(Guid sessionID, string dbName)
        {
            if (sessionID == Guid.Empty)
            {
                return false;
            }
            lock (m_Lock)
            {
                List<LANRERIAUtilitySessionInfo> sessions = LoadSessions();
                // The first session with this ID is taken.
                LANRERIAUtilitySessionInfo session = sessions.FirstOrDefault(item => item.SessionID == sessionID);
                if (session == null)
                {
                    return false;
                }
                if (IsExpired(session))
                {
                    // An expired session is removed from Redis when first seen, so later checks
                    // fail at the look-up.
                    sessions.Remove(session);
                    SaveSessions(sessions);
                    return false;
                }
                // A session with no database name is accepted for any database; names are compared
                // ignoring case.
                if (!string.IsNullOrWhiteSpace(session.DBName) && !string.Equals(session.DBName, dbName, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                session.LastUsageTime = DateTime.Now;
                SaveSessions(sessions);
                return true;
            }
        }

        internal static LANRERIASession GetSession(Guid sessionID)
        {
            lock (m_Lock)
            {
                // Returns the stored session without checking expiry or refreshing its last usage,
                // or null when the ID is unknown.
                return LoadSessions().FirstOrDefault(item => item.SessionID == sessionID);
            }
        }

        internal static BindingList<LANRERIAUtilitySessionInfo> GetAllSessionInfo()
        {
            lock (m_Lock)
            {
                // Expired sessions are hidden from the result but stay stored in Redis.
                return new BindingList<LANRERIAUtilitySessionInfo>(LoadSessions().Where(item => !IsExpired(item)).ToList());
            }
        }
    }
}
