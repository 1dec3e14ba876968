/*
 * Turns the headers of an incoming web request into an APIExtendedData context that identifies the
 * company, division, user, database, session and financial-year range for a service call.
 * GetExtendedData and GetExtendedDataCVSS both read and validate the headers, then look the
 * context up in LANRERIAWebServiceStaticData. On a cache miss they build it from CompanyMaster and
 * the session manager, and then store it back in that cache. GetExtendedData also refreshes the
 * process-wide currency formatting through SetCurrencyInfo. GetDefaultAPIData builds a context
 * from a user name alone, without request headers. Every failure path fills retObject's Message
 * and ReturnCode and returns null.
 */
using LANRERIAIntUserControl;
using LANRERIAIntUtility;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Net;
using System.ServiceModel.Web;

namespace SyreZa
{
    /// <summary>
    /// Context for one API call, serialized through its DataMember fields. The string identifiers
    /// start empty rather than null, so callers can test them with string checks.
    /// </summary>
    [DataContract]
    internal class APIExtendedData
    {
        [DataMember]
        internal string username = string.Empty;

        [DataMember]
        internal string company_id = string.Empty;

        [DataMember]
        internal string division_id = string.Empty;

        [DataMember]
        internal string user_id = string.Empty;

        [DataMember]
        internal string db_name = string.Empty;

        [DataMember]
        internal string api_key = string.Empty;

        [DataMember]
        internal string session_id = string.Empty;

        /// <summary>
        /// Financial-year bounds are kept as strings in the format produced by
        /// LANRERIAConvert.ToDateTimeString. When the header omits them, GetExtendedData and
        /// GetExtendedDataCVSS fill in defaults.
        /// </summary>
        [DataMember]
        internal string fin_start_date = string.Empty;

        [DataMember]
        internal string fin_end_date = string.Empty;

        /// <summary>
        /// Starts as Anonymous. GetExtendedData uses this value to decide whether the user must be
        /// mapped to the company.
        /// </summary>
        [DataMember]
        internal LANRERIAServiceUserType user_type = LANRERIAServiceUserType.Anonymous;

        /// <summary>
        /// Defaults to Admin and is not assigned by any method in this class.
        /// </summary>
        [DataMember]
        internal LANRERIAMasionUserType masion_user_type = LANRERIAMasionUserType.Admin;

        /// <summary>
        /// Month number of the company's BookPerFrom date, read from CompanyMaster.
        /// GetDefaultAPIData sets it to a fixed 4.
        /// </summary>
        [DataMember]
        internal int BookPerFromMonth = 0;

