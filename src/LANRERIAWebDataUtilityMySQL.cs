/*
 * Runs SQL against MySQL, opening a new connection through GetConnection for each call and closing
 * it in a finally block through CloseConnection. GetData fills a DataSet from one select, binding
 * an optional array of values as numbered parameters. UpdateData runs a list of statements in one
 * transaction, rewriting "if not exists ... insert into ... else ..." statements with
 * GetInsertOrUpdateQuery and binding binary placeholders. Both methods append each query, with a
 * timestamp, to the shared FWDataFunctions.LogQuery. Failures are reported through the out error
 * string with a null or 0 result rather than as thrown exceptions, except where UpdateData meets
 * an exception that is not a MySqlException.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using MySql.Data.MySqlClient;

namespace SyreZa
{
    /// <summary>
    /// Static helpers only; callers pass the database name on each call and no connection is kept
    /// between calls.
    /// </summary>
    class LANRERIAWebDataUtilityMySQL
    {
        /// <summary>
        /// Runs a select query and returns the fetched data
        /// </summary>
        /// <param name="strQuery"></param>
        /// <param name="strDBName"></param>
        /// <param name="inCommandParamsArrayCommaSeperated"></param>
        /// <returns></returns>
        internal static DataSet GetData(string strQuery, string strDBName, String[] inCommandParamsArrayCommaSeperated
            , bool bFillSchema, out string strErrorInfo, bool ConvertInLowerCase = true)
        {
            string strLogInfo = string.Empty;
            MySqlConnection sqlConnection = null;
            strErrorInfo = "";
            try
            {
                sqlConnection = GetConnection(strDBName);
                // Both messages can be set at once, concatenated with no separator, when the
                // connection failed and the query is blank; the finally block still runs
                // CloseConnection on the null connection.
                if (sqlConnection == null || string.IsNullOrWhiteSpace(strQuery))
                {
                    if (sqlConnection == null)
                    {
                        strErrorInfo = strErrorInfo + "Unable to connect to data base";
                    }

                    if (string.IsNullOrWhiteSpace(strQuery))
                    {
                        strErrorInfo = strErrorInfo + "Empty Quuery";
                    }
                    return null;
                }
                // Lowercasing applies to the whole text, quoted literal values included, so
                // callers that need case-sensitive literals must pass false.
                if (ConvertInLowerCase)
                {
                    strQuery = strQuery.ToLower();
                }
                MySqlDataAdapter adapter = new MySqlDataAdapter(strQuery, sqlConnection);

                if (inCommandParamsArrayCommaSeperated != null)
                {
                    int i = 0;
                    foreach (String objComParam in inCommandParamsArrayCommaSeperated)
                    {
                        // Parameter names are the fixed prefix plus the 0-based position, so the
                        // query must refer to LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0, ...1
                        // and so on, in array order.
                        adapter.SelectCommand.Parameters.AddWithValue("LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST" + i.ToString(), objComParam);
                        i = i + 1;
                    }

                }
                strLogInfo = strQuery;
                // LogQuery is a shared static string that only grows here; each entry is the
                // timestamp, the query and a blank line.
                FWDataFunctions.LogQuery = FWDataFunctions.LogQuery + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + strLogInfo + Environment.NewLine + Environment.NewLine;
                DateTime dtStart = DateTime.Now;
                // Timeout is in seconds, so a single select may run for up to 200 seconds.
                adapter.SelectCommand.CommandTimeout = 200;
                DataSet ds = new DataSet();
                ds.EnforceConstraints = false;
                // FillSchema loads column and key information from the source before Fill, with
                // EnforceConstraints off so loading rows cannot fail on them.
                adapter.FillSchema(ds, SchemaType.Source);
                adapter.Fill(ds);
                int lt = DateTime.Now.Subtract(dtStart).Milliseconds;
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        // The constraints FillSchema added are removed, so callers can change or
                        // add rows in the returned tables without constraint checks.
                        dt.Constraints.Clear();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                strErrorInfo = strErrorInfo + Environment.NewLine + strQuery;
                if (ex.InnerException != null)
                {
                    strErrorInfo = strErrorInfo + Environment.NewLine + " Inner Exception: " + ex.InnerException.Message;
                }
                else
                {
                    strErrorInfo = strErrorInfo + Environment.NewLine + " Inner Exception: NULL ";
                }

                strErrorInfo = strErrorInfo + Environment.NewLine + " Source: " + ex.Source;
                // The stack trace is added only for packet-size errors; other errors carry the
                // message, query, inner message and source.
                if (strErrorInfo.ToUpper().Contains("MAX_ALLOWED_PACKET"))
                {
                    strErrorInfo = strErrorInfo + Environment.NewLine + " Stack Trace: " + ex.StackTrace;
                }

                return null;
            }
            finally
            {
                CloseConnection(sqlConnection);
            }
        }

        /// <summary>
        /// Runs the given update queries in one transaction
        /// </summary>
        /// <param name="sqlQueryList"></param>
        /// <param name="dbName"></param>
        /// <param name="isTransaction"></param>
        /// <returns></returns>
        internal static int UpdateData(string[] sqlQueryList, string dbName, bool isTransaction, out string strErrorInfo, byte[][][] arrArrBinaryData = null)
        {
            // Rows affected are summed across statements, but a successful run returns 1, not this
            // total.
            int rowsAffecteds = 0;
            strErrorInfo = "";
            if (sqlQueryList == null || sqlQueryList.Length == 0)
            {
                strErrorInfo = ("Query List is empty");
                return 0;
            }
            bool isQueryError = false;
            MySqlConnection sqlConnection = GetConnection(dbName);
            if (sqlConnection == null)
            {
                strErrorInfo = "Unable to connect to data base";
                return 0;
            }
            // The transaction starts before the loop so every statement, including the select that
            // resolves an "if not exists" statement, runs on this one connection.
            MySqlTransaction sqlTransaction = sqlConnection.BeginTransaction();
            String currentQuery = "";
            try
            {
                // index is 1-based for error messages, while queryIndex is 0-based and selects
                // this statement's entry in arrArrBinaryData.
                int index = 1;
                int queryIndex = -1;
                foreach (string sqlQuery in sqlQueryList)
                {
                    if (string.IsNullOrWhiteSpace(sqlQuery))
                    {
                        strErrorInfo = "Empty Query for Index " + index;
                        // Returning here skips Commit, so statements earlier in the list that
                        // already ran are not committed.
                        return 0;
                    }
                    index++;
                    queryIndex++;

                    // The rewritten text, not the caller's text, is what is tested and executed
                    // below.
                    currentQuery = LANRERIAWebDataUtility.ChangeQueryAsPerDBMode(sqlQuery);


                    if (currentQuery.Trim().StartsWith("if not exists", StringComparison.CurrentCultureIgnoreCase))
                    {
                        currentQuery = GetInsertOrUpdateQuery(currentQuery, sqlConnection, sqlTransaction);
                        if (string.IsNullOrWhiteSpace(currentQuery))
                        {
                            // index was already incremented for this statement, so index - 1 is
                            // its 1-based position in the list.
                            strErrorInfo = "Unable to resolve if not exists query for Index " + (index - 1) + Environment.NewLine + "Query: " + sqlQuery;
                            return 0;
                        }
                    }

                    MySqlCommand sqlCommand = new MySqlCommand(currentQuery, sqlConnection, sqlTransaction);


                    // The number of raw placeholder matches sets how many numbered names are
                    // tried; for example a query holding BINARY_DATA_UPDATE_PARAMETERS0 and
                    // BINARY_DATA_UPDATE_PARAMETERS1 gives 2 matches, and both names are found and
                    // listed.
                    MatchCollection candidates = Regex.Matches(currentQuery, "BINARY_DATA_UPDATE_PARAMETERS");
                    List<String> listQuery = new List<String>();

                    for (int i = 0; i < candidates.Count; i++)
                    {
                        String sText = "BINARY_DATA_UPDATE_PARAMETERS" + i;

                        if (listQuery.Contains(sText))
                        {
                            continue;
                        }

                        MatchCollection matchCollection = Regex.Matches(currentQuery, sText);
                        if (matchCollection.Count > 0)
                        {
                            listQuery.Add(sText);
                        }

                    }
                    int count = listQuery.Count;
                    // Each listed placeholder i is replaced by
                    // @LANRERIA_QUERY_SERVER_BINARY_PARAMETERi and bound to
                    // arrArrBinaryData[queryIndex][i]; when that entry or any outer level is
                    // missing or null the parameter is sent as DBNull.
                    for (int i = 0; i < count; i++)
                    {
                        String replacedText = "BINARY_DATA_UPDATE_PARAMETERS" + i.ToString();
                        string paramNameNew = "@LANRERIA_QUERY_SERVER_BINARY_PARAMETER" + i.ToString();

                        DbParameter param = sqlCommand.CreateParameter();
                        param.ParameterName = paramNameNew;
                        param.DbType = DbType.Binary;
                        param.Value = DBNull.Value;

                        if (arrArrBinaryData != null && arrArrBinaryData.Count() > queryIndex && arrArrBinaryData[queryIndex] != null && arrArrBinaryData[queryIndex].Count() > i && arrArrBinaryData[queryIndex][i] != null)
                        {
                            param.Value = arrArrBinaryData[queryIndex][i];
                        }

                        currentQuery = currentQuery.Replace(replacedText, paramNameNew);

                        sqlCommand.Parameters.Add(param);
                    }

                    FWDataFunctions.LogQuery = FWDataFunctions.LogQuery + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + currentQuery + Environment.NewLine + Environment.NewLine;


                    // The command was built with the text before placeholder replacement, so the
                    // replaced text has to be set again before executing.
                    sqlCommand.CommandText = currentQuery;
                    rowsAffecteds = rowsAffecteds + sqlCommand.ExecuteNonQuery();
                }
                sqlTransaction.Commit();
                return 1;
            }
            catch (MySqlException ex)
            {
                rowsAffecteds = -1;
                sqlTransaction.Rollback();
                String syncError = string.Empty;
                syncError = syncError + "Query: " + currentQuery + Environment.NewLine;
                // MySQL error 1451 is the foreign key error raised when a referenced parent row is
                // deleted or updated; it gets a short fixed message instead of the full detail.
                if (ex.Number == 1451)
                {
                    strErrorInfo = "Reference exists cannot delete";
                    return 0;
                }
                else
                {
                    if (ex.InnerException != null)
                    {
                        syncError = syncError + Environment.NewLine + " Inner Exception: " + ex.InnerException.Message;
                    }
                    else
                    {
                        syncError = syncError + Environment.NewLine + " Inner Exception: NULL ";
                    }

                    syncError = syncError + Environment.NewLine + " Source: " + ex.Source;
                    if (syncError.ToUpper().Contains("MAX_ALLOWED_PACKET"))
                    {
                        syncError = syncError + Environment.NewLine + " Stack Trace: " + ex.StackTrace;
                    }

                    strErrorInfo = syncError;

                    return 0;
                }
            }
            finally
            {
                CloseConnection(sqlConnection);
            }
        }

        /// <summary>
        /// This is called from UpdateData method
        /// </summary>
        /// <param name="strCurrentQuery"></param>
        /// <param name="con"></param>
        /// <param name="sqlTransaction"></param>
        /// <returns></returns>
        private static string GetInsertOrUpdateQuery(string strCurrentQuery, MySqlConnection con, MySqlTransaction sqlTransaction)
        {
            // Splits a statement shaped like "if not exists <select> insert into ... else
            // <update>" into its three parts and returns the insert when the select finds no row
            // and the update when it finds one.
            string sqlSelect = string.Empty;
            string insertQuery = string.Empty;
            string updateQuery = string.Empty;
            int keyCount = 0;
            try
            {
                string query = strCurrentQuery;
                // Removes every case-insensitive occurrence of the phrase, not only the leading
                // one.
                query = Regex.Replace(query, @"if not exists", "", RegexOptions.IgnoreCase);
                // For "if not exists select id from t where id = 5 insert into t ... else update t
                // ..." the select is the text before " insert into ", the insert runs up to " else
                // ", and the update is everything after it; a missing marker makes IndexOf return
                // -1 and Substring throw, which the catch turns into an empty string.
                sqlSelect = query.Substring(0, query.IndexOf(" insert into ", StringComparison.CurrentCultureIgnoreCase));
                query = query.Substring(query.IndexOf(" insert into ", StringComparison.CurrentCultureIgnoreCase));
                insertQuery = query.Substring(0, query.IndexOf(" else ", StringComparison.CurrentCultureIgnoreCase));
                // Adding 6 skips the length of " else " so the update starts at its first word.
                updateQuery = query.Substring(query.IndexOf(" else ", StringComparison.CurrentCultureIgnoreCase) + 6); ;
                MySqlDataAdapter adapter = new MySqlDataAdapter(sqlSelect, con);

                DataSet ds = new DataSet();
                adapter.Fill(ds);
                // Any parse or query failure returns an empty string, which the caller reports
                // as an error.
                if (ds == null)
                {
                    return string.Empty;
                }

                // Any row from the select counts as the record existing, whatever the row holds.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    //Record exists update
                    return updateQuery;
                }

                return insertQuery;

            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Returns an open connection, or null on any failure so callers can report a connection
        /// error instead of catching.
        /// </summary>
        private static MySqlConnection GetConnection(string dbname)
        {

            MySqlConnection sqlConnection = null;
            try
            {
                string portno = ConfigurationManager.AppSettings["mysql_port"];
                string username = ConfigurationManager.AppSettings["mysql_user_id"];
                string password = ConfigurationManager.AppSettings["mysql_password"];
                string servername = ConfigurationManager.AppSettings["mysql_server_name"];
                // Convert Zero Datetime turns MySQL zero dates into DateTime.MinValue instead of
                // failing on read, and Allow User Variables lets statement text use @ user
                // variables without them being treated as missing parameters.
                String myConnectionString = "SERVER=" + servername + ";" + "PORT=" + portno + ";" + "DATABASE=" + dbname + ";" + "UID=" + username + ";" + "PASSWORD=" + password + ";" + "Convert Zero Datetime = True;Allow User Variables=True;";
                sqlConnection = new MySqlConnection(myConnectionString);
                sqlConnection.Open();

            }
            catch (Exception ex)
            {
                return null;
            }

            return sqlConnection;
        }

        /// <summary>
        /// Accepts null and swallows close errors, so the finally blocks that call it never replace
        /// the caller's result with an exception.
        /// </summary>
        private static void CloseConnection(MySqlConnection sqlConnection)
        {
            if (sqlConnection == null)
            {
                return;
            }
            try
            {
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
