/*
 * Applies schema changes to the company database by running each queued query in the SQL dialect
 * of the active database mode, rewriting column types first under MySQL.
 */
using LANRERIAIntUtility;
using static SyreZa.LANRERIAWebDataUtility;

namespace SyreZa
{
    internal static class UpdateCompanyDB
    {
        internal static System.Collections.Generic.List<LANRERIAQuery> lstQuery = new System.Collections.Generic.List<LANRERIAQuery>();

        internal static LANRERIAServiceRetObject Update()
        {
            string strErrorInfo = "";

            // The list is static and shared, so clearing it keeps queries from earlier runs from
            // being executed again.
            lstQuery.Clear();
            lstQuery.Add(new LANRERIAQuery(" Alter Table UserMaster Add OTPBasedLogin Tinyint NULL; "));

            foreach (var item in lstQuery)
            {
                string strQuery = FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MSSQL ? item.SQLQuery : item.MySQLQuery;

                if (FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MySQL)
                {
                    strQuery = UpdateDataDB.ChangeMySQLDataType(strQuery);
                }

                SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, strQuery));
            }

            // The only return path reports NoError with an empty message.
            return new LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.NoError, "");
        }
    }
}
