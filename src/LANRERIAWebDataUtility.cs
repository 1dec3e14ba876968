/*
 * Runs parameterised SQL for a set of web services and builds the service URLs they advertise.
 * Writes go through SetData, which takes a list of query descriptors and groups them by target
 * database. It gives each database one open connection and one transaction, normalises the
 * parameters, rewrites the query text for the active database mode, runs each command, then
 * commits every transaction or rolls them all back. Reads go through the GetData overloads, which
 * turn a query id into text and pass it to the string overload; that overload either hands off to
 * the MySQL helper or fills a DataSet over a fresh SqlServer connection. The notification URL is
 * computed once and cached in static state behind a reader-writer lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel.Web;
using LANRERIAIntUtility;
using System.Threading;
using System.Transactions;

namespace SyreZa
{
        /// <summary>
        /// The static helpers hold no per-call state, so connections opened by one call are never
        /// seen by another; the only shared values are the cached notification URL and its lock.
        /// </summary>
        internal class LANRERIAWebDataUtility
        {
                /// <summary>
                /// Holds what SetData keeps for one target database: the queries routed there, plus
                /// the connection and transaction they all share until the final commit or
                /// rollback.
                /// </summary>
                private class QuerySet
                {
                        internal List<SetDataInfo> lstSetDataInfo = null;
                        internal SqlConnection connection = null;
                        internal SqlTransaction trans = null;
                }

                private static Dictionary<string, DbConnection> m_dicClientModeDBConnections = new Dictionary<string, DbConnection>();
                /// <summary>
                /// Cached notification URL. Empty means not yet computed, so every caller
                /// recomputes it until a non-blank value has been stored.
                /// </summary>
                private static string m_NotificationServiceWebURL = "";
                /// <summary>
                /// Guards m_NotificationServiceWebURL, which concurrent service calls read and
                /// write.
                /// </summary>
                private static ReaderWriterLockSlim m_LockNotificationServiceWebURL = new ReaderWriterLockSlim();

                #region Base URL
                /// <summary>
                /// Returns an empty string when there is no current WCF web request or the service
                /// name is not one of the four handled cases, so callers must handle an empty
                /// result.
                /// </summary>
                internal static string GetBaseURL(LANRERIAServiceName ServiceName)
                {
                        if (WebOperationContext.Current == null || WebOperationContext.Current.IncomingRequest == null || WebOperationContext.Current.IncomingRequest.UriTemplateMatch == null || WebOperationContext.Current.IncomingRequest.UriTemplateMatch.BaseUri == null)
                        {
                                return string.Empty;
                        }

                        string strBaseUri = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.BaseUri.AbsoluteUri;
                        strBaseUri = strBaseUri.Replace(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.BaseUri.AbsolutePath, "");


                        switch (ServiceName)
                        {
                                case LANRERIAServiceName.FWDataService:

                                        return strBaseUri + "/" + typeof(FWDataService).Name + ".svc/";

                                case LANRERIAServiceName.FWConfigurationService:

                                        return strBaseUri + "/" + typeof(FWConfigurationService).Name + ".svc/";

                                case LANRERIAServiceName.FWImportService:

                                        return strBaseUri + "/" + typeof(FWImportService).Name + ".svc/";

                                case LANRERIAServiceName.FWReportService:

                                        return strBaseUri + "/" + typeof(FWReportService).Name + ".svc/";
                        }

                        return string.Empty;
                }

                internal static string GetNotificationServiceWebURL()
                {
                        // The cache check and the license lookup both run under the read lock, and
                        // each return path releases it before leaving.
                        m_LockNotificationServiceWebURL.EnterReadLock();
                        if (!string.IsNullOrWhiteSpace(m_NotificationServiceWebURL))
                        {
                                m_LockNotificationServiceWebURL.ExitReadLock();
                                return m_NotificationServiceWebURL;
                        }

                        // A blank licensed address ends the call early with the still-empty cached
                        // value, and nothing is cached, so the next call tries again.
                        string strServer = LANRERIAWebLicenseConfiguration.GetLicenseIPAddress(null);
                        if (string.IsNullOrWhiteSpace(strServer))
                        {
                                m_LockNotificationServiceWebURL.ExitReadLock();
                                return m_NotificationServiceWebURL;
                        }
                        // The configuration is read with no lock held, so two callers may compute
                        // the URL at once; both store the same value and the last write stands.
                        m_LockNotificationServiceWebURL.ExitReadLock();

                        // Scans the configuration section groups for the first ServiceModel group.
                        // With none found, the method returns empty without caching anything.
                        System.Configuration.Configuration lanreriaConfiguration = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                        System.ServiceModel.Configuration.ServiceModelSectionGroup lanreriaSectionGroup = null;
                        foreach (System.Configuration.ConfigurationSectionGroup item in lanreriaConfiguration.SectionGroups)
                        {
                                lanreriaSectionGroup = item as System.ServiceModel.Configuration.ServiceModelSectionGroup;
                                if (lanreriaSectionGroup != null)
                                {
                                        break;
                                }
                        }

                        if (lanreriaSectionGroup == null)
                        {
                                return string.Empty;
                        }

                        // Only the service entry keyed "SyreZa.FWDataService" supplies base
                        // addresses here, whichever service asks.
                        System.ServiceModel.Configuration.ServiceElement lanreriaService = lanreriaSectionGroup.Services.Services["SyreZa.FWDataService"];

                        string strFinalWebURL = string.Empty;

                        // Base addresses whose scheme is not http are skipped. If none is http,
                        // the URL stays empty and that empty string is what gets cached and
                        // returned.
                        foreach (System.ServiceModel.Configuration.BaseAddressElement item in lanreriaService.Host.BaseAddresses)
                        {
                                // Appending "URLProc" before parsing makes Uri.AbsolutePath end
                                // with that segment, so the built URL points at it rather than at
                                // the bare base address.
                                System.ServiceModel.EndpointAddress lanreriaEndPointAddresss = new System.ServiceModel.EndpointAddress(item.BaseAddress + "URLProc");
                                if (string.Compare(lanreriaEndPointAddresss.Uri.Scheme, "http", true) != 0)
                                {
                                        continue;
                                }

                                // The host of the configured address is replaced by the licensed
                                // server, while scheme, port and path are kept.
                                strFinalWebURL += lanreriaEndPointAddresss.Uri.Scheme + "://";
                                strFinalWebURL += strServer + ":";
                                strFinalWebURL += lanreriaEndPointAddresss.Uri.Port + lanreriaEndPointAddresss.Uri.AbsolutePath;
                                break;
                        }

                        // The write lock is taken only for the assignment, after the read lock has
                        // already been released above.
                        m_LockNotificationServiceWebURL.EnterWriteLock();
                        m_NotificationServiceWebURL = strFinalWebURL;
                        m_LockNotificationServiceWebURL.ExitWriteLock();

                        return strFinalWebURL;
                }
                #endregion

                #region Server Configuration
                /// <summary>
                /// Builds a SqlServer connection string with strDBName as the initial catalog.
                /// </summary>
                private static string GetConnectionStringForDB(string strDBName)
                {
                        // The support database name takes its server from the
                        // LANRERIASupportServer app setting and its login from values written
                        // here, instead of from the server configuration.
                        if (strDBName == "LANRERIASupport")
                        {
                                return string.Format("User ID={0};Password={1};Server={2};Initial Catalog={3};", new object[] 
                            {
                                "sa",
                                "<DB_PASSWORD>",
                                System.Configuration.ConfigurationManager.AppSettings["LANRERIASupportServer"],
                                strDBName
                             });
                        }

                        // Any other name loads the server configuration on each call and takes
                        // user, password and server from it.
                        LANRERIAServerConfiguration lanreriaServerConfig = LANRERIAWebServerConfiguration.LoadServerConfiguration();
                        return string.Format("User ID={0};Password={1};Server={2};Initial Catalog={3};", new object[] 
                            {
                                LANRERIAWebServerConfiguration.GetDBUserName(lanreriaServerConfig),
                                LANRERIAWebServerConfiguration.GetDBPassword(lanreriaServerConfig),
                                LANRERIAWebServerConfiguration.GetServerName(lanreriaServerConfig),
                                strDBName
                             });
                }

                /// <summary>
                /// Reads FCADBServerConfiguration.xml from the config folder and returns a new
                /// object copying five fields of the first entry marked active. On success Error is
                /// PartialSuccess, which is the success code this class uses; on failure the result
                /// is null.
                /// </summary>
                internal static DBConfiguration GetMasterDBConfiguration(out LANRERIAServiceError Error)
                {
                        Error = LANRERIAServiceError.NoError;
                        // A missing file gives Unable_To_Load_Server_Configuration, while an
                        // unreadable file or one with no active entry gives NoDBConfiguration and
                        // is logged.
                        string strPath = LANRERIAResourceUtility.GetPath(LANRERIAPath.Config) + "\\FCADBServerConfiguration.xml";
                        if (!File.Exists(strPath))
                        {
                                Error = LANRERIAServiceError.Unable_To_Load_Server_Configuration;
                                return null;
                        }

                        LANRERIAServerConfiguration dbServerConfiguration = (LANRERIAServerConfiguration)FCAXMLUtility.ReadObjectFromFile(typeof(LANRERIAServerConfiguration), strPath);
                        if (dbServerConfiguration == null || dbServerConfiguration.lstDBConfigurations == null)
                        {
                                LANRERIAMessageLogger.LogMessage(
                                    "LANRERIAWebDataUtility.GetMasterDBConnection",
                                    string.Format("Unable to get Server configuration from file: {0}", strPath),
                                    EventLogEntryType.Error,
                                    true);
                                Error = LANRERIAServiceError.NoDBConfiguration;
                                return null;
                        }

                        // Entries are kept only when IsActive is exactly true, and the first match
                        // in file order wins.
                        IEnumerable<DBConfiguration> activeConfig = dbServerConfiguration.lstDBConfigurations.Where(dbConfiguration => dbConfiguration.IsActive == true);
                        if (activeConfig == null || activeConfig.Count() <= 0)
                        {
                                LANRERIAMessageLogger.LogMessage(
                                    "LANRERIAWebDataUtility.GetMasterDBConnection",
                                    string.Format("No active configuration found in file: {0}", strPath),
                                    EventLogEntryType.Error,
                                    true);
                                Error = LANRERIAServiceError.NoDBConfiguration;
                                return null;
                        }

                        // The copy carries only the five fields set below, so any other field of
                        // the stored entry is left at its default in the result.
                        DBConfiguration finalDBConfiguration = activeConfig.ElementAt(0);
                        DBConfiguration newDBConfigurration = new DBConfiguration();
                        newDBConfigurration.Password = finalDBConfiguration.Password;
                        newDBConfigurration.UserName = finalDBConfiguration.UserName;
                        newDBConfigurration.ServerName = finalDBConfiguration.ServerName;
                        newDBConfigurration.ServerNameFromClient = finalDBConfiguration.ServerNameFromClient;
                        newDBConfigurration.DBName = finalDBConfiguration.DBName;

                        // PartialSuccess is the value set when a configuration is found.
                        Error = LANRERIAServiceError.PartialSuccess;
                        return newDBConfigurration;
                }

                /// <summary>
                /// Returns an open connection that the caller owns and must close, or null when the
                /// name is blank, the connection string is blank, or opening fails; an open failure
                /// is logged, not thrown.
                /// </summary>
                private static SqlConnection GetConnectionObject(string dbName)
                {
                        SqlConnection lanreriaConn = null;

                        if (string.IsNullOrWhiteSpace(dbName))
                        {
                                return null;
                        }

                        // Every call builds a new connection, so no pooling or reuse is handled by
                        // this class itself.
                        string strConn = GetConnectionStringForDB(dbName);
                        if (string.IsNullOrWhiteSpace(strConn))
                        {
                                return null;
                        }

                        try
                        {
                                lanreriaConn = new SqlConnection(strConn);
                                if (lanreriaConn.State != ConnectionState.Open)
                                {
                                        lanreriaConn.Open();
                                }
                                return lanreriaConn;
                        }
                        catch (Exception ex)
                        {
                                LANRERIAMessageLogger.LogMessageException("LANRERIAWebDataUtility.GetConnectionObject", ex, true);
                        }

                        return null;
                }

                /// <summary>
                /// Null is accepted. Errors from Close are logged and swallowed, so cleanup paths
                /// can call this without guarding.
                /// </summary>
                internal static void CloseConnectionObject(DbConnection dbConnection)
                {
                        if (dbConnection == null)
                        {
                                return;
                        }

                        try
                        {
                                dbConnection.Close();
                        }
                        catch (Exception ex)
                        {
                                LANRERIAMessageLogger.LogMessageException("LANRERIAWebDataUtility.CloseConnectionObject", ex, true);
                        }
                }
                #endregion

                #region Datatype Conversion
                /// <summary>
                /// Normalises parameter values in place before they are bound, and returns 0 when
                /// all went through. If an exception is thrown, it returns the count of parameters
                /// already handled, which SetData reports as "Seq".
                /// </summary>
                internal static int CheckAndModifyParametersForQuery(QueryParamML[] objParameters)
                {
                        if (objParameters == null)
                        {
                                return 0;
                        }

                        int iSeq = 0;
                        try
                        {
                                foreach (var item in objParameters)
                                {
                                        // Null values count as handled and stay null, which later
                                        // binds as DBNull.
                                        if (item.m_ParamValue == null)
                                        {
                                                iSeq++;
                                                continue;
                                        }

                                        // Each blank check below is made on this string form of
                                        // the value, not on the raw object.
                                        string strValue = LANRERIAConvert.ToString(item.m_ParamValue);

                                        switch (item.m_ParamType)
                                        {
                                                case ParamTypeML.Int: // carries ids as well as numbers: an empty id goes as NULL, as under Guid
                                                        if (string.IsNullOrWhiteSpace(strValue)) item.m_ParamValue = null;
                                                        break;
                                                // Boolean parameters are retyped to Integer, so they
                                                // bind as SqlDbType.Int, not TinyInt. A bool true
                                                // becomes 1 and false becomes 0; a value that is not
                                                // a bool keeps its value and only its type changes.
                                                case ParamTypeML.Boolean:

                                                        item.m_ParamType = ParamTypeML.Integer;

                                                        if (item.m_ParamValue.GetType() == typeof(bool))
                                                        {
                                                                item.m_ParamValue = LANRERIAConvert.ToBoolean(item.m_ParamValue) ? 1 : 0;
                                                        }
                                                        break;

                                                // Guid text is stripped of single quotes, trimmed
                                                // and lowercased, so "'ABC-…'" is sent as "abc-…".
                                                // Blank text or text that converts to Guid.Empty
                                                // becomes null.
                                                case ParamTypeML.Guid:

                                                        if (string.IsNullOrWhiteSpace(strValue))
                                                        {
                                                                item.m_ParamValue = null;
                                                                // Each early continue advances iSeq itself, because
                                                                // it skips the increment at the bottom of the loop.
                                                                iSeq++;
                                                                continue;
                                                        }

                                                        if (LANRERIAConvert.ToGuid(strValue.Replace("'", "").Trim().ToLower()) == Guid.Empty)
                                                        {
                                                                item.m_ParamValue = null;
                                                                iSeq++;
                                                                continue;
                                                        }

                                                        item.m_ParamValue = strValue.Replace("'", "").Trim().ToLower();
                                                        break;

                                                // Blank dates become null. Otherwise the value is
                                                // converted, and a result equal to DBMinimumDate or
                                                // DateTime.MinValue is also sent as null rather than
                                                // as a sentinel date.
                                                case ParamTypeML.Date:

                                                        if (string.IsNullOrWhiteSpace(strValue))
                                                        {
                                                                item.m_ParamValue = null;
                                                                iSeq++;
                                                                continue;
                                                        }

                                                        //outdated DateTime Format
                                                        DateTime dtValue = LANRERIAConvert.ToDateTime(item.m_ParamValue);
                                                        // A string value is reparsed with
                                                        // ToDateTimeFromString, which replaces the first
                                                        // conversion; values of other types keep the
                                                        // ToDateTime result.
                                                        if (item.m_ParamValue.GetType() == typeof(string))
                                                        {
                                                                dtValue = LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(item.m_ParamValue));
                                                        }

                                                        if (dtValue == LANRERIAConvert.DBMinimumDate || dtValue == DateTime.MinValue)
                                                        {
                                                                item.m_ParamValue = null;
                                                        }
                                                        break;
                                                // DateTime parameters follow the same blank, parse
                                                // and sentinel rules as Date.
                                                case ParamTypeML.DateTime:

                                                        if (string.IsNullOrWhiteSpace(strValue))
                                                        {
                                                                item.m_ParamValue = null;
                                                                iSeq++;
                                                                continue;
                                                        }

                                                        //new DateTime format
                                                        DateTime dtDateTimeValue = LANRERIAConvert.ToDateTime(item.m_ParamValue);
                                                        if (item.m_ParamValue.GetType() == typeof(string))
                                                        {
                                                                dtDateTimeValue = LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(item.m_ParamValue));
                                                        }

                                                        if (dtDateTimeValue == LANRERIAConvert.DBMinimumDate || dtDateTimeValue == DateTime.MinValue)
                                                        {
                                                                item.m_ParamValue = null;
                                                        }
                                                        break;
                                                default:
                                                        break;
                                        }

                                        // Reached by every type that falls through the switch,
                                        // which keeps iSeq equal to the number of parameters
                                        // processed.
                                        iSeq++;
                                }
                        }
                        catch (Exception)
                        {
                                return iSeq;
                        }

                        // Zero is the success value that SetData tests for.
                        return 0;
                }

                /// <summary>
                /// Maps a parameter type to the SqlDbType used when binding. Guid goes over as
                /// NVarChar text, and ParamTypeML.Int, which is not listed, falls to NVarChar by
                /// default.
                /// </summary>
                internal static SqlDbType GetSQLDataType(ParamTypeML data_type)
                {
                        switch (data_type)
                        {
                                case ParamTypeML.String:
                                        return SqlDbType.NVarChar;
                                case ParamTypeML.Guid:
                                        return SqlDbType.NVarChar;
                                // Boolean is normally retyped to Integer by
                                // CheckAndModifyParametersForQuery before binding, so this mapping
                                // is reached only if that step is skipped.
                                case ParamTypeML.Boolean:
                                        return SqlDbType.TinyInt;
                                case ParamTypeML.Date:
                                        return SqlDbType.Date;
                                case ParamTypeML.Integer:
                                        return SqlDbType.Int;
                                case ParamTypeML.Number:
                                        return SqlDbType.Decimal;
                                case ParamTypeML.Binary:
                                        return SqlDbType.Binary;
                                case ParamTypeML.TimeStamp:
                                        return SqlDbType.Timestamp;
                                case ParamTypeML.DateTime:
                                        return SqlDbType.DateTime;
                                default:
                                        return SqlDbType.NVarChar;
                        }
                }
                #endregion

                #region SETDATA
                /// <summary>
                /// Runs every descriptor in one call. Each target database gets one connection and
                /// one transaction, all transactions commit after the last statement, and a
                /// SqlException rolls all of them back. On success it returns PartialSuccess with
                /// the summed rows affected; on failure it returns Error with a message.
                /// </summary>
                internal static LANRERIAServiceRetObject SetData(APIExtendedData apiData, List<SetDataInfo> lstSetDataInfo)
                {
                        int iRowsAffected = 0;

                        // The "Error" message of this object is what gets logged on the early
                        // exits below; the returned objects carry their own text.
                        LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
                        if (lstSetDataInfo == null || lstSetDataInfo.Count <= 0)
                        {
                                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Query List is empty");
                        }

                        //Set Culture for current thread of processing
                        LANRERIAWebGenericFunction.SetThreadCulture();

                        // Keyed by database type, so several descriptors for the same database
                        // share one connection and transaction.
                        Dictionary<DatabaseType, QuerySet> DBWiseQuery = new Dictionary<DatabaseType, QuerySet>();

                        bool bMSQLTransactionEnabled = false;

                        // The first pass only validates and routes. If it stops early, every
                        // connection opened so far is rolled back and closed before returning.
                        foreach (var item in lstSetDataInfo)
                        {
                                // A server sub-type other than None takes priority; otherwise the
                                // query comes from FCADBQueries by setQuerySubType. The text is
                                // fetched again at execution time, and here it is only checked for
                                // blankness.
                                string strQuery = item.setServerQuerySubType != LANRERIAServerQueries.LANRERIASetServerQuerySubType.None ? LANRERIAServerQueries.GetServerSubQueryForSet(item.setServerQuerySubType) : FCADBQueries.m_ListSetSubQuery[item.setQuerySubType].SQLQuery;
                                if (string.IsNullOrWhiteSpace(strQuery))
                                {
                                        LANRERIAMessageLogger.LogMessage("SetData", retObject.Message, EventLogEntryType.Error);
                                        foreach (var opened in DBWiseQuery.Values) { opened.trans?.Rollback(); CloseConnectionObject(opened.connection); }
                                        return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Empty Query for " + item.setQuerySubType.ToString());
                                }

                                // A parameter holding an array (ParamTypeML.ARRAY) stands for its items, which fill consecutive placeholders
                                item.objParameters = item.objParameters?.SelectMany(p => p.m_ParamValue is object[] ? ((object[])p.m_ParamValue).Select(v => new QueryParamML(p.m_ParamType, v)) : new[] { p }).ToArray();
                                // Runs after the array expansion, so a nonzero Seq counts expanded
                                // parameters, not the original ones.
                                int iRetval = CheckAndModifyParametersForQuery(item.objParameters);
                                if (iRetval != 0)
                                {
                                        LANRERIAMessageLogger.LogMessage("SetData", retObject.Message, EventLogEntryType.Error);
                                        foreach (var opened in DBWiseQuery.Values) { opened.trans?.Rollback(); CloseConnectionObject(opened.connection); }
                                        return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Problem with input parameters for " + item.setQuerySubType.ToString() + ", Seq: " + iRetval);
                                }

                                // The first descriptor for a database type opens its connection
                                // and begins its transaction; later ones only join the list.
                                if (!DBWiseQuery.ContainsKey(item.dbType))
                                {
                                        DBWiseQuery.Add(item.dbType, new QuerySet());

                                        #region Create DB connection if not exists and Begin Transaction
                                        // Log and IP targets reuse apiData.db_name: the log
                                        // database adds "_Log", and the IP database is the same
                                        // name. A type not listed leaves the name empty, so
                                        // GetConnectionObject returns null and the call fails with
                                        // "Unable to connect".
                                        string strDBName = "";
                                        if (item.dbType == DatabaseType.MainDatabase)
                                        {
                                                strDBName = apiData.db_name;
                                        }
                                        else if (item.dbType == DatabaseType.LogDatabase)
                                        {
                                                strDBName = apiData.db_name + "_Log";
                                        }
                                        else if (item.dbType == DatabaseType.CompanyDatabase)
                                        {
                                                strDBName = LANRERIAWebServerConfiguration.GetCompanyDBName();
                                        }
                                        else if(item.dbType == DatabaseType.IPDatabase)
                                        {
                                                strDBName = apiData.db_name;
                                        }
                                        else if (item.dbType == DatabaseType.SupportDatabase)
                                        {
                                                strDBName = "LANRERIASupport";
                                        }

                                        SqlConnection coReportDB = GetConnectionObject(strDBName);
                                        if (coReportDB == null)
                                        {
                                                LANRERIAMessageLogger.LogMessage("SetData", retObject.Message, EventLogEntryType.Error);
                                                foreach (var opened in DBWiseQuery.Values) { opened.trans?.Rollback(); CloseConnectionObject(opened.connection); }
                                                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Unable to connect to data base " + item.dbType.ToString());
                                        }

                                        // The transaction starts as soon as the connection is
                                        // opened, so every command for this database runs inside
                                        // it.
                                        DBWiseQuery[item.dbType].connection = coReportDB;
                                        DBWiseQuery[item.dbType].trans = coReportDB.BeginTransaction();
                                        #endregion

                                        DBWiseQuery[item.dbType].lstSetDataInfo = new List<SetDataInfo>();
                                }

                                // Statements run grouped by database, not in list order. A list of
                                // Main A, Log B, Main C runs A and C together before B.
                                DBWiseQuery[item.dbType].lstSetDataInfo.Add(item);
                        }

                        #region INSERT Update data
                        // These track the statement in progress so that the SqlException handler
                        // can name the failing query and its values.
                        string strExecutedQuery = "";
                        string strParameters = "";
                        FCADBQueries.LANRERIASetQuerySubType subQueryTypeExecuted = FCADBQueries.LANRERIASetQuerySubType.None;
                        SetDataInfo dataInfoExecuted = null;
                        try
                        {
                                foreach (var item in DBWiseQuery.Keys)
                                {
                                        foreach (var itemQueryWithParams in DBWiseQuery[item].lstSetDataInfo)
                                        {
                                                // Query text is rewritten in two steps: placeholders
                                                // become @n names, then the syntax is adjusted to
                                                // the database mode.
                                                strExecutedQuery = itemQueryWithParams.setServerQuerySubType != LANRERIAServerQueries.LANRERIASetServerQuerySubType.None ? LANRERIAServerQueries.GetServerSubQueryForSet(itemQueryWithParams.setServerQuerySubType) : FCADBQueries.m_ListSetSubQuery[itemQueryWithParams.setQuerySubType].SQLQuery;
                                                strExecutedQuery = ConvertQueryAsPerNewSystem(strExecutedQuery);
                                                strExecutedQuery = ChangeQueryAsPerDBMode(strExecutedQuery);
                                                subQueryTypeExecuted = itemQueryWithParams.setQuerySubType;
                                                dataInfoExecuted = itemQueryWithParams;

                                                #region "format string parameters written into Query"
                                                // FormatSPString values are pasted straight into the
                                                // query text at their @index position instead of
                                                // being bound. Every parameter advances the index,
                                                // so [String, FormatSPString, Int] puts the second
                                                // value's text where "@1" stood.
                                                if (itemQueryWithParams.objParameters != null)
                                                {
                                                        int index = 0;

                                                        foreach (var itemParam in itemQueryWithParams.objParameters)
                                                        {
                                                                if (itemParam.m_ParamType == ParamTypeML.FormatSPString)
                                                                {
                                                                        strExecutedQuery = strExecutedQuery.Replace("@" + index, LANRERIAConvert.ToString(itemParam.m_ParamValue));
                                                                }
                                                                index++;
                                                        }
                                                }
                                                #endregion

                                                // The command is tied to this database's shared
                                                // connection and transaction.
                                                SqlCommand objInsert = new SqlCommand(strExecutedQuery, DBWiseQuery[item].connection, DBWiseQuery[item].trans);

                                                if (itemQueryWithParams.objParameters != null)
                                                {
                                                        // Bound names follow positions: FormatSPString
                                                        // values still use up an index, while Binary values
                                                        // are named @bin0, @bin1 and so on and do not. For
                                                        // [String, FormatSPString, Int] the bound names are
                                                        // @0 and @2.
                                                        int index = 0;
                                                        int iBinaryIndex = 0;

                                                        foreach (var itemParam in itemQueryWithParams.objParameters)
                                                        {
                                                                if (itemParam.m_ParamType == ParamTypeML.FormatSPString)
                                                                {
                                                                        index++;
                                                                        continue;
                                                                }
                                                                SqlParameter objParam = new SqlParameter();
                                                                objParam.SqlDbType = GetSQLDataType(itemParam.m_ParamType);

                                                                if (itemParam.m_ParamType == ParamTypeML.Binary)
                                                                {
                                                                        objParam.ParameterName = "@bin" + iBinaryIndex;
                                                                        iBinaryIndex++;
                                                                }
                                                                else
                                                                {
                                                                        objParam.ParameterName = "@" + index;
                                                                        index++;
                                                                }

                                                                // A null value, a Date or DateTime equal to
                                                                // DBMinimumDate, or a Guid parameter equal to
                                                                // Guid.Empty is all bound as DBNull.
                                                                if (itemParam.m_ParamValue == null)
                                                                {
                                                                        objParam.Value = System.DBNull.Value;
                                                                }
                                                                else
                                                                {
                                                                        //Added to avoid DB default date i.e. 1/1/1900 date type argument with null value
                                                                        if ((itemParam.m_ParamType == ParamTypeML.Date || itemParam.m_ParamType == ParamTypeML.DateTime) && LANRERIAConvert.ToDateTime(itemParam.m_ParamValue) == LANRERIAConvert.DBMinimumDate)
                                                                        {
                                                                                objParam.Value = System.DBNull.Value;
                                                                        }
                                                                        //Added to avoid DB invalid uniqueId i.e. 00000000-0000-0000-0000-000000000000 guid type custom to string argument with null value
                                                                        else if (itemParam.m_ParamType == ParamTypeML.Guid && LANRERIAConvert.ToGuid(itemParam.m_ParamValue) == Guid.Empty)
                                                                        {
                                                                                objParam.Value = System.DBNull.Value;
                                                                        }
                                                                        else
                                                                        {
                                                                                // A Guid passed under a text type goes in as its text, which SqlClient does not convert itself
                                                                                objParam.Value = itemParam.m_ParamValue is Guid ? itemParam.m_ParamValue.ToString() : itemParam.m_ParamValue;
                                                                        }
                                                                }
                                                                // Parameters are added in list order, each named as
                                                                // worked out above.
                                                                objInsert.Parameters.Add(objParam);
                                                        }
                                                }

                                                // Builds a readable copy of the statement with
                                                // values inlined; it is used only for the log and
                                                // the error text, never executed.
                                                strParameters = GetFormattedQuery(strExecutedQuery, itemQueryWithParams.objParameters);
                                                // Every statement is appended to the shared LogQuery
                                                // text, stamped with the current time, before it
                                                // runs.
                                                FWDataFunctions.LogQuery = FWDataFunctions.LogQuery + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + strParameters + Environment.NewLine + Environment.NewLine;

                                                // The rows affected are summed across every database
                                                // and statement.
                                                iRowsAffected += objInsert.ExecuteNonQuery();
                                        }
                                }

                                // Commits run one database at a time, only after every statement
                                // in every group has succeeded.
                                foreach (var item in DBWiseQuery.Keys)
                                {
                                        DBWiseQuery[item].trans.Commit();
                                }
                        }
                        catch (SqlException ex)
                        {
                                // Only SqlException is handled here. Any other exception leaves
                                // the method after the finally block closes the connections.
                                iRowsAffected = -1;

                                foreach (var item in DBWiseQuery.Keys)
                                {
                                        // Every open transaction is rolled back, whichever
                                        // database raised the error.
                                        DBWiseQuery[item].trans.Rollback();        //Roll back transaction                                                
                                }

                                string strError = string.Empty;
                                strError = "Exception in query: " + subQueryTypeExecuted.ToString() + Environment.NewLine +
                                        ex.Message.ToString() + Environment.NewLine;
                                if (dataInfoExecuted != null)
                                {
                                        strError += strParameters;
                                }

                                if (ex.InnerException != null)
                                {
                                        strError = strError + Environment.NewLine + " Inner Exception: " + ex.InnerException.Message;
                                }
                                else
                                {
                                        strError = strError + Environment.NewLine + " Inner Exception: NULL ";
                                }

                                strError = strError + Environment.NewLine + " Source: " + ex.Source;

                                // The stack trace is added only when the message mentions
                                // MAX_ALLOWED_PACKET; for every other error the text holds the
                                // query, message, inner exception and source.
                                if (strError.ToUpper().Contains("MAX_ALLOWED_PACKET"))
                                {
                                        strError = strError + Environment.NewLine + " Stack Trace: " + ex.StackTrace;
                                }
                                LANRERIAMessageLogger.LogMessageException("SetData", ex);
                                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strError);
                        }
                        finally
                        {
                                // Connections close on every exit from the execution phase,
                                // whether it commits, hits an error, or throws.
                                foreach (var item in DBWiseQuery.Keys)
                                {
                                        CloseConnectionObject(DBWiseQuery[item].connection);
                                }
                        }
                        #endregion
                        // PartialSuccess is the success code here, and its message holds the
                        // summed row count.
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.PartialSuccess, iRowsAffected + " rows affected.");
                }

                private static string GetFormattedQuery(string query, QueryParamML[] objParameters)
                {
                        if (objParameters == null)
                        {
                                return query;
                        }

                        //replace @ with value
                        int length = objParameters.Length;
                        // Going from the highest index down stops "@1" from matching the front of
                        // "@10". With 12 parameters, @11 and @10 are replaced before @1 is
                        // reached.
                        for (int i = length - 1; i >= 0; i--)
                        {
                                if (!query.Contains("@" + i))
                                {
                                        continue;
                                }

                                object paramVal = objParameters[i].m_ParamValue;

                                // A null value turns @i into "Null". The switch below can then
                                // find no @i left to replace.
                                if (paramVal == null)
                                {
                                        query = query.Replace("@" + i, "Null");
                                }

                                // Numbers, integers and booleans go in bare, dates and strings go
                                // in quoted, and other types leave @i in place.
                                switch (objParameters[i].m_ParamType)
                                {
                                        case ParamTypeML.Number:
                                        case ParamTypeML.Integer:
                                        case ParamTypeML.Boolean:
                                                query = query.Replace("@" + i, LANRERIAConvert.ToString(paramVal));
                                                break;
                                        case ParamTypeML.Date:
                                                query = query.Replace("@" + i, "'" + LANRERIAConvert.ToDateTime(paramVal).ToString("dd/MM/yyyy") + "'");
                                                break;
                                        case ParamTypeML.DateTime:
                                                // The hh specifier gives a 12-hour clock with no AM
                                                // or PM, so this logged form is ambiguous.
                                                query = query.Replace("@" + i, "'" + LANRERIAConvert.ToDateTime(paramVal).ToString("dd/MM/yyyy hh:mm:ss") + "'");
                                                break;
                                        case ParamTypeML.String:
                                        case ParamTypeML.Guid:
                                                query = query.Replace("@" + i, "'" + LANRERIAConvert.ToString(paramVal) + "'");
                                                break;
                                }
                        }

                        return query;
                }

                /// <summary>
                /// Wraps one descriptor in a list, so a single statement still gets its own
                /// connection, transaction and rollback.
                /// </summary>
                internal static LANRERIAServiceRetObject SetData(APIExtendedData apiData, SetDataInfo SetDataInfo)
                {
                        return SetData(apiData, new List<SetDataInfo> { SetDataInfo });
                }
                #endregion

                private static string ConvertQueryAsPerNewSystem(string query)
                {
                        // Within each index, the wrapped forms are replaced before the bare one.
                        // Otherwise N'{3}' would turn into N'@3', a quoted literal, instead of the
                        // parameter @3.
                        for (int i = 200; i >= 0; i--)
                        {
                                query = query.Replace("LANRERIA_QUERY_FORMATUNIQUEID({" + i + "})", "@" + i);
                                query = query.Replace("LANRERIA_QUERY_FORMATDATE({" + i + "})", "@" + i);
                                query = query.Replace("LANRERIA_QUERY_FORMATTIME({" + i + "})", "@" + i);
                                query = query.Replace("LANRERIA_QUERY_FORMATNUMBER({" + i + "})", "@" + i);
                                query = query.Replace("N'{" + i + "}'", "@" + i);
                                query = query.Replace("'{" + i + "}'", "@" + i);
                                query = query.Replace("{" + i + "}", "@" + i);
                        }

                        // BINARY_DATA_UPDATE_PARAMETERS0 to BINARY_DATA_UPDATE_PARAMETERS5 become
                        // @bin0 to @bin5, which match the names SetData gives to Binary
                        // parameters.
                        for (int i = 5; i >= 0; i--)
                        {
                                query = query.Replace("BINARY_DATA_UPDATE_PARAMETERS" + i, "@bin" + i);
                        }
                        return query;
                }

                /// <summary>
                /// Adjusts SqlServer-style text for MySQL, or strips MySQL-only pieces for
                /// SqlServer, based on FCADBQueries.DatabaseMode.
                /// </summary>
                internal static string ChangeQueryAsPerDBMode(string query)
                {
                        if (FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MySQL)
                        {
                                // These replacements match substrings case-insensitively anywhere
                                // in the text, including inside identifiers or literals that
                                // contain the same words.
                                query = System.Text.RegularExpressions.Regex.Replace(query, "Top 1", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                query = System.Text.RegularExpressions.Regex.Replace(query, "getdate", "now", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                query = System.Text.RegularExpressions.Regex.Replace(query, "isnull", "ifnull", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                query = System.Text.RegularExpressions.Regex.Replace(query, "newid", "uuid", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                query = System.Text.RegularExpressions.Regex.Replace(query, "collate database_default ", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                // A database-qualified name such as "db..tbl" collapses to
                                // "db.tbl".
                                query = query.Replace("..", ".");
                                // All square brackets are removed first, so "[dbo].[Emp]" becomes
                                // "dbo.Emp". Brackets that must survive are written as the two
                                // marker tokens and restored after this step.
                                query = query.Replace("[", "").Replace("]", "");
                                query = query.Replace("LANRERIA_OPEN_LARGE_BRACKET", "[");
                                query = query.Replace("LANRERIA_CLOSE_LARGE_BRACKET", "]");
                        }
                        else
                        {
                                // For SqlServer, "limit 1" is removed and backtick quoting is
                                // dropped.
                                query = System.Text.RegularExpressions.Regex.Replace(query, "limit 1", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                query = query.Replace("`", "");
                        }
                        return query;
                }

                #region GetData
                /// <summary>
                /// Returns the filled DataSet, or null. On null, strErrorInfo explains why: missing
                /// arguments, no connection, or the query's failure message.
                /// </summary>
                internal static DataSet GetData(string strQuery, string strDBName, string[] inCommandParamsArrayCommaSeperated, bool bFillSchema, out string strErrorInfo, bool ConvertInLowerCase = true)
                {
                        strErrorInfo = "";
                        DataSet dsResult = null;
                        // The error text here is the NoParameterSet name.
                        if (string.IsNullOrWhiteSpace(strQuery) || string.IsNullOrWhiteSpace(strDBName))
                        {
                                strErrorInfo = LANRERIAServiceError.NoParameterSet.ToString();
                                return dsResult;
                        }

                        // The two replacements and BuildQuery run before the mode switch, so both
                        // the MySQL and SqlServer paths receive expanded text.
                        strQuery = strQuery.Replace("LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER", "GetRowsINList");
                        // FCA_QUERY_FORMAT* is the other version's name of the same placeholders (report and attendance queries)
                        strQuery = strQuery.Replace("FCA_QUERY_FORMAT", "LANRERIA_QUERY_FORMAT");
                        // The call runs only when formatting markers remain, and it discards the
                        // parameter list BuildQuery returns.
                        if (strQuery.Contains("LANRERIA_QUERY_FORMAT")) strQuery = LANRERIAQueryUtility.BuildQuery(null, strQuery, out string[] _, null);

                        strQuery = ChangeQueryAsPerDBMode(strQuery);

                        // In MySQL mode the whole call, including bFillSchema and the lowercase
                        // flag, is handed to the MySQL helper.
                        if (FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MySQL)
                        {
                                return LANRERIAWebDataUtilityMySQL.GetData(strQuery, strDBName, inCommandParamsArrayCommaSeperated, bFillSchema, out strErrorInfo, ConvertInLowerCase);
                        }

                        //Retieve DB connection object
                        DbConnection dbConnection = GetConnectionObject(strDBName);
                        // Reads run at ReadUncommitted under the maximum transaction timeout, so
                        // rows from uncommitted writes can be returned.
                        TransactionOptions transactionOptsRequired = new TransactionOptions();
                        transactionOptsRequired.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
                        transactionOptsRequired.Timeout = TransactionManager.MaximumTimeout;
                        string strParams = string.Empty;

                        using (TransactionScope transScopeRequired = new TransactionScope(TransactionScopeOption.Required, transactionOptsRequired))
                        {
                                // By default the whole command text is lowercased, string literals
                                // included. Callers whose literals are case-sensitive must pass
                                // ConvertInLowerCase false.
                                DbCommand objCommand = new SqlCommand(ConvertInLowerCase ? strQuery.ToLower() : strQuery);
                                objCommand.Connection = dbConnection;
                                // A null connection means GetConnectionObject failed; this is
                                // logged and null is returned.
                                if (objCommand.Connection == null)
                                {
                                        strErrorInfo = string.Format("DB Connection to {0} not available. Unable to execute query {1}", strDBName, strQuery);
                                        LANRERIAMessageLogger.LogMessage(
                                            "LANRERIAWebDataUtility.GetData",
                                            strErrorInfo,
                                            EventLogEntryType.Error,
                                            true);
                                        return dsResult;
                                }

                                objCommand.CommandTimeout = 600;        ////set 10 minute timeout

                                // Each string is bound as one parameter named
                                // LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST followed by its
                                // position, starting at 0, in array order.
                                if (inCommandParamsArrayCommaSeperated != null)
                                {
                                        int iParamSeq = 0;
                                        foreach (string itemParam in inCommandParamsArrayCommaSeperated)
                                        {
                                                SqlParameter objParam = new SqlParameter("LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST" + iParamSeq.ToString(), itemParam);

                                                objCommand.Parameters.Add(objParam);

                                                strParams += itemParam + Environment.NewLine;

                                                iParamSeq++;
                                        }
                                }

                                // The logged text adds the parameter values one per line under
                                // "Parameters:" when there are any.
                                string strWholeQuery = strQuery;
                                if (!string.IsNullOrWhiteSpace(strParams))
                                {
                                        strWholeQuery = strWholeQuery + Environment.NewLine + Environment.NewLine + "Parameters: " + strParams;
                                }

                                FWDataFunctions.LogQuery = FWDataFunctions.LogQuery + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + strWholeQuery + Environment.NewLine + Environment.NewLine;

                                // The adapter uses the command's open connection. The connection
                                // is closed right after the fill, whether it succeeds or fails.
                                DbDataAdapter objAdapter = new SqlDataAdapter((SqlCommand)objCommand);
                                dsResult = new DataSet("LANRERIADataSet");

                                try
                                {
                                        // After a successful fill, the set passes through the two
                                        // ReplaceNull and DateTime-mode helpers before it is
                                        // returned.
                                        objAdapter.Fill(dsResult);
                                        CloseConnectionObject(dbConnection);
                                        LANRERIAApplicationMethod.ReplaceNullFromDataSet(dsResult);
                                        LANRERIAApplicationMethod.SetDateTimeModeForDateTimeDataColumn(dsResult);
                                        return dsResult;
                                }
                                catch (Exception ex)
                                {
                                        // The error text is the query followed by the exception
                                        // message. The failure is logged twice, once with the
                                        // query and once with the exception.
                                        strErrorInfo = string.Format("{0}{1}{2}", strQuery, Environment.NewLine, ex.Message);
                                        CloseConnectionObject(dbConnection);
                                        LANRERIAMessageLogger.LogMessage(
                                            "LANRERIAWebDataUtility.GetData",
                                            string.Format("Query Failed {0}", strQuery),
                                            EventLogEntryType.Error,
                                            true);
                                        LANRERIAMessageLogger.LogMessageException(
                                            "LANRERIAWebDataUtility.GetData",
                                            ex,
                                            true);
                                        return null;
                                }
                        }
                }

                /// <summary>
                /// Builds the query text and its comma-separated parameter strings from a server
                /// sub-query id, then runs it with the default lowercase conversion.
                /// </summary>
                internal static DataSet GetData(LANRERIAServerQueries.LANRERIAGetServerQuerySubType strSubQuery, string strDBName, object[] objParameters, bool bFillSchema, out string strErrorInfo)
                {
                        string[] inCommandParamsArrayCommaSeperated = null;
                        string strQuery = string.Empty;

                        strQuery = LANRERIAQueryUtility.BuildQuery(string.Empty, LANRERIAServerQueries.GetServerSubQueryForGet(strSubQuery), out inCommandParamsArrayCommaSeperated, objParameters);

                        return GetData(strQuery, strDBName, inCommandParamsArrayCommaSeperated, bFillSchema, out strErrorInfo);
                }

                /// <summary>
                /// The thread culture is set before the query is built, so any values formatted
                /// into the text follow that culture.
                /// </summary>
                internal static DataSet GetData(FCADBQueries.LANRERIAGetQuerySubType subQueryType, string strDBName, object[] objParameters, bool bFillSchema, out string strErrorInfo, bool ConvertInLowerCase = true)
                {
                        //Set Culture for current thread of processing
                        LANRERIAWebGenericFunction.SetThreadCulture();

                        string[] inCommandParamsArrayCommaSeperated = null;
                        // GetQuery fills the comma-separated parameter strings that the string
                        // overload binds as parameters.
                        string strQuery = FCADBQueries.GetQuery(subQueryType, out inCommandParamsArrayCommaSeperated, objParameters);
                        return GetData(strQuery, strDBName, inCommandParamsArrayCommaSeperated, bFillSchema, out strErrorInfo, ConvertInLowerCase);
                }
                #endregion
        }
}
