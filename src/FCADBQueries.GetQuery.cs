/*
 * Builds SQL text for get and set query subtypes by choosing the MSSQL or MySQL text from a lookup
 * keyed by subtype, according to DatabaseMode, and passing it to BuildQuery with the caller's
 * parameters. Get queries go in BuildQuery's second text slot and return search parameters; set
 * queries go in the first slot and discard them. The CommaSeperatedIDs helpers build a SELECT over
 * a server function whose parameter name ends in a numeric index.
 */
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FCADBQueries
    {
        #region Public Methods
        /// <summary>
        /// Return query to get DB values
        /// </summary>
        /// <param name="getQuerySubType"></param>
        /// <param name="objParameters"></param>
        /// <returns>Get Query</returns>
        public static string GetQuery(LANRERIAGetQuerySubType getQuerySubType, out string[] inSearchParams,
            params object[] objParameters)
        {
            // Any mode other than MSSQL falls through to the MySQL text.
            return LANRERIAQueryUtility.BuildQuery(string.Empty, DatabaseMode == LANRERIADatabaseMode.MSSQL
                ? m_ListGetSubQuery[getQuerySubType].SQLQuery
                : m_ListGetSubQuery[getQuerySubType].MySQLQuery, out inSearchParams, objParameters);
        }

        /// <summary>
        /// Return query to update data;
        /// </summary>
        /// <param name="setQuerySubType"></param>
        /// <param name="objParameters"></param>
        /// <returns>Set Query</returns>
        public static string GetQuery(LANRERIASetQuerySubType setQuerySubType, params object[] objParameters)
        {
            // Receives the search parameters from BuildQuery, which set queries do not return.
            string[] temp = null;
            return LANRERIAQueryUtility.BuildQuery(DatabaseMode == LANRERIADatabaseMode.MSSQL
                ? m_ListSetSubQuery[setQuerySubType].SQLQuery
                : m_ListSetSubQuery[setQuerySubType].MySQLQuery, string.Empty, out temp, objParameters);
        }

        public static string CommaSeperatedIDs(string IDs, ref int index, List<string> inParameterList)
        {
            string temp = "Select * From LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST" +
                          index + ")";
            // The index advances only when a list is given: index 0 yields LIST0 and becomes 1, so
            // the next call's name matches the next list entry.
            if (inParameterList != null)
            {
                inParameterList.Add(IDs);
                index = index + 1;
            }

            return temp;
        }

        /// <summary>
        /// Leaves both the index and the IDs value for the caller to track.
        /// </summary>
        public static string CommaSeperatedIDs(string IDs, int index)
        {
            return "Select * From LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST" +
                   index + ")";
        }
        #endregion
    }
}
