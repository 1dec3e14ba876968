using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The catalog of the queries that run on the server's own databases (the company list and the approval
    /// links), beside FCADBQueries. Like FCADBQueries, each part adds the entries it uses in its own file,
    /// through the partial methods called from PopulateServerQueries.
    /// </summary>
    internal static partial class LANRERIAServerQueries
    {
        internal enum LANRERIAGetServerQuerySubType
        {
            None = 0,
            LoadAllUser_Email_CellNo = 1,
            LoadSubstituteUser = 2,
            GetURLDataForID = 3
        }

        internal enum LANRERIASetServerQuerySubType
        {
            None = 0
        }

        private static readonly Dictionary<LANRERIAGetServerQuerySubType, LANRERIAQuery> m_ListGetServerSubQuery = new Dictionary<LANRERIAGetServerQuerySubType, LANRERIAQuery>();
        private static readonly Dictionary<LANRERIASetServerQuerySubType, LANRERIAQuery> m_ListSetServerSubQuery = new Dictionary<LANRERIASetServerQuerySubType, LANRERIAQuery>();

        static LANRERIAServerQueries()
        {
            PopulateServerQueries();
        }

        private static void PopulateServerQueries()
        {
            AddServerQueriesAuthorization(m_ListGetServerSubQuery, m_ListSetServerSubQuery);
        }

        /// <summary>The approval (authorization) part's entries.</summary>
        static partial void AddServerQueriesAuthorization(Dictionary<LANRERIAGetServerQuerySubType, LANRERIAQuery> getQueries, Dictionary<LANRERIASetServerQuerySubType, LANRERIAQuery> setQueries);

        /// <summary>The query text for the dialect in use; empty when the catalog holds no entry.</summary>
        internal static string GetServerSubQueryForGet(LANRERIAGetServerQuerySubType subType)
        {
            LANRERIAQuery query;
            if (!m_ListGetServerSubQuery.TryGetValue(subType, out query))
            {
                return string.Empty;
            }
            return FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MySQL ? query.MySQLQuery : query.SQLQuery;
        }

        internal static string GetServerSubQueryForSet(LANRERIASetServerQuerySubType subType)
        {
            LANRERIAQuery query;
            if (!m_ListSetServerSubQuery.TryGetValue(subType, out query))
            {
                return string.Empty;
            }
            return FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MySQL ? query.MySQLQuery : query.SQLQuery;
        }
    }
}
