/*
 * Keeps one shared SQL Server connection built from four static settings and runs read queries
 * over it. GetData calls SetConnectionObject first, so the settings must be assigned before the
 * first query.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Data; using System.Data.SqlClient;
using System.Data.Common; using System.Text; using System.Transactions;
using FCAIntUtility;

namespace SyreZa
{
    internal static class SqlCon
    {
        internal static string ServerAddress = "";
        internal static string UserName = "";
        internal static string Password = "";
        internal static string DBName = "";

        /// <summary>
        /// Shared by every caller; it is replaced on each new connect and reset to null when
        /// opening fails.
        /// </summary>
        private static DbConnection retConnection = null;

        internal static bool SetConnectionObject(bool explicitly)
        {
            // Without explicitly, an open connection is reused. With it, a new connection is
            // always opened and the old reference is dropped.
            if (!explicitly && retConnection != null && retConnection.State == ConnectionState.Open) { return true; }
            string connString = string.Format("User ID={0};Password={1};Server={2};Initial Catalog={3};", UserName, Password, ServerAddress, DBName);
            try
            {
                retConnection = new SqlConnection(connString);
                retConnection.Open();
                return true;
            }
            catch (Exception) { retConnection = null; return false; }
        }

        /// <summary>
        /// Returns the filled DataSet or null. On null, strErrorInfo is empty if no connection
        /// could be made, or holds the query text and exception message if the fill failed.
        /// </summary>
        internal static DataSet GetData(string strQuery, out string strErrorInfo)
        {
            strErrorInfo = "";
            DataSet dSet = null;
            if (!SetConnectionObject(false)) { return null; }
            // Reads run at ReadUncommitted, so they can see uncommitted rows. The transaction
            // timeout is the maximum allowed, while the command itself still times out after 600
            // seconds.
            TransactionOptions options = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted, Timeout = TransactionManager.MaximumTimeout };
            string recordsAsJson = string.Empty;
            using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                DbCommand cmd = new SqlCommand(strQuery);
                cmd.Connection = retConnection;
                cmd.CommandTimeout = 600;
                DbDataAdapter adapter = new SqlDataAdapter((SqlCommand)cmd);
                dSet = new DataSet();
                try
                {
                    // The connection was opened before this scope existed, so it is enlisted
                    // explicitly to take part in the scope's transaction.
                    retConnection.EnlistTransaction(Transaction.Current);
                    adapter.Fill(dSet);
                    return dSet;
                }
                catch (Exception ex) { strErrorInfo = strQuery + Environment.NewLine + ex.Message; return null; }
            }
        }
    }
}
