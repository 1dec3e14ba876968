using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;

namespace SyreZa
{
    /// <summary>
    /// Contains methods to interact with Redis cache
    /// </summary>
    static class LANRERIARedis
    {
        /// <summary>
        /// This method be used to check whether redis cache key exist or not
        /// </summary>
        /// <param name="key">This key corresponds to redis cache key</param>
        /// <returns>Returns a boolean depending on the existance of the provided key in the redis cache</returns>
        internal static bool IsKeyExist(string key)
        {
            // The key is stored as "<ServiceInstanceUniqueID>|<key>", so instances sharing one
            // Redis server never see each other's entries; e.g. id "A" and key "user" give
            // "A|user".
            key = ConfigurationManager.AppSettings["ServiceInstanceUniqueID"] + "|" + key;
            IDatabase db = RedisConnectorHelper.Connection.GetDatabase();
            return db.KeyExists(key);
        }

        /// <summary>
        /// This method be used to fetch data from redis cache.
        /// </summary>
        /// <param name="key">This key corresponds to redis cache key</param>
        /// <returns>Returns the value stored under the redis cache key</returns>
        internal static RedisValue GetData(string key)
        {
            key = ConfigurationManager.AppSettings["ServiceInstanceUniqueID"] + "|" + key;
            IDatabase db = RedisConnectorHelper.Connection.GetDatabase();
            return db.StringGet(key);
        }

        /// <summary>
        /// This method be used to store data in redis cache.
        /// </summary>
        /// <param name="key">This key corresponds to redis cache key</param>
        /// <param name="value">This string corresponds to the value that is to be stored in the cache</param>
        internal static void SetData(string key, RedisValue value)
        {
            key = ConfigurationManager.AppSettings["ServiceInstanceUniqueID"] + "|" + key;
            IDatabase db = RedisConnectorHelper.Connection.GetDatabase();
            db.StringSet(key, value);
        }

        /// <summary>
        /// Pass false only when the key already carries the instance prefix, as keys returned by
        /// GetAllKeys do; otherwise the prefix would be added twice and nothing would match.
        /// </summary>
        internal static void DeleteData(string key, bool AddServiceInstanceUniqueID = true)
        {
            if (AddServiceInstanceUniqueID)
            {
                key = ConfigurationManager.AppSettings["ServiceInstanceUniqueID"] + "|" + key;
            }
            IDatabase db = RedisConnectorHelper.Connection.GetDatabase();
            bool result = db.KeyDelete(key);
        }

        internal static List<string> GetAllKeys()
        {
            List<string> m_lstKeys = new List<string>();
            // Only the server at localhost:6379 is enumerated, and Keys() walks every key on it,
            // including keys written by other instances.
            var server = RedisConnectorHelper.Connection.GetServer("localhost:6379");
            if (server != null)
            {
                foreach (var key in server.Keys())
                {
                    m_lstKeys.Add(key.ToString());
                }
            }
            return m_lstKeys;
        }

        /// <summary>
        /// StartWith is matched against full stored keys, so it must include the instance prefix
        /// and "|" to limit deletion to this instance.
        /// </summary>
        internal static void DeleteAllKeysStartWith(string StartWith)
        {
            List<string> m_lstKeys = GetAllKeys();
            foreach (string key in m_lstKeys)
            {
                if (key.StartsWith(StartWith))
                {
                    // The key comes straight from the server listing and already holds its prefix.
                    DeleteData(key, false); //false = Since key already contains ServiceInstanceUniqueID
                }
            }
        }
        public class RedisConnectorHelper
        {
            static RedisConnectorHelper()
            {
                // The connection is created once, on first use, and shared by every caller for the
                // life of the process.
                lazyConnection = new Lazy<ConnectionMultiplexer>(() =>
                {
                    var configuration = new ConfigurationOptions();
                    // The connect attempt waits at most 1000 ms.
                    configuration.ConnectTimeout = 1000;
                    configuration.EndPoints.Add("localhost");
                    try
                    {
                        // If connecting fails the Lazy keeps null, so Connection stays null for
                        // the life of the process and callers that use it will throw
                        // NullReferenceException.
                        return ConnectionMultiplexer.Connect(configuration);
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                });
            }

            private static Lazy<ConnectionMultiplexer> lazyConnection;

            public static ConnectionMultiplexer Connection
            {
                get
                {
                    return lazyConnection.Value;
                }
            }
        }
    }
}