        /// <summary>
        /// Returns the validated request context, or null after setting retObject. Checks run in a
        /// fixed order (apikey, company_id, default dates, division_id, user_id), so the first
        /// failing header decides the message. A cached context is returned after its session is
        /// checked; otherwise one is built from CompanyMaster and cached. If an exception is thrown
        /// anywhere in the try block, null is returned and retObject keeps whatever it held before.
        /// </summary>
        internal static APIExtendedData GetExtendedData(LANRERIAServiceRetObject retObject)
        {
            HeaderInfo vHeaderInfo = new HeaderInfo();
            APIExtendedData mExtendedData = null;

            // Sets the thread culture before any date strings are parsed or formatted below, so
            // the header dates and the default-date formatting use that culture.
            LANRERIAWebGenericFunction.SetThreadCulture();

            string vMessage = string.Empty;
            try
            {

                // In debug mode, the whole header set comes from LANRERIADebugParameter.headerInfo
                // and the live request is ignored. The apiname and the query log header are then
                // not set here.
                if (LANRERIADebugParameter.DebugMode)
                {
                    vHeaderInfo = LANRERIADebugParameter.headerInfo;
                }
                else
                {
                    // Outside a WCF web operation there is no current context. vHeaderInfo then
                    // keeps the HeaderInfo defaults, and the checks below decide the outcome.
                    if (WebOperationContext.Current != null)
                    {
                        IncomingWebRequestContext vRequest = WebOperationContext.Current.IncomingRequest;
                        WebHeaderCollection vHeaders = vRequest.Headers;

                        // The API name comes from the UriTemplate match data. The division_id
                        // check further down compares it with "GetCompanyListforUser".
                        vHeaderInfo.apiname = LANRERIAConvert.ToString(vRequest.UriTemplateMatch.Data);
                        // Replaces FWDataFunctions.LogQuery with a banner holding the API name and
                        // the current time, so queries logged after this point start under this
                        // request's heading.
                        FWDataFunctions.LogQuery = "API: " + vHeaderInfo.apiname + "  (" + (System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")) + ") " + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                        // Each header is copied only when it is present and usable: a GUID header
                        // must convert to a non-empty Guid, and a date header must not convert to
                        // DBMinimumDate. Anything else leaves the HeaderInfo default in place, and
                        // the validation below reports that header.
                        if (vHeaders.AllKeys.Contains("division_id") && LANRERIAConvert.ToGuid(vHeaders["division_id"]) != Guid.Empty)
                            vHeaderInfo.division_id = LANRERIAConvert.ToString(vHeaders["division_id"]);
                        if (vHeaders.AllKeys.Contains("company_id") && LANRERIAConvert.ToGuid(vHeaders["company_id"]) != Guid.Empty)
                            vHeaderInfo.company_id = LANRERIAConvert.ToString(vHeaders["company_id"]);
                        if (vHeaders.AllKeys.Contains("session_id") && LANRERIAConvert.ToGuid(vHeaders["session_id"]) != Guid.Empty)
                            vHeaderInfo.session_id = LANRERIAConvert.ToString(vHeaders["session_id"]);
                        if (vHeaders.AllKeys.Contains("fin_start_date") && LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(vHeaders["fin_start_date"])) != LANRERIAConvert.DBMinimumDate)
                            vHeaderInfo.fin_start_date = LANRERIAConvert.ToString(vHeaders["fin_start_date"]);
                        if (vHeaders.AllKeys.Contains("fin_end_date") && LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(vHeaders["fin_end_date"])) != LANRERIAConvert.DBMinimumDate)
                            vHeaderInfo.fin_end_date = LANRERIAConvert.ToString(vHeaders["fin_end_date"]);
                        if (vHeaders.AllKeys.Contains("user_id") && LANRERIAConvert.ToGuid(vHeaders["user_id"]) != Guid.Empty)
                            vHeaderInfo.user_id = LANRERIAConvert.ToString(vHeaders["user_id"]);
                        // apikey and user_type only need to be non-blank. user_type is cast from
                        // its integer value without a range check, so a number outside the enum
                        // still gets through as an enum value.
                        if (vHeaders.AllKeys.Contains("apikey") && !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(vHeaders["apikey"])))
                            vHeaderInfo.apikey = LANRERIAConvert.ToString(vHeaders["apikey"]);
                        if (vHeaders.AllKeys.Contains("user_type") && !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(vHeaders["user_type"])))
                            vHeaderInfo.user_type = (LANRERIAServiceUserType)LANRERIAConvert.ToInt32(vHeaders["user_type"]);
                    }
                }

                // The key is compared case-insensitively against the three internal keys. Any
                // other value, including a blank one, stops here with ApiKeyMissingOrInvalid.
                if (LANRERIAConvert.ToString(vHeaderInfo.apikey).ToUpper() != LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString().ToUpper() &&
                LANRERIAConvert.ToString(vHeaderInfo.apikey).ToUpper() != LANRERIAGuidConstants.InternalWebAPI_Key.ToString().ToUpper() &&
                LANRERIAConvert.ToString(vHeaderInfo.apikey).ToUpper() != LANRERIAGuidConstants.InternalMobileAPI_Key.ToString().ToUpper())
                {
                    retObject.Message = "InvalidHeader - apikey";
                    retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                    return null;
                }

                // Every header failure reports ApiKeyMissingOrInvalid and names the failing header
                // only in Message.
                if (!LANRERIAValidateData.IsValidGUID(vHeaderInfo.company_id))
                {
                    retObject.Message = "InvalidHeader - company_id";
                    retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                    return null;
                }

                // A missing start date defaults to April 1. In months 1 to 3 of year Y it becomes
                // April 1 of Y-1; in months 4 to 12 it becomes April 1 of Y.
                if (LANRERIAConvert.ToDateTimeFromString(vHeaderInfo.fin_start_date) == LANRERIAConvert.DBMinimumDate)
                {
                    if (System.DateTime.Now.Month < 4)
                        vHeaderInfo.fin_start_date = LANRERIAConvert.ToDateTimeString(new DateTime(System.DateTime.Now.Year - 1, 4, 1));
                    else
                        vHeaderInfo.fin_start_date = LANRERIAConvert.ToDateTimeString(new DateTime(System.DateTime.Now.Year, 4, 1));
                }

                // A missing end date follows the same April-to-March year. In month 2 of year Y it
                // becomes March 31 of Y; in month 4 of Y it becomes March 31 of Y+1.
                if (LANRERIAConvert.ToDateTimeFromString(vHeaderInfo.fin_end_date) == LANRERIAConvert.DBMinimumDate)
                {
                    if (System.DateTime.Now.Month < 4)
                        vHeaderInfo.fin_end_date = LANRERIAConvert.ToDateTimeString(new DateTime(System.DateTime.Now.Year, 3, 31));
                    else
                        vHeaderInfo.fin_end_date = LANRERIAConvert.ToDateTimeString(new DateTime(System.DateTime.Now.Year + 1, 3, 31));
                }

                // GetCompanyListforUser is the one API name allowed through without a valid
                // division_id.
                if (vHeaderInfo.apiname != "GetCompanyListforUser" && !LANRERIAValidateData.IsValidGUID(vHeaderInfo.division_id))
                {
                    retObject.Message = "InvalidHeader - division_id";
                    retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                    return null;
                }

                // user_id is checked last among the headers, after the date defaults have already
                // been applied.
                if (!LANRERIAValidateData.IsValidGUID(vHeaderInfo.user_id))
                {
                    retObject.Message = "InvalidHeader - user_id";
                    retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                    return null;
                }

                // The cache lookup uses company, division, user and the resolved start date. This
                // is why the start-date default must be applied before this call.
                mExtendedData = LANRERIAWebServiceStaticData.GetAPIExtendedData(vHeaderInfo.company_id, vHeaderInfo.division_id, vHeaderInfo.user_id, vHeaderInfo.fin_start_date);

                if (mExtendedData != null)
                {
                    // Even a cached context requires a valid session, checked against the cached
                    // db_name.
                    if ((!LANRERIAValidateData.IsValidGUID(vHeaderInfo.session_id)) || (!LANRERIAWebSessionManager.IsValidSession(LANRERIAConvert.ToGuid(vHeaderInfo.session_id), mExtendedData.db_name)))
                    {
                        retObject.Message = "InvalidHeader - session_id";
                        retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                        return null;
                    }

                    // The returned context takes this request's session and date range, so a
                    // caller sees the values sent with the current call.
                    mExtendedData.session_id = vHeaderInfo.session_id;
                    mExtendedData.fin_start_date = vHeaderInfo.fin_start_date;
                    mExtendedData.fin_end_date = vHeaderInfo.fin_end_date;
                    // This path returns before the cache store at the end of the method, so it
                    // refreshes the currency info itself.
                    SetCurrencyInfo(mExtendedData);
                    return mExtendedData;
                }
                else
                {
                    // A single query returns the company's database name, its book-period start
                    // month and how many user-company mappings link this user to this company. It
                    // runs against the company database from server configuration.
                    DataSet vData = FWDataFunctions.GetMiscData(" Select DBName, Month(BookPerFrom) as BookPerFromMonth, (select count(*) from Mapping_User_Company where UserID = '" + vHeaderInfo.user_id + "' And CompanyID = '" + vHeaderInfo.company_id + "') as CompanyCount  From CompanyMaster  where ID = '" + vHeaderInfo.company_id + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out vMessage, true);
                    if (!string.IsNullOrWhiteSpace(vMessage))
                    {
                        retObject.Message = vMessage;
                        retObject.ReturnCode = LANRERIAServiceError.UnhandledError;
                        return null;
                    }
                    else if (LANRERIAValidateData.IsNotValidDataSet(vData))
                    {
                        retObject.Message = "InvalidHeader - company_id";
                        retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                        return null;
                    }

                    // The IsNotValidDataSet check above guarantees at least one row here, and only
                    // the first row is used.
                    DataRow vRow = vData.Tables[0].Rows[0];

                    // Only Anonymous callers must have a mapping to the company (CompanyCount
                    // greater than 0); other user types skip this check. If that passes, the
                    // session must be valid for this company's database.
                    if (vHeaderInfo.user_type == LANRERIAServiceUserType.Anonymous && !(LANRERIAConvert.ToInt32(vRow["CompanyCount"])>0))
                    {
                        retObject.Message = "InvalidHeader - User not allowed for the Company";
                        retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                        return null;
                    }
                    else if ((!LANRERIAValidateData.IsValidGUID(vHeaderInfo.session_id)) || (!LANRERIAWebSessionManager.IsValidSession(LANRERIAConvert.ToGuid(vHeaderInfo.session_id), LANRERIAConvert.ToString(vRow["DBName"]))))
                    {
                        retObject.Message = "InvalidHeader - session_id";
                        retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                        return null;
                    }

                    // The session was validated just above, so GetSession supplies the user name
                    // stored on it.
                    LANRERIASession vSession = LANRERIAWebSessionManager.GetSession(LANRERIAConvert.ToGuid(vHeaderInfo.session_id));

                    // The new context is built from the validated headers plus DBName and
                    // BookPerFromMonth from the query row.
                    mExtendedData = new APIExtendedData();
                    mExtendedData.user_id = vHeaderInfo.user_id;
                    mExtendedData.division_id = vHeaderInfo.division_id;
                    mExtendedData.company_id = vHeaderInfo.company_id;
                    mExtendedData.fin_start_date = vHeaderInfo.fin_start_date;
                    mExtendedData.fin_end_date = vHeaderInfo.fin_end_date;
                    mExtendedData.username = vSession.UserName;
                    mExtendedData.db_name = LANRERIAConvert.ToString(vRow["DBName"]);
                    mExtendedData.api_key = LANRERIAConvert.ToString(vHeaderInfo.apikey);
                    mExtendedData.user_type = vHeaderInfo.user_type;
                    mExtendedData.BookPerFromMonth = LANRERIAConvert.ToInt32(vRow["BookPerFromMonth"]);
                    mExtendedData.session_id = vHeaderInfo.session_id;
                }
            }
            catch
            {
                // No Message or ReturnCode is set here, so retObject stays as it was before the
                // exception.
                return null;
            }

            // Reached only on the build path, where mExtendedData has just been created.
            SetCurrencyInfo(mExtendedData);
            // The cache store key has no start date, while the lookup key includes one.
            LANRERIAWebServiceStaticData.SetAPIExtendedData(vHeaderInfo.company_id, vHeaderInfo.division_id, vHeaderInfo.user_id, mExtendedData);

            return mExtendedData;
        }

        /// <summary>
        /// Rebuilds the shared LANRERIAUserControlDefaultConstants.CurrencyNumberInfo from the
        /// database named by apiData. The rebuild happens only when that object already exists and
        /// has no currency format definitions. Because the value is static, the first request to
        /// rebuild it sets the formatting for later requests.
        /// </summary>
        private static void SetCurrencyInfo(APIExtendedData apiData)
        {
            // When no currency object exists, nothing is built here.
            if (LANRERIAUserControlDefaultConstants.CurrencyNumberInfo == null)
                return;

            string mMessage = "";

            // Existing format definitions mean the data is already loaded, so the method stops and
            // does not query again.
            if (LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition != null && LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition.Count > 0)
                return;

            // The base currency comes from the company/division setup's General.BaseCurrencyID.
            // Messages from these calls go into mMessage and are not checked.
            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mMessage);
            Guid baseCurrencyId = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mMessage).General.BaseCurrencyID);
            // Both lookups pass a single empty string as their parameter and run against
            // apiData.db_name.
            DataSet currData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCurrencyInfo, apiData.db_name, new object[] { string.Empty}, false, out mMessage, true);
            DataSet unitData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemUnitInfo, apiData.db_name, new object[] { string.Empty }, false, out mMessage, true);
            // The currency and unit data sets and the base currency are combined into a new object
            // that replaces the shared one.
            LANRERIAUserControlDefaultConstants.CurrencyNumberInfo = LANRERIACurrencyNumberInfo.GetCurrencyNumberInfo(baseCurrencyId, currData, unitData);
        }

        /// <summary>
        /// Header-driven context lookup like GetExtendedData, with these differences. It has no
        /// debug-mode branch, no thread-culture set and no query-log banner. The apikey match is
        /// case-sensitive, and division_id is always required. There is no company-membership check
        /// for Anonymous users. A cached context is returned without copying in this request's
        /// session or dates and without a currency refresh.
        /// </summary>
        internal static APIExtendedData GetExtendedDataCVSS(LANRERIAServiceRetObject retObject)
        {
            HeaderInfo vHeaderInfo = new HeaderInfo();
            APIExtendedData mExtendedData = null;

            try
            {

                // Headers are read only from a live web operation, with the same presence and
                // non-empty rules as GetExtendedData.
                if (WebOperationContext.Current != null)
                {
                    IncomingWebRequestContext vRequest = WebOperationContext.Current.IncomingRequest;
                    WebHeaderCollection vHeaders = vRequest.Headers;

                    vHeaderInfo.apiname = LANRERIAConvert.ToString(vRequest.UriTemplateMatch.Data);

                    if (vHeaders.AllKeys.Contains("division_id") && LANRERIAConvert.ToGuid(vHeaders["division_id"]) != Guid.Empty)
                        vHeaderInfo.division_id = LANRERIAConvert.ToString(vHeaders["division_id"]);
                    if (vHeaders.AllKeys.Contains("company_id") && LANRERIAConvert.ToGuid(vHeaders["company_id"]) != Guid.Empty)
                        vHeaderInfo.company_id = LANRERIAConvert.ToString(vHeaders["company_id"]);
                    if (vHeaders.AllKeys.Contains("fin_start_date") && LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(vHeaders["fin_start_date"])) != LANRERIAConvert.DBMinimumDate)
                        vHeaderInfo.fin_start_date = LANRERIAConvert.ToString(vHeaders["fin_start_date"]);
                    if (vHeaders.AllKeys.Contains("fin_end_date") && LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(vHeaders["fin_end_date"])) != LANRERIAConvert.DBMinimumDate)
                        vHeaderInfo.fin_end_date = LANRERIAConvert.ToString(vHeaders["fin_end_date"]);
                    if (vHeaders.AllKeys.Contains("session_id") && LANRERIAConvert.ToGuid(vHeaders["session_id"]) != Guid.Empty)
                        vHeaderInfo.session_id = LANRERIAConvert.ToString(vHeaders["session_id"]);
                    if (vHeaders.AllKeys.Contains("user_id") && LANRERIAConvert.ToGuid(vHeaders["user_id"]) != Guid.Empty)
                        vHeaderInfo.user_id = LANRERIAConvert.ToString(vHeaders["user_id"]);
                    if (vHeaders.AllKeys.Contains("apikey") && !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(vHeaders["apikey"])))
                        vHeaderInfo.apikey = LANRERIAConvert.ToString(vHeaders["apikey"]);
                    if (vHeaders.AllKeys.Contains("user_type") && !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(vHeaders["user_type"])))
                        vHeaderInfo.user_type = (LANRERIAServiceUserType)LANRERIAConvert.ToInt32(vHeaders["user_type"]);
                }

                // An exact, case-sensitive comparison, so a key that matches only when both sides
                // are uppercased is rejected here.
                if (LANRERIAConvert.ToString(vHeaderInfo.apikey) != LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString() &&
                LANRERIAConvert.ToString(vHeaderInfo.apikey) != LANRERIAGuidConstants.InternalWebAPI_Key.ToString() &&
                LANRERIAConvert.ToString(vHeaderInfo.apikey) != LANRERIAGuidConstants.InternalMobileAPI_Key.ToString())
                {
                    retObject.Message = "InvalidHeader - apikey";
                    retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                    return null;
                }

                if (!LANRERIAValidateData.IsValidGUID(vHeaderInfo.company_id))
                {
                    retObject.Message = "InvalidHeader - company_id";
                    retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                    return null;
                }

                // No API name is exempt from the division check in this method.
                if (!LANRERIAValidateData.IsValidGUID(vHeaderInfo.division_id))
                {
                    retObject.Message = "InvalidHeader - division_id";
                    retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                    return null;
                }

                if (!LANRERIAValidateData.IsValidGUID(vHeaderInfo.user_id))
                {
                    retObject.Message = "InvalidHeader - user_id";
                    retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                    return null;
                }

                if (LANRERIAConvert.ToDateTimeFromString(vHeaderInfo.fin_start_date) == LANRERIAConvert.DBMinimumDate)
                {
                    if (System.DateTime.Now.Month < 4)
                        vHeaderInfo.fin_start_date = LANRERIAConvert.ToDateTimeString(new DateTime(System.DateTime.Now.Year - 1, 4, 1));
                    else
                        vHeaderInfo.fin_start_date = LANRERIAConvert.ToDateTimeString(new DateTime(System.DateTime.Now.Year, 4, 1));
                }

                if (LANRERIAConvert.ToDateTimeFromString(vHeaderInfo.fin_end_date) == LANRERIAConvert.DBMinimumDate)
                {
                    if (System.DateTime.Now.Month < 4)
                        vHeaderInfo.fin_end_date = LANRERIAConvert.ToDateTimeString(new DateTime(System.DateTime.Now.Year, 3, 31));
                    else
                        vHeaderInfo.fin_end_date = LANRERIAConvert.ToDateTimeString(new DateTime(System.DateTime.Now.Year + 1, 3, 31));
                }

                // As in GetExtendedData, the date defaults have already been applied, because the
                // start date is part of the lookup key.
                mExtendedData = LANRERIAWebServiceStaticData.GetAPIExtendedData(vHeaderInfo.company_id, vHeaderInfo.division_id, vHeaderInfo.user_id, vHeaderInfo.fin_start_date);

                if (mExtendedData != null)
                {
                    if ((!LANRERIAValidateData.IsValidGUID(vHeaderInfo.session_id)) || (!LANRERIAWebSessionManager.IsValidSession(LANRERIAConvert.ToGuid(vHeaderInfo.session_id), mExtendedData.db_name)))
                    {
                        retObject.Message = "InvalidHeader - session_id";
                        retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                        return null;
                    }

                    // The cached object is returned as stored, keeping whatever session_id and
                    // date range were last written to it.
                    return mExtendedData;
                }
                else
                {
                    string vMessage = string.Empty;
                    // Unlike GetExtendedData, this query does not count user-company mappings, so
                    // no mapping is required.
                    DataSet vData = FWDataFunctions.GetMiscData(" Select DBName, Month(BookPerFrom) as BookPerFromMonth  From CompanyMaster  where ID = '" + vHeaderInfo.company_id + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out vMessage, true);
                    if (!string.IsNullOrWhiteSpace(vMessage))
                    {
                        retObject.Message = vMessage;
                        retObject.ReturnCode = LANRERIAServiceError.UnhandledError;
                        return null;
                    }
                    else if (LANRERIAValidateData.IsNotValidDataSet(vData))
                    {
                        retObject.Message = "InvalidHeader - company_id";
                        retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                        return null;
                    }

                    DataRow vRow = vData.Tables[0].Rows[0];

                    // The session must still be valid for the company's database before a context
                    // is built.
                    if ((!LANRERIAValidateData.IsValidGUID(vHeaderInfo.session_id)) || (!LANRERIAWebSessionManager.IsValidSession(LANRERIAConvert.ToGuid(vHeaderInfo.session_id), LANRERIAConvert.ToString(vRow["DBName"]))))
                    {
                        retObject.Message = "InvalidHeader - session_id";
                        retObject.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                        return null;
                    }

                    LANRERIASession vSession = LANRERIAWebSessionManager.GetSession(LANRERIAConvert.ToGuid(vHeaderInfo.session_id));

                    mExtendedData = new APIExtendedData();
                    mExtendedData.user_id = vHeaderInfo.user_id;
                    mExtendedData.division_id = vHeaderInfo.division_id;
                    mExtendedData.company_id = vHeaderInfo.company_id;
                    mExtendedData.fin_start_date = vHeaderInfo.fin_start_date;
                    mExtendedData.fin_end_date = vHeaderInfo.fin_end_date;
                    mExtendedData.username = vSession.UserName;
                    mExtendedData.db_name = LANRERIAConvert.ToString(vRow["DBName"]);
                    mExtendedData.api_key = LANRERIAConvert.ToString(vHeaderInfo.apikey);
                    mExtendedData.user_type = vHeaderInfo.user_type;
                    mExtendedData.BookPerFromMonth = LANRERIAConvert.ToInt32(vRow["BookPerFromMonth"]);
                    mExtendedData.session_id = vHeaderInfo.session_id;
                }
            }
            catch
            {
                return null;
            }

            // Reached only when a new context was built, keyed on company, division and user.
            LANRERIAWebServiceStaticData.SetAPIExtendedData(vHeaderInfo.company_id, vHeaderInfo.division_id, vHeaderInfo.user_id, mExtendedData);

            return mExtendedData;
        }

        /// <summary>
        /// Builds a context from a user name alone, with no request headers. The user row supplies
        /// the company, user id and database; the login settings supply the default division. It
        /// does not validate an apikey or existing session, and it does not read or write the
        /// context cache.
        /// </summary>
        internal static APIExtendedData GetDefaultAPIData(string UserName, LANRERIAServiceUserType UserType, LANRERIAServiceRetObject retObject)
        {
            string vMessage = string.Empty;
            // Loads the user row by name from the company database named in server configuration.
            // A query error returns UnhandledError, and an empty result returns
            // LoginNotUniqueOrMissing.
            DataSet vUserInfo = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.LoadUserInfo, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { UserName}, false, out vMessage, true);

            if (!String.IsNullOrWhiteSpace(vMessage))
            {
                retObject.Message = vMessage;
                retObject.ReturnCode = LANRERIAServiceError.UnhandledError;
                return null;
            }
            else if (LANRERIAValidateData.IsNotValidDataSet(vUserInfo))
            {
                retObject.Message = "Invalid UserName or UserType";
                retObject.ReturnCode = LANRERIAServiceError.LoginNotUniqueOrMissing;
                return null;
            }

            // Only the first row of the user lookup is used.
            DataRow vRow = vUserInfo.Tables[0].Rows[0];

            APIExtendedData vExtendedData = new APIExtendedData();

            vExtendedData.username = UserName;
            vExtendedData.user_type = UserType;
            vExtendedData.company_id = LANRERIAConvert.ToString(vRow["DefCompany"]);
            vExtendedData.user_id = LANRERIAConvert.ToString(vRow["ID"]);
            vExtendedData.db_name = LANRERIAConvert.ToString(vRow["DBName"]);
            // The book-period month is fixed at 4 here, not read from CompanyMaster.
            // fin_start_date and fin_end_date are left empty.
            vExtendedData.BookPerFromMonth = 4;  //default setup
            vExtendedData.api_key = LANRERIAGuidConstants.InternalWebAPI_Key.ToString();

            string vCompDBName = LANRERIAConvert.ToString(vRow["DBName"]);
            // Reads the user's login settings from the user's own company database, passing the
            // user id and user group id. An empty result is not an error; division_id then stays
            // empty.
            DataSet defDivis = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetLoginOtherInfo, vCompDBName, new object[] { LANRERIAConvert.ToString(vRow["ID"]), LANRERIAConvert.ToString(vRow["UserGroupID"]) }, false, out vMessage,true);
            if (!String.IsNullOrWhiteSpace(vMessage))
            {
                retObject.Message = vMessage;
                retObject.ReturnCode = LANRERIAServiceError.UnhandledError;
                return null;
            }
            else if (!LANRERIAValidateData.IsNotValidDataSet(defDivis))
            {
                foreach (DataRow dRow in defDivis.Tables[0].Rows)
                {
                    // For an enum, GetHashCode returns its underlying integer, so rows are matched
                    // on DefDivisionID's numeric value. If several rows match, the last one sets
                    // division_id.
                    if (LANRERIAConvert.ToInt32(dRow["Type"]) == UserWiseSetup.DefDivisionID.GetHashCode())
                    {
                        vExtendedData.division_id = LANRERIAConvert.ToString(dRow["ControlValue"]);
                    }
                }
            }

            // A fresh session id is generated and parsed back into a Guid. An empty Guid ends the
            // call with LoginNotUniqueOrMissing.
            string vSessionID = Guid.NewGuid().ToString();
            Guid vSession = LANRERIAConvert.ToGuid(vSessionID);
            if (vSession == Guid.Empty)
            {
                // The message includes ReturnCode as it stood before it is overwritten on the next
                // line.
                retObject.Message = retObject.ReturnCode.ToString() + " Session Error";
                retObject.ReturnCode = LANRERIAServiceError.LoginNotUniqueOrMissing;
                return null;
            }

            // The id is only stored on the returned object; this method makes no call to the
            // session manager for it.
            vExtendedData.session_id = vSession.ToString();

            return vExtendedData;
        }
    }
}
