/*
 * Keeps one shared MySQL connection built from the static settings and runs parameterized
 * non-query statements inside a transaction. Callers fill the connection fields first.
 * ExecuteCommands then calls SetConnectionObject(false), which reuses an open connection or opens
 * a new one. It binds each QueryParamML value by its list position and commits. A MySqlException
 * comes back as a formatted message string, and an empty string means success.
 */
using LANRERIAIntUtility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    /// <summary>
    /// It Contains Methods related to Interacting with Mysql database through MySqlConnection.
    ///It Contains Methods To Handel Databse Operations Like connecting and executing queries with parameters
    /// </summary>
    internal static class MySqlCon
    {
        #region Variables
        internal static string ServerAddress = string.Empty;
        internal static string Port = string.Empty;
        internal static string UserName = string.Empty;
        internal static string Password = string.Empty;
        internal static string DBName = string.Empty;
        /// <summary>
        /// Shared by every call in the class. SetConnectionObject replaces it, or sets it to null
        /// when opening fails.
        /// </summary>
        static MySqlConnection retConnection = null;
        #endregion

        #region Enums
        /// <summary>
        /// Only String, Int, Decimal and TimeStamp change the stored value in QueryParamML. Every
        /// other type keeps the value as passed.
        /// </summary>
        internal enum ParamTypeML
        {
            String,
            Guid,
            Bool,
            Date,
            Int,
            Decimal,
            Binary,
            TimeStamp,
            ReplaceInQuery,
            DateTime
        }
        #endregion

        #region Classes
        internal class QueryParamML
        {
            internal ParamTypeML m_ParamType = ParamTypeML.String;
            internal string m_ParamName = string.Empty;
            internal object m_ParamValue = null;
            internal QueryParamML(ParamTypeML paramType, object paramValue, int MaxLength = 0)
            {
                if (paramType == ParamTypeML.String)
                {
                    // Convert.ToString turns null into an empty string. The literal text
                    // "u000du000a" becomes a CR LF pair, so "au000du000ab" is stored as "a", a
                    // line break, then "b".
                    paramValue = Convert.ToString(paramValue).Replace("u000du000a", "\r\n");
                }
                m_ParamType = paramType;
                if (paramType == ParamTypeML.Int)
                {
                    m_ParamValue = LANRERIAConvert.ToInt32(paramValue);
                }
                else if (paramType == ParamTypeML.Decimal)
                {
                    // Decimal values are stored as double, not decimal.
                    m_ParamValue = LANRERIAConvert.ToDouble(paramValue);
                }
                else if (paramType == ParamTypeML.TimeStamp)
                {
                    // The value passed in is ignored. The timestamp is the local time at which the
                    // parameter was constructed.
                    m_ParamValue = DateTime.Now;
                }
                else
                {
                    m_ParamValue = paramValue;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// For Set Connection Object to run Queries...
        /// </summary>
        internal static bool SetConnectionObject(bool explicitly)
        {
            // When explicitly is false, an existing open connection is reused as is. When it is true, a
            // new connection is always built and opened.
            if (!explicitly && retConnection != null && retConnection.State == System.Data.ConnectionState.Open)
            {
                return true;
            }
            try
            {
                // Convert Zero Datetime makes zero dates read back as DateTime.MinValue. Allow
                // User Variables lets the SQL use @variables that have no bound parameter.
                string sConnectionString = "SERVER=" + ServerAddress + ";PORT=" + Port + ";DATABASE=" + DBName + ";UID=" + UserName + ";PASSWORD=" + Password + ";Convert Zero Datetime = True;Allow User Variables=True;";
                retConnection = new MySqlConnection(sConnectionString);
                retConnection.Open();
                return true;
            }
            catch (Exception)
            {
                // Nulling the field makes the next call build a fresh connection instead of
                // reusing a broken one.
                retConnection = null;
                return false;
            }
        }

        /// <summary>
        /// This function Execute the query with parameter and return an empty string or the error message
        /// </summary>
        internal static string ExecuteCommands(string Query, List<QueryParamML> lstObjParam)
        {
            int returnResult = 0;

            if (!SetConnectionObject(false))
            {
                return "Unable to set Connection";
            }
            MySqlTransaction myTrans = null;
            try
            {
                // The transaction covers this single command, so a failed statement leaves no
                // partial changes.
                myTrans = retConnection.BeginTransaction();
                MySqlCommand cmd = new MySqlCommand(Query, retConnection);
                int index = 0;
                if (lstObjParam != null)
                {
                    foreach (var item in lstObjParam)
                    {
                        // Parameter names are list indexes, so the query must use @0, @1 and so on
                        // in list order. For a two-item list these are @0 and @1. The type is
                        // inferred from the value, not from m_ParamType.
                        cmd.Parameters.AddWithValue("@" + index, item.m_ParamValue);
                        index++;
                    }
                }
                returnResult += cmd.ExecuteNonQuery();
                myTrans.Commit();
            }
            catch (MySqlException ex)
            {
                returnResult = -1;
                if (myTrans != null)
                {
                    // Rollback runs only for MySqlException. Other exceptions propagate to the
                    // caller.
                    myTrans.Rollback();
                }
                string returnMessage = string.Empty;
                // The message embeds the full query text after the error text.
                returnMessage = DateTime.Now + " Exception in query: " + ex.Message.ToString() + Environment.NewLine;
                returnMessage += Query;
                if (ex.InnerException != null)
                {
                    returnMessage = returnMessage + Environment.NewLine + " Inner Exception: " + ex.InnerException.Message;
                }
                else
                {
                    returnMessage = returnMessage + Environment.NewLine + " Inner Exception: NULL ";
                }
                returnMessage = returnMessage + Environment.NewLine + " Source: " + ex.Source;
                // The stack trace is added only when the message mentions max_allowed_packet, in
                // any letter case.
                if (returnMessage.ToUpper().Contains("MAX_ALLOWED_PACKET"))
                {
                    returnMessage = returnMessage + Environment.NewLine + " Stack Trace: " + ex.StackTrace;
                }
                // A leading newline and a dashed line frame each error block.
                returnMessage = Environment.NewLine + returnMessage + Environment.NewLine + "-----------------------------------------------------------";
                return returnMessage;
            }
            // An empty string tells callers the command committed.
            return "";
        }
        #endregion
    }
}
