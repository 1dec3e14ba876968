namespace LANRERIAIntUtility
{
    /// <summary>
    /// One entry of a query catalog: the query in SQL Server's dialect and in MySQL's. An entry given in one
    /// dialect only uses that text for both.
    /// </summary>
    public class LANRERIAQuery
    {
        public string SQLQuery = string.Empty;
        public string MySQLQuery = string.Empty;

        public LANRERIAQuery(string sqlQuery)
            : this(sqlQuery, sqlQuery)
        {
        }

        public LANRERIAQuery(string sqlQuery, string mySQLQuery)
        {
            SQLQuery = sqlQuery ?? string.Empty;
            MySQLQuery = string.IsNullOrEmpty(mySQLQuery) ? SQLQuery : mySQLQuery;
        }
    }
}
