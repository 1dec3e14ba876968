/*
 * Applies schema changes to the data database in the same way, and provides the type-rewriting
 * helper that the company update also calls for MySQL.
 */
using LANRERIAIntUtility;
using static SyreZa.LANRERIAWebDataUtility;

namespace SyreZa
{
    internal static class UpdateDataDB
    {
        /// <summary>
        /// This is plain case-sensitive text substitution, so "Deduction87AAmount float null"
        /// becomes "Deduction87AAmount double(20, 3) null", while uppercase type names are left as
        /// they are.
        /// </summary>
        internal static string ChangeMySQLDataType(string query)
        {
            return query.Replace("float", "double(20, 3)").Replace("uniqueidentifier", "char(36)").Replace("nvarchar", "varchar");
        }

        internal static System.Collections.Generic.List<LANRERIAQuery> lstQuery = new System.Collections.Generic.List<LANRERIAQuery>();

        internal static LANRERIAServiceRetObject Update(APIExtendedData apiData)
        {
            string strErrorInfo = "";

            lstQuery.Clear();
            lstQuery.Add(new LANRERIAQuery(" alter table PayConITSetup add Deduction87AAmount float null; "));

            foreach (var item in lstQuery)
            {
                string strQuery = FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MSSQL ? item.SQLQuery : item.MySQLQuery;

                if(FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MySQL)
                {
                    strQuery = ChangeMySQLDataType(strQuery);
                }

                // Unlike the company update, this passes the caller's apiData and targets
                // DatabaseType.SPECIFIC.
                SetData(apiData, new SetDataInfo(DatabaseType.SPECIFIC, strQuery));
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
    }
}
