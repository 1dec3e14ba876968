/*
 * Gives read-through caching over Redis for setup, configuration and master records. Most Get
 * methods build a pipe-separated key from the caller's division, company, user, document type or
 * record ID. On a hit they return the JSON-deserialized value; on a miss they load the record from
 * a configuration, master, payroll, numbering or report function, store its JSON under the same
 * key and return it. The matching Clear methods rebuild that key and delete the entry, so a Get
 * and its Clear must keep identical key formats. Errors come back through strErrorInfo, which is
 * set to empty first and is normally filled only on the miss path. The TaxPro token and password
 * OTP helpers store raw strings, GetMenuItemProperty computes its value locally, GetLayoutForView
 * reads the database without caching, and ClearAllStatic removes every key except extended-data
 * and session entries.
 */
namespace SyreZa
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using CR2emb;
    using LANRERIAIntUtility;
    using StackExchange.Redis;

    /// <summary>
    /// The class contains the methods responsible for fetching static data from the cache
    /// </summary>
    public static class LANRERIAWebServiceStaticData
    {
        /// <summary>
        /// This method is used to get Default Account.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="AccountType">AccountType</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Default Account.</returns>
        internal static LANRERIALedger GetDefaultAccount(APIExtendedData apiData, LANRERIADefaultLedger AccountType, out string strErrorInfo)
        {
            strErrorInfo = "";
            // Delegates to the dictionary overload, which reads or fills the division's
            // DefaultAccount cache entry. Its strErrorInfo replaces the empty value set just
            // above, so errors from the division setup load reach this caller unchanged.
            System.Collections.Generic.Dictionary<LANRERIADefaultLedger, LANRERIALedger> dctDefAccount = GetDefaultAccount(apiData, out strErrorInfo);
            // A null dictionary (failed load, non-OK service reply or no GL rows) and a type that
            // is not in the dictionary both produce a new empty LANRERIALedger rather than null.
            // Callers can tell a failed lookup from a missing default only by checking
            // strErrorInfo, and only some failures set it.
            if (dctDefAccount != null && dctDefAccount.ContainsKey(AccountType) == true)
            {
                return dctDefAccount[AccountType];
            }
            else
            {
                return new LANRERIALedger();
            }

        }

        internal static string GetTaxProAccessToken(string gstin, string mode)
        {
            // Apostrophes are stripped from the GSTIN and the mode is embedded, so each GSTIN and
            // mode pair has its own entry. For example "AB'12" with mode "P" gives
            // "AB12|P|TaxProAccessToken". SetTaxProAccessToken and ClearTaxProAccessToken build
            // the key the same way and must stay in step with this line.
            string key = gstin.Replace("'", "") + "|" + mode + "|TaxProAccessToken";
            try
            {
                RedisValue redisValue = LANRERIARedis.GetData(key);
                // A missing key yields an empty string. This is distinct from the null returned
                // when an exception is caught below, so callers can tell "no token" from "lookup
                // failed".
                if (redisValue.IsNull)
                {
                    return string.Empty;
                }
                else
                {
                    string strToken = LANRERIAConvert.ToString(redisValue);
                    // A stored value that is empty or whitespace counts the same as a missing key.
                    // It is returned as empty without being deleted.
                    if (string.IsNullOrWhiteSpace(strToken))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        // SetTaxProAccessToken writes the value as
                        // "token|year|month|day|hour|minute|second". Part 0 is the token, so the
                        // token text must not contain '|', or the remaining parts would be read as
                        // date fields.
                        string[] TokenDetails = strToken.Split('|');
                        string Token = TokenDetails[0];

                        // Start from the library's minimum date. When the value lacks the date
                        // parts this default stays in place, and if it lies before now the entry
                        // is treated as expired below.
                        DateTime dExpiry = LANRERIAConvert.DBMinimumDate;

                        if (TokenDetails.Length > 4)
                        {
                            // Rebuilds the expiry as a DateTime from the six integer parts. For
                            // example, stored parts ending "|14|15|30" give an expiry of 14:15:30
                            // on the stored day. A part that does not form a valid date makes the
                            // constructor throw, and the catch below turns that into null.
                            dExpiry = new DateTime(LANRERIAConvert.ToInt32(TokenDetails[1]), LANRERIAConvert.ToInt32(TokenDetails[2]), LANRERIAConvert.ToInt32(TokenDetails[3]), LANRERIAConvert.ToInt32(TokenDetails[4]), LANRERIAConvert.ToInt32(TokenDetails[5]), LANRERIAConvert.ToInt32(TokenDetails[6]));
                        }

                        // The expiry is compared with local DateTime.Now, matching the local clock
                        // used when the token was stored. An expired entry is deleted, so later
                        // calls miss straight away instead of parsing it again.
                        if (dExpiry < DateTime.Now)
                        {
                            LANRERIARedis.DeleteData(key);
                            return string.Empty;
                        }
                        else
                        {
                            return Token;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure, whether reaching Redis or building the date, returns null rather
                // than empty and leaves the cached entry untouched.
                return null;
            }
        }

        internal static void SetTaxProAccessToken(string gstin, string mode, string token)
        {
            // The token is valid for four hours from now in local time. For example, storing at
            // 10:15:30 gives an expiry of 14:15:30. Because AddHours works on the whole DateTime,
            // a store at 22:00 correctly rolls the day part forward.
            DateTime AddExpiry = DateTime.Now.AddHours(4);

            string key = gstin.Replace("'", "") + "|" + mode + "|TaxProAccessToken";
            try
            {
                // The string converts implicitly to a RedisValue. Year, month, day, hour, minute
                // and second are written as separate unpadded integers, in the order
                // GetTaxProAccessToken reads them back.
                RedisValue redisValue = token + "|" + AddExpiry.Year + "|" + AddExpiry.Month + "|" + AddExpiry.Day + "|" + AddExpiry.Hour + "|" + AddExpiry.Minute + "|" + AddExpiry.Second;
                // Expiry lives inside the value itself and is enforced only when
                // GetTaxProAccessToken reads it. A stale token therefore stays stored until it is
                // read, cleared or removed by ClearAllStatic.
                LANRERIARedis.SetData(key, redisValue);
            }
            catch (Exception exp)
            {
            }
        }

        internal static void ClearTaxProAccessToken(string gstin, string mode)
        {
            DateTime AddExpiry = DateTime.Now.AddHours(4);

            // Builds the same apostrophe-stripped key as the getter and setter, so clearing
            // removes the token for this exact GSTIN and mode pair.
            string key = gstin.Replace("'", "") + "|" + mode + "|TaxProAccessToken";
            try
            {
                // Deletion errors are swallowed like write errors. After a failure a still-valid
                // token may keep being returned until its embedded expiry passes.
                LANRERIARedis.DeleteData(key);
            }
            catch (Exception exp)
            {
            }
        }

        internal static void SetChangePasswordOTP(string UserName, string OTP)
        {
            // The OTP is stored as a plain string under "UserName|ChangePasswordOTP". This method
            // writes no expiry, so the value remains until ClearChangePasswordOTP or
            // ClearAllStatic removes it. A later call for the same user overwrites the earlier
            // OTP.
            LANRERIARedis.SetData(UserName + "|ChangePasswordOTP", OTP);
        }
        internal static string GetChangePasswordOTP(string UserName)
        {
            var key = UserName;
            // Uses the same "UserName|ChangePasswordOTP" key as the setter. The lookup is by exact
            // user name, so callers must pass the name in the same form that was used when
            // storing.
            RedisValue value = LANRERIARedis.GetData(key + "|ChangePasswordOTP");
            if (value.IsNull == false)
            {
                return LANRERIAConvert.ToString(value);
            }
            // A missing entry returns an empty string, never null.
            return string.Empty;
        }
        internal static void ClearChangePasswordOTP(string UserName)
        {
            // Deletes the user's stored OTP. A later GetChangePasswordOTP for this user then
            // returns empty.
            LANRERIARedis.DeleteData(UserName + "|ChangePasswordOTP");
        }

        /// <summary>
        /// This method is used to clear All Static data from the cache.
        /// </summary>
        internal static void ClearAllStatic()
        {
            // Works on every key GetAllKeys returns, so one call affects all companies, divisions
            // and users sharing this Redis store.
            var keys = LANRERIARedis.GetAllKeys();
            foreach (var key in keys)
            {
                // Keys ending in "|ExtendedData" (written by SetAPIExtendedData) or "|AllSession"
                // are kept so that request context survives. Every other key returned is deleted,
                // including TaxPro tokens, password OTPs and every setup and master entry in this
                // class.
                if (key.EndsWith("|ExtendedData") || key.EndsWith("|AllSession"))
                {
                }
                else
                    LANRERIARedis.DeleteData(key, false);
            }
        }

        internal static void ClearDefaultAccount()
        {

        }

        /// <summary>
        /// This method is used to get Default Account.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Default Account.</returns>
        internal static System.Collections.Generic.Dictionary<LANRERIADefaultLedger, LANRERIALedger> GetDefaultAccount(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = "";

            string division_id = apiData.division_id;
            // The key is the division plus "|DefaultAccount", for example "D1|DefaultAccount". A
            // hit skips both the division setup load and the GL setup service call.
            RedisValue value = LANRERIARedis.GetData(division_id + "|DefaultAccount");
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> dctDefAccount = null;

            if (value.IsNull == false)
            {
                // The cached JSON is turned back into a dictionary keyed by the
                // LANRERIADefaultLedger enum. This relies on ClassToJson and JsonToClass
                // round-tripping the enum keys written further down.
                dctDefAccount = (Dictionary<LANRERIADefaultLedger, LANRERIALedger>)(LANRERIAConvert.JsonToClass(typeof(Dictionary<LANRERIADefaultLedger, LANRERIALedger>), value));
                return dctDefAccount;
            }
            else
            {
                // On a miss the division setup is needed first, because its
                // Taxation.DefaultGLDivisionWise flag decides how the GL setup is read. This call
                // may itself fill the CompanyDivisionSetup cache entry.
                FCANCompanyDivisionSetup CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

                // Any error text from the setup load stops here with null and nothing cached, so
                // the next call tries the whole load again.
                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                {
                    return null;
                }

                LANRERIAServiceRetObject retObj = FWConfigurationFunction.Display_DefaultGLSetup(apiData, CompanyDivisionSetup.Taxation.DefaultGLDivisionWise);

                // A null reply or any non-OK return code gives null without setting strErrorInfo.
                // Callers then see null together with an empty error.
                if (retObj == null || (retObj.ReturnCode != LANRERIAIntUtility.SERVICE_CODES.SUCCESS_NODE.SUCCESS_OK))
                {
                    return null;
                }

                // The as-cast gives null instead of throwing when the JSON does not deserialize to
                // the expected list type; that case is handled by the next check.
                List<LANRERIAWebDefaultGLSetupInfo> lstDefAccount = (LANRERIAConvert.JsonToClass(typeof(List<LANRERIAWebDefaultGLSetupInfo>), retObj.JsonDataTable) as System.Collections.Generic.List<LANRERIAWebDefaultGLSetupInfo>);

                // An empty GL list also returns null and is not cached, so a division with no
                // default GL rows is queried again on every call.
                if (lstDefAccount == null || lstDefAccount.Count <= 0)
                {
                    return null;
                }

                dctDefAccount = new Dictionary<LANRERIADefaultLedger, LANRERIALedger>();

                foreach (LANRERIAWebDefaultGLSetupInfo web in lstDefAccount)
                {
                    // Each row adds its GLType as a key. Two rows with the same GLType would make
                    // Dictionary.Add throw ArgumentException, and that exception would leave this
                    // method, since nothing here catches it.
                    dctDefAccount.Add(web.GLType, new LANRERIALedger());
                    // CopyFrom fills the new ledger from the row's GL and SL values, so each entry
                    // holds both the account and its sub-ledger.
                    dctDefAccount[web.GLType].CopyFrom(web.GL, web.SL);
                }

                // The whole dictionary is cached as JSON under the division key. Later calls for
                // any default account type in this division are served from this single entry.
                LANRERIARedis.SetData(division_id + "|DefaultAccount", LANRERIAConvert.ClassToJson(dctDefAccount));
                return dctDefAccount;
            }
        }

        /// <summary>
        /// This method is used to get Company Division Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Company Division Setup.</returns>
        internal static FCANCompanyDivisionSetup GetCompanyDivisionSetup(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = "";

            string division_id = apiData.division_id;

            // The key is the division plus "|CompanyDivisionSetup". ClearCompanyDivisionSetup
            // removes the same key for the caller's division.
            RedisValue value = LANRERIARedis.GetData(division_id + "|CompanyDivisionSetup");
            FCANCompanyDivisionSetup divisionSetup = null;

            if (value.IsNull == false)
            {
                divisionSetup = (FCANCompanyDivisionSetup)(LANRERIAConvert.JsonToClass(typeof(FCANCompanyDivisionSetup), value));
                return divisionSetup;
            }
            else
            {
                // The loader reports failure through strErrorInfo, which is passed straight
                // through to this caller.
                divisionSetup = FWConfigurationFunction.Display_CompanyDivisionSetup(apiData, out strErrorInfo);

                // When any error text is returned, the loaded object is discarded and nothing is
                // cached, even if the loader also returned an object.
                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                {
                    return null;
                }

                if (divisionSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|CompanyDivisionSetup", LANRERIAConvert.ClassToJson(divisionSetup));
                }
                else
                {
                    // A null setup with no error still gets a message. This lets callers that test
                    // only strErrorInfo, such as GetDefaultAccount, stop before dereferencing the
                    // setup.
                    strErrorInfo = "CompanyDivisionSetup is NULL";
                }

                return divisionSetup;
            }
        }

        internal static void ClearCompanyDivisionSetup(APIExtendedData apiData)
        {
            string division_id = apiData.division_id;
            LANRERIARedis.DeleteData(division_id + "|CompanyDivisionSetup");
        }

        /// <summary>
        /// This method is used to get Company Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Company Master Info.</returns>
        internal static LANRERIAIntUtility.FCANCompanyInfo GetCompanyInfo(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The company info key combines company and user, for example "C1|U7|CompanyInfo".
            // Each user therefore gets a separate cached copy, and ClearCompanyInfo clears only
            // the calling user's copy.
            string company_id = apiData.company_id + "|" + apiData.user_id;

            RedisValue value = LANRERIARedis.GetData(company_id + "|CompanyInfo");
            FCANCompanyInfo companyInfo = null;

            if (value.IsNull == false)
            {
                companyInfo = (FCANCompanyInfo)(LANRERIAConvert.JsonToClass(typeof(FCANCompanyInfo), value));
                return companyInfo;
            }
            else
            {
                // The service is called with the company ID alone; the user part affects only the
                // cache key.
                LANRERIAServiceRetObject retObj = FWConfigurationFunction.GetCompanyInfo(apiData, apiData.company_id);

                // A non-OK reply passes the service's Message back as strErrorInfo and returns
                // null without caching.
                if (retObj.ReturnCode != LANRERIAIntUtility.SERVICE_CODES.SUCCESS_NODE.SUCCESS_OK)
                {
                    strErrorInfo = retObj.Message;
                    return null;
                }

                if (retObj != null && retObj.ReturnCode == SERVICE_CODES.SUCCESS_NODE.SUCCESS_OK)
                {
                    // The reply's JsonDataTable text is deserialized directly into
                    // FCANCompanyInfo.
                    companyInfo = (LANRERIAIntUtility.FCANCompanyInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAIntUtility.FCANCompanyInfo), retObj.JsonDataTable));

                    if (companyInfo != null)
                    {
                        // The service's raw JSON is stored rather than a re-serialized object. The
                        // hit path deserializes this same text with the same target type, so both
                        // paths produce matching objects.
                        LANRERIARedis.SetData(company_id + "|CompanyInfo", retObj.JsonDataTable);
                    }
                    return companyInfo;
                }
                else
                {
                    return new FCANCompanyInfo();
                }
            }
        }

        internal static void ClearCompanyInfo(APIExtendedData apiData)
        {
            // Rebuilds the company plus user key, so only the calling user's cached company info
            // is removed.
            string company_id = apiData.company_id + "|" + apiData.user_id;
            LANRERIARedis.DeleteData(company_id + "|CompanyInfo");
        }

        /// <summary>
        /// This method is used to get Company Payroll Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Company Payroll Setup.</returns>
        internal static FCANCompanyPayrollSetup GetCompanyPayrollSetup(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = "";

            string division_id = apiData.division_id;

            // The key is the division plus "|CompanyPayrollSetup".
            RedisValue value = LANRERIARedis.GetData(division_id + "|CompanyPayrollSetup");
            LANRERIAIntUtility.FCANCompanyPayrollSetup companyPayrollSetup = null;

            if (value.IsNull == false)
            {
                companyPayrollSetup = (FCANCompanyPayrollSetup)(LANRERIAConvert.JsonToClass(typeof(FCANCompanyPayrollSetup), value));
                return companyPayrollSetup;
            }
            else
            {
                // Unlike GetCompanyDivisionSetup, no separate check is made on strErrorInfo here.
                // Any non-null result is cached and returned together with whatever error text the
                // loader set.
                companyPayrollSetup = FWConfigurationFunction.Display_CompanyPayrollSetup(apiData, out strErrorInfo);

                if (companyPayrollSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|CompanyPayrollSetup", LANRERIAConvert.ClassToJson(companyPayrollSetup));
                }
                return companyPayrollSetup;
            }
        }
        internal static void ClearCompanyPayrollSetup(APIExtendedData apiData)
        {
            string division_id = apiData.division_id;
            // Removes the payroll setup entry for the caller's division only.
            LANRERIARedis.DeleteData(division_id + "|CompanyPayrollSetup");
        }

        /// <summary>
        /// This method is used to get Payroll IT Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="year">year</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Payroll IT Setup.</returns>
        internal static LANRERIAIntUtility.FCANPayrollITSetup GetPayrollITSetup(APIExtendedData apiData, int year, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The key holds the year alone, for example year 5 gives "5|PayrollITSetup". It
            // includes no company or division, so every caller sharing this store shares one entry
            // per year.
            string strKey = year.ToString();

            RedisValue value = LANRERIARedis.GetData(strKey + "|PayrollITSetup");
            LANRERIAIntUtility.FCANPayrollITSetup payrollITSetup = null;

            if (value.IsNull == false)
            {
                payrollITSetup = (FCANPayrollITSetup)(LANRERIAConvert.JsonToClass(typeof(FCANPayrollITSetup), value));
                return payrollITSetup;
            }
            else
            {
                // On a miss the setup is loaded for the requested year using the caller's context,
                // and that result becomes the shared entry for the year.
                payrollITSetup = FWConfigurationFunction.Display_PayrollITSetup(apiData, year, out strErrorInfo);

                if (payrollITSetup != null)
                {
                    LANRERIARedis.SetData(strKey + "|PayrollITSetup", LANRERIAConvert.ClassToJson(payrollITSetup));
                }
                return payrollITSetup;
            }
        }
        internal static void ClearPayrollITSetup(APIExtendedData apiData, int year)
        {
            // Builds the same year-only key as GetPayrollITSetup, so clearing affects all callers
            // for that year.
            string strKey = year.ToString();
            LANRERIARedis.DeleteData(strKey + "|PayrollITSetup");
        }

        /// <summary>
        /// This method is used to get Division Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="DivisionID">DivisionID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Division Master Info.</returns>
        internal static LANRERIAIntUtility.LANRERIAWebDivisionMasterInfo GetDivisionInfo(APIExtendedData apiData, string DivisionID, out string strErrorInfo)
        {
            strErrorInfo = "";

            // An ID that fails IsValidGUID is replaced by the caller's own division. Passing an
            // invalid or blank ID therefore returns, and caches, the current division's info.
            if (!LANRERIAValidateData.IsValidGUID(DivisionID))
            {
                DivisionID = apiData.division_id;
            }

            string division_id = DivisionID;

            // The key uses the resolved division ID, so info for another division is cached
            // separately from the caller's own.
            RedisValue value = LANRERIARedis.GetData(division_id + "|DivisionInfo");
            LANRERIAIntUtility.LANRERIAWebDivisionMasterInfo divisionInfo = null;

            if (value.IsNull == false)
            {
                divisionInfo = (LANRERIAWebDivisionMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebDivisionMasterInfo), value));
                return divisionInfo;
            }
            else
            {
                // The loader receives the resolved ID, so the fallback division is also the one
                // that gets fetched.
                divisionInfo = FWSaveDisplayMasterFunction.Display_Division(apiData, DivisionID, out strErrorInfo);

                if (divisionInfo != null)
                {
                    LANRERIARedis.SetData(division_id + "|DivisionInfo", LANRERIAConvert.ClassToJson(divisionInfo));
                }
                return divisionInfo;
            }
        }

        internal static void ClearDivisionInfo(APIExtendedData apiData)
        {
            string division_id = apiData.division_id;
            // Builds the key from the caller's own division only. Info cached for another
            // DivisionID through GetDivisionInfo is left under its own key.
            LANRERIARedis.DeleteData(division_id + "|DivisionInfo");
        }
        /// <summary>
        /// This method is used to Get User Data Rights.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The User Data Rights.</returns>
        internal static FCANUserDataRights GetUserDataRights(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = "";

            string user_id = apiData.user_id;

            // The key is the user ID plus "|UserDataRights". Rights are cached per user, not per
            // division.
            RedisValue value = LANRERIARedis.GetData(user_id + "|UserDataRights");
            FCANUserDataRights userDataRights = null;

            if (value.IsNull == false)
            {
                userDataRights = (FCANUserDataRights)(LANRERIAConvert.JsonToClass(typeof(FCANUserDataRights), value));
                return userDataRights;
            }
            else
            {
                // On a miss the loader is asked for the rights of the calling user's own ID.
                userDataRights = FWConfigurationFunction.Display_UserDataLevelRight(apiData, apiData.user_id, out strErrorInfo);

                // Error text means null is returned and nothing is cached.
                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                {
                    return null;
                }

                if (userDataRights != null)
                {
                    LANRERIARedis.SetData(user_id + "|UserDataRights", LANRERIAConvert.ClassToJson(userDataRights));
                }
                else
                {
                    // A null result with no error gets a message, so callers that test only
                    // strErrorInfo still see the failure.
                    strErrorInfo = "UserDataRights is NULL";
                }

                return userDataRights;
            }
        }

        internal static void ClearUserDataRights(APIExtendedData apiData)
        {
            string user_id = apiData.user_id;
            LANRERIARedis.DeleteData(user_id + "|UserDataRights");
        }

        /// <summary>
        /// This method is used to Get User Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The User Master Info.</returns>
        internal static LANRERIAIntUtility.FCANUserInfo GetUserMasterInfo(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = "";

            string user_id = apiData.user_id;

            // The key is the user ID plus "|UserInfo". ClearUserInfo removes the same user-scoped
            // key.
            RedisValue value = LANRERIARedis.GetData(user_id + "|UserInfo");
            FCANUserInfo userInfo = null;

            if (value.IsNull == false)
            {
                userInfo = (FCANUserInfo)(LANRERIAConvert.JsonToClass(typeof(FCANUserInfo), value));
                return userInfo;
            }
            else
            {
                // Loads the calling user's own record. Any non-null result is cached even if the
                // loader also set strErrorInfo.
                userInfo = FWConfigurationFunction.Display_UserInfo(apiData, apiData.user_id, false, out strErrorInfo);

                if (userInfo != null)
                {
                    LANRERIARedis.SetData(user_id + "|UserInfo", LANRERIAConvert.ClassToJson(userInfo));
                }
                return userInfo;
            }
        }

        internal static void ClearUserInfo(APIExtendedData apiData)
        {
            string user_id = apiData.user_id;
            LANRERIARedis.DeleteData(user_id + "|UserInfo");
        }
        /// <summary>
        /// This method is used to Get Billing Setup
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="DocumentType">DocumentType</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Billing Setup.</returns>
        internal static System.Collections.Generic.Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> GetBillingSetup(APIExtendedData apiData, LANRERIABillSetupDocumentType DocumentType, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The key uses the document type's enum name, not its number. For example division D1
            // with a type named X gives "D1|X|BillingSetup", and ClearBillingSetup uses ToString
            // the same way.
            string division_id = apiData.division_id + "|" + DocumentType.ToString();

            RedisValue value = LANRERIARedis.GetData(division_id + "|BillingSetup");
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dctBillingSetup = null;

            if (value.IsNull == false)
            {
                // The cached JSON is turned back into a dictionary keyed by LANRERIAMiscCharges,
                // one setup row per charge.
                dctBillingSetup = (Dictionary<LANRERIAMiscCharges, LANRERIAIntUtility.FCANBillingSetupRow>)(LANRERIAConvert.JsonToClass(typeof(Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow>), value));
                return dctBillingSetup;
            }
            else
            {
                // On a miss the loader returns the billing rows for this division and document
                // type. Only a non-null dictionary is cached, so an empty dictionary is cached
                // while a null one is not.
                dctBillingSetup = FWConfigurationFunction.Display_BillingSetup(apiData, DocumentType, out strErrorInfo);

                if (dctBillingSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|BillingSetup", LANRERIAConvert.ClassToJson(dctBillingSetup));
                }
                return dctBillingSetup;
            }
        }

        internal static void ClearBillingSetup(APIExtendedData apiData, LANRERIABillSetupDocumentType DocumentType)
        {
            string division_id = apiData.division_id + "|" + DocumentType.ToString();
            LANRERIARedis.DeleteData(division_id + "|BillingSetup");
        }

        /// <summary>
        /// This method is used to Get Applicable Billing Setup As per Mode
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="EntryMode">EntryMode</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Applicable Billing Setup As per Mode.</returns>
        internal static System.Collections.Generic.Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> GetApplicableBillingSetupAsperMode(APIExtendedData apiData, LANRERIAMenuMaster EntryMode, out string strErrorInfo)
        {
            // Maps the menu entry to its billing document type first. All entry modes that map to
            // the same type share one BillingSetup entry, which ClearBillingSetup must be given
            // the mapped type to remove.
            LANRERIABillSetupDocumentType DocType = LANRERIAConvert.GetBillingSetupDocumentType(EntryMode);
            return GetBillingSetup(apiData, DocType, out strErrorInfo);
        }

        /// <summary>
        /// This method is used to Get Document Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="DocumentType">DocumentType</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Document Setup.</returns>
        internal static FCANDocumentSetupForUse GetDocumentSetup(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster DocumentType, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The document type is embedded as its integer value. For example division D1 with a
            // type whose value is 12 gives "D1|12|DocumentSetup". ClearDocumentSetup uses the same
            // integer cast.
            string division_id = apiData.division_id + "|" + (int)DocumentType;

            RedisValue value = LANRERIARedis.GetData(division_id + "|DocumentSetup");
            FCANDocumentSetupForUse documentSetup = null;

            if (value.IsNull == false)
            {
                documentSetup = (FCANDocumentSetupForUse)(LANRERIAConvert.JsonToClass(typeof(FCANDocumentSetupForUse), value));
                return documentSetup;
            }
            else
            {
                // On a miss the document properties are loaded for this type, and any non-null
                // result is cached under the division and type key.
                documentSetup = FWConfigurationFunction.Load_DocumentProperty(apiData, DocumentType, out strErrorInfo);

                if (documentSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|DocumentSetup", LANRERIAConvert.ClassToJson(documentSetup));
                }
                return documentSetup;
            }
        }

        internal static void ClearDocumentSetup(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster DocumentType)
        {
            string division_id = apiData.division_id + "|" + (int)DocumentType;
            LANRERIARedis.DeleteData(division_id + "|DocumentSetup");
        }

        /// <summary>
        /// This method is used to Get Posting GL Setup
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="DocumentType">DocumentType</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Posting GL Setup.</returns>
        internal static LANRERIAIntUtility.LANRERIAPostingGLSetup GetPostingGLSetup(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster DocumentType, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Posting GL setup uses the same division plus integer type key pattern, ending in
            // "|PostingGLSetup". In this class the entry is removed only by ClearAllStatic.
            string division_id = apiData.division_id + "|" + (int)DocumentType;

            RedisValue value = LANRERIARedis.GetData(division_id + "|PostingGLSetup");
            LANRERIAPostingGLSetup postingGLSetup = null;

            if (value.IsNull == false)
            {
                postingGLSetup = (LANRERIAPostingGLSetup)(LANRERIAConvert.JsonToClass(typeof(LANRERIAPostingGLSetup), value));
                return postingGLSetup;
            }
            else
            {
                // Any non-null posting setup is cached, whatever strErrorInfo holds.
                postingGLSetup = FWConfigurationFunction.GetPostingGLSetupForDocument(apiData, DocumentType, out strErrorInfo);

                if (postingGLSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|PostingGLSetup", LANRERIAConvert.ClassToJson(postingGLSetup));
                }
                return postingGLSetup;
            }
        }

        /// <summary>
        /// This method is used to Get Sub Detail Attribute Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="GroupID">GroupID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Sub Detail Attribute Setup.</returns>
        internal static System.Collections.Generic.List<LANRERIAIntUtility.LANRERIAWebItemSubDetailAttributeSetupInfo> GetSubDetailAttributeSetup(APIExtendedData apiData, string GroupID, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The key combines division and GroupID, so each item group keeps its own attribute
            // list within a division.
            string division_id = apiData.division_id + "|" + GroupID;

            RedisValue value = LANRERIARedis.GetData(division_id + "|SubDetailAttributeSetup");
            List<LANRERIAWebItemSubDetailAttributeSetupInfo> lstWebSetup = null;

            if (value.IsNull == false)
            {
                lstWebSetup = (List<LANRERIAIntUtility.LANRERIAWebItemSubDetailAttributeSetupInfo>)(LANRERIAConvert.JsonToClass(typeof(List<LANRERIAWebItemSubDetailAttributeSetupInfo>), value));
                return lstWebSetup;
            }
            else
            {
                // The loader is given the GroupID along with a blank string and zero. Its list,
                // including an empty one, is cached when it is not null.
                lstWebSetup = FWConfigurationFunction.Display_ItemSubDetailAttributeSetup(apiData, GroupID, "", 0, out  strErrorInfo);

                if (lstWebSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|SubDetailAttributeSetup", LANRERIAConvert.ClassToJson(lstWebSetup));
                }
                return lstWebSetup;
            }
        }
        /// <summary>
        /// This method is used to Get Ledger Attribute Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Ledger Attribute Setup.</returns>
        internal static System.Collections.Generic.List<LANRERIAIntUtility.LANRERIAWebGLAttributeSetupInfo> GetLedgerAttributeSetup(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Ledger attribute setup is keyed by division alone, so all ledgers in a division
            // share one cached list.
            string division_id = apiData.division_id;
            RedisValue value = LANRERIARedis.GetData(division_id + "|LedgerAttributeSetup");
            List<LANRERIAWebGLAttributeSetupInfo> lstWebSetup = null;

            if (value.IsNull == false)
            {
                lstWebSetup = (List<LANRERIAIntUtility.LANRERIAWebGLAttributeSetupInfo>)(LANRERIAConvert.JsonToClass(typeof(List<LANRERIAWebGLAttributeSetupInfo>), value));
                return lstWebSetup;
            }
            else
            {
                // On a miss the loader is called with zero and a blank string, and any non-null
                // list is cached for the division.
                lstWebSetup = FWConfigurationFunction.GetGLAttributeInfo(apiData, 0, "", out  strErrorInfo);

                if (lstWebSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|LedgerAttributeSetup", LANRERIAConvert.ClassToJson(lstWebSetup));
                }
                return lstWebSetup;
            }
        }

        /// <summary>
        /// This method is used to Get Item Ext in Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="GroupID">GroupID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Item Ext in Setup.</returns>
        internal static System.Collections.Generic.List<LANRERIAIntUtility.LANRERIAWebItemExtraFieldsSetupInfo> GetItemExtinSetup(APIExtendedData apiData, string GroupID, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Item extra-field setup is keyed by division and GroupID, giving a separate entry per
            // item group.
            string division_id = apiData.division_id + "|" + GroupID;

            RedisValue value = LANRERIARedis.GetData(division_id + "|ItemExtinSetup");
            List<LANRERIAWebItemExtraFieldsSetupInfo> lstWebSetup = null;

            if (value.IsNull == false)
            {
                lstWebSetup = (List<LANRERIAIntUtility.LANRERIAWebItemExtraFieldsSetupInfo>)(LANRERIAConvert.JsonToClass(typeof(List<LANRERIAWebItemExtraFieldsSetupInfo>), value));
                return lstWebSetup;
            }
            else
            {
                // On a miss the extra-field setup is loaded for the group. Any non-null list,
                // including an empty one, is cached.
                lstWebSetup = FWConfigurationFunction.Display_ItemExtraFieldsSetup(apiData, GroupID, out  strErrorInfo);

                if (lstWebSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|ItemExtinSetup", LANRERIAConvert.ClassToJson(lstWebSetup));
                }
                return lstWebSetup;
            }
        }

        /// <summary>
        /// This method is used to Get Multi Detail Attribute Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="GroupID">GroupID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Multi Detail Attribute Setup.</returns>
        internal static LANRERIAWebItemMultiDetailAttributeSetupInfo GetMultiDetailAttributeSetup(APIExtendedData apiData, string GroupID, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Multi-detail attribute setup is keyed by division and GroupID as well.
            string division_id = apiData.division_id + "|" + GroupID;

            RedisValue value = LANRERIARedis.GetData(division_id + "|MultiDetailAttributeSetup");
            LANRERIAWebItemMultiDetailAttributeSetupInfo multiDetailSetup = null;


            if (value.IsNull == false)
            {
                multiDetailSetup = (LANRERIAIntUtility.LANRERIAWebItemMultiDetailAttributeSetupInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebItemMultiDetailAttributeSetupInfo), value));
                return multiDetailSetup;
            }
            else
            {
                // On a miss the setup is loaded for the group with a blank string. A non-null
                // result is cached under the division and group key.
                multiDetailSetup = FWConfigurationFunction.GetItemMultiDetailAttributeInfo(apiData, GroupID, "", out  strErrorInfo);

                if (multiDetailSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|MultiDetailAttributeSetup", LANRERIAConvert.ClassToJson(multiDetailSetup));
                }
                return multiDetailSetup;
            }
        }


        /// <summary>
        /// This method is used to Get Document Numbering Setup.
        /// </summary>
        /// <param name="config">config</param>
        /// <returns>The Document Numbering Setup.</returns>
        internal static LANRERIAWebNumberingConfig GetDocumentNumberingSetup(LANRERIAWebDocumentNumberingSetupInfo config)
        {
            // Builds a new numbering config from the setup info without using the cache. It copies
            // only the auto/manual flag, the digit count and the prefix and suffix flags, so all
            // other fields of the new config keep their defaults.
            LANRERIAWebNumberingConfig autoNumberingConfig = new LANRERIAWebNumberingConfig();
            autoNumberingConfig.CodeAutoMannual = config.CodeAutoMannual;
            autoNumberingConfig.NoOfDigits = config.NoOfDigits;
            autoNumberingConfig.PrefixReq = config.PrefixReq;
            autoNumberingConfig.SuffixReq = config.Suffixreq;

            return autoNumberingConfig;
        }
        internal static LANRERIAWebDocumentNumberingSetupInfo GetDocumentNumberingSetup(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster DocumentType, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The key is the division plus the document type's integer value, ending in
            // "|DocumentNumberingSetup". ClearDocumentNumberingSetup builds the same key.
            string division_id = apiData.division_id + "|" + (int)DocumentType;

            RedisValue value = LANRERIARedis.GetData(division_id + "|DocumentNumberingSetup");
            LANRERIAWebDocumentNumberingSetupInfo documentNumberingSetup = null;

            if (value.IsNull == false)
            {
                documentNumberingSetup = (LANRERIAIntUtility.LANRERIAWebDocumentNumberingSetupInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebDocumentNumberingSetupInfo), value));
                return documentNumberingSetup;
            }
            else
            {
                // Numbering setup comes from the voucher numbering system, not the configuration
                // functions, and any non-null result is cached.
                documentNumberingSetup = LANRERIAWebVoucherNumberingSystem.Display_DocumentNumberingSetup(apiData, DocumentType, out strErrorInfo);

                if (documentNumberingSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|DocumentNumberingSetup", LANRERIAConvert.ClassToJson(documentNumberingSetup));
                }
                return documentNumberingSetup;
            }
        }

        internal static void ClearDocumentNumberingSetup(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster DocumentType)
        {
            string division_id = apiData.division_id + "|" + (int)DocumentType;
            LANRERIARedis.DeleteData(division_id + "|DocumentNumberingSetup");
        }

        /// <summary>
        /// This method is used to Get Master Numbering Setup.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="DocumentType">DocumentType</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Master Numbering Setup.</returns>
        internal static LANRERIAWebMasterNumberingSetupInfo GetMasterNumberingSetup(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster DocumentType, out string strErrorInfo)
        {
            // Six cheque, receipt, payment and bank deposit or withdrawal types are remapped to
            // InventoryTenderMaster before the key is built. They all read and fill the tender
            // master's numbering entry.
            if (DocumentType == LANRERIAMenuMaster.InventoryChequeMaster || DocumentType == LANRERIAMenuMaster.FinanceBankAccountChequeMaster || DocumentType == LANRERIAMenuMaster.InventorySalesReceipts || DocumentType == LANRERIAMenuMaster.InventoryPurchasePaymentsMaster || DocumentType == LANRERIAMenuMaster.FinanceBankDeposit || DocumentType == LANRERIAMenuMaster.FinanceBankWithdrawal)
            {
                DocumentType = LANRERIAMenuMaster.InventoryTenderMaster;
            }
            // strErrorInfo is reset only after the remap, which cannot fail, so it is empty before
            // the cache lookup.
            strErrorInfo = "";

            string division_id = apiData.division_id + "|" + (int)DocumentType;

            RedisValue value = LANRERIARedis.GetData(division_id + "|MasterNumberingSetup");
            LANRERIAWebMasterNumberingSetupInfo masterNumberingSetup = null;

            if (value.IsNull == false)
            {
                masterNumberingSetup = (LANRERIAIntUtility.LANRERIAWebMasterNumberingSetupInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebMasterNumberingSetupInfo), value));
                return masterNumberingSetup;
            }
            else
            {
                // The loader also receives the remapped type, so the numbering setup fetched for
                // these six types is the tender master's.
                masterNumberingSetup = LANRERIAWebVoucherNumberingSystem.Display_MasterNumberingSetup(apiData, DocumentType, out strErrorInfo);

                if (masterNumberingSetup != null)
                {
                    LANRERIARedis.SetData(division_id + "|MasterNumberingSetup", LANRERIAConvert.ClassToJson(masterNumberingSetup));
                }
                return masterNumberingSetup;
            }
        }

        internal static void ClearMasterNumberingSetup(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster DocumentType)
        {
            // This key is built without the remap. To remove the entry shared by the six remapped
            // types, callers must pass InventoryTenderMaster itself.
            string division_id = apiData.division_id + "|" + (int)DocumentType;
            LANRERIARedis.DeleteData(division_id + "|MasterNumberingSetup");
        }

        /// <summary>
        /// This method is used to Get Currency Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="CurrencyID">CurrencyID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Currency Master Info.</returns>
        internal static LANRERIAWebCurrencyMasterInfo GetCurrencyMasterInfo(APIExtendedData apiData, string CurrencyID, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Currency info is keyed by the currency ID alone, not by division or company. For
            // example ID "X" gives "X|GetCurrencyMasterInfo".
            string division_id = CurrencyID;


            RedisValue value = LANRERIARedis.GetData(division_id + "|GetCurrencyMasterInfo");
            LANRERIAWebCurrencyMasterInfo currencyMasterInfo = null;


            if (value.IsNull == false)
            {
                currencyMasterInfo = (LANRERIAIntUtility.LANRERIAWebCurrencyMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebCurrencyMasterInfo), value));
                return currencyMasterInfo;
            }
            else
            {

                // On a miss the currency is loaded by ID, and any non-null result is cached under
                // the ID-only key.
                currencyMasterInfo = FWSaveDisplayMasterFunction.Display_Currency(apiData, CurrencyID, out strErrorInfo);

                if (currencyMasterInfo != null)
                {
                    LANRERIARedis.SetData(division_id + "|GetCurrencyMasterInfo", LANRERIAConvert.ClassToJson(currencyMasterInfo));
                }
                return currencyMasterInfo;
            }

        }

        internal static void ClearCurrencyMasterInfo(string CurrencyID)
        {
            string division_id = CurrencyID;
            // Uses the same ID-only key, so one call clears the currency for every division
            // sharing this store.
            LANRERIARedis.DeleteData(division_id + "|GetCurrencyMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Item Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ItemID">ItemID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Item Master Info.</returns>
        internal static LANRERIAWebItemMasterInfo GetItemMasterInfo(APIExtendedData apiData, string ItemID, out string strErrorInfo)
        {
            strErrorInfo = "";
            // An ID that fails IsValidGUID returns a new empty object, not null, without touching
            // the cache, and strErrorInfo stays empty.
            if (!LANRERIAValidateData.IsValidGUID(ItemID))
            {
                return new LANRERIAWebItemMasterInfo();
            }

            string division_id = ItemID;

            // Item info is keyed by the item ID alone, ending in "|GetItemMasterInfo".
            RedisValue value = LANRERIARedis.GetData(division_id + "|GetItemMasterInfo");
            LANRERIAWebItemMasterInfo itemMasterInfo = null;

            if (value.IsNull == false)
            {
                itemMasterInfo = (LANRERIAIntUtility.LANRERIAWebItemMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebItemMasterInfo), value));
                return itemMasterInfo;
            }
            else
            {
                itemMasterInfo = FWSaveDisplayMasterFunction.Display_Item(apiData, ItemID, out strErrorInfo);

                // Error text from the load also returns a new empty object and caches nothing. Any
                // item the loader returned alongside the error is discarded.
                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                {
                    return new LANRERIAWebItemMasterInfo();
                }

                if (itemMasterInfo != null)
                {
                    // Only an error-free, non-null item is cached.
                    LANRERIARedis.SetData(division_id + "|GetItemMasterInfo", LANRERIAConvert.ClassToJson(itemMasterInfo));
                }
                return itemMasterInfo;
            }
        }

        internal static void ClearItemMasterInfo(string ItemID)
        {
            string division_id = ItemID;
            LANRERIARedis.DeleteData(division_id + "|GetItemMasterInfo");
        }


        /// <summary>
        /// This method is used to Get Branch/Warehouse Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Branch/Warehouse Master Info.</returns>
        internal static LANRERIAWebBranchWarehouseMasterInfo GetBranchWarehouseMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";
            // Unlike GetItemMasterInfo, an invalid branch or warehouse ID returns null rather than
            // an empty object, with strErrorInfo left empty.
            if (!LANRERIAValidateData.IsValidGUID(ID))
            {
                return null;
            }

            string mem_id = ID;

            // Keyed by the branch or warehouse ID alone, ending in
            // "|GetBranchWarehouseMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetBranchWarehouseMasterInfo");
            LANRERIAWebBranchWarehouseMasterInfo branchWarehouseMasterInfo = null;

            if (value.IsNull == false)
            {
                branchWarehouseMasterInfo = (LANRERIAIntUtility.LANRERIAWebBranchWarehouseMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebBranchWarehouseMasterInfo), value));
                return branchWarehouseMasterInfo;
            }
            else
            {

                // On a miss the record is loaded by ID, and any non-null result is cached whatever
                // strErrorInfo holds.
                branchWarehouseMasterInfo = FWSaveDisplayMasterFunction.Display_BranchWarehouse(apiData, ID, out strErrorInfo);

                if (branchWarehouseMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetBranchWarehouseMasterInfo", LANRERIAConvert.ClassToJson(branchWarehouseMasterInfo));
                }

                return branchWarehouseMasterInfo;
            }
        }

        internal static void ClearBranchWarehouseMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetBranchWarehouseMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Salesman Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Salesman Master Info.</returns>
        internal static LANRERIAWebSalesTeamMasterInfo GetSalesmanMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";
            // An invalid salesman ID returns null with an empty error and no cache access.
            if (!LANRERIAValidateData.IsValidGUID(ID))
            {
                return null;
            }

            string mem_id = ID;

            // Keyed by the salesman ID alone, ending in "|GetSalesmanMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetSalesmanMasterInfo");
            LANRERIAWebSalesTeamMasterInfo salesmanMasterInfo = null;

            if (value.IsNull == false)
            {
                salesmanMasterInfo = (LANRERIAIntUtility.LANRERIAWebSalesTeamMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebSalesTeamMasterInfo), value));
                return salesmanMasterInfo;
            }
            else
            {

                // The sales team record is loaded by ID, and a non-null result is cached.
                salesmanMasterInfo = FWSaveDisplayMasterFunction.Display_SalesTeam(apiData, ID, out strErrorInfo);

                if (salesmanMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetSalesmanMasterInfo", LANRERIAConvert.ClassToJson(salesmanMasterInfo));
                }

                return salesmanMasterInfo;
            }
        }

        internal static void ClearSalesmanMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetSalesmanMasterInfo");
        }

        /// <summary>
        /// This method is used to Get State Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The State Master Info.</returns>
        internal static LANRERIAWebStateMasterInfo GetStateMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            // No GUID check is made here, so any string, including an empty one, becomes part of
            // the key "ID|GetStateMasterInfo".
            string mem_id = ID;

            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetStateMasterInfo");
            LANRERIAWebStateMasterInfo stateMasterInfo = null;

            if (value.IsNull == false)
            {
                stateMasterInfo = (LANRERIAIntUtility.LANRERIAWebStateMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebStateMasterInfo), value));
                return stateMasterInfo;
            }
            else
            {
                // On a miss the state is loaded by the given ID, and a non-null result is cached.
                stateMasterInfo = FWSaveDisplayMasterFunction.Display_State(apiData, ID, out strErrorInfo);

                if (stateMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetStateMasterInfo", LANRERIAConvert.ClassToJson(stateMasterInfo));
                }

                return stateMasterInfo;
            }
        }

        internal static void ClearStateMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetStateMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Employee Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Employee Master Info.</returns>
        internal static LANRERIAWebEmployeeMasterInfo GetEmployeeMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;
            // Keyed by the employee ID alone, ending in "|GetEmployeeMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetEmployeeMasterInfo");
            LANRERIAWebEmployeeMasterInfo empMasterInfo = null;

            if (value.IsNull == false)
            {
                empMasterInfo = (LANRERIAIntUtility.LANRERIAWebEmployeeMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebEmployeeMasterInfo), value));
                return empMasterInfo;
            }
            else
            {
                // The employee is loaded as of the current date and time. The cached copy keeps
                // that snapshot until ClearEmployeeMasterInfo or ClearAllStatic removes it, so
                // later calls return data as of the first load.
                empMasterInfo = FWPayrollFunction.Display_EmployeeMaster(apiData, ID, DateTime.Now, out strErrorInfo);

                if (empMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetEmployeeMasterInfo", LANRERIAConvert.ClassToJson(empMasterInfo));
                }

                return empMasterInfo;
            }
        }

        internal static void ClearEmployeeMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetEmployeeMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Party Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Party Master Info.</returns>
        internal static LANRERIAWebBusinessPartnerMasterInfo GetPartyMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;

            // Keyed by the party ID alone, ending in "|GetPartyMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetPartyMasterInfo");
            LANRERIAWebBusinessPartnerMasterInfo partyMasterInfo = null;

            {
                partyMasterInfo = FWSaveDisplayMasterFunction.Display_BusinessPartner(apiData, ID, out strErrorInfo);

                if (partyMasterInfo != null)
                {
                    // A non-null party record is written under the ID-only key that
                    // ClearPartyMasterInfo also uses.
                    LANRERIARedis.SetData(mem_id + "|GetPartyMasterInfo", LANRERIAConvert.ClassToJson(partyMasterInfo));
                }

                return partyMasterInfo;
            }
        }

        internal static void ClearPartyMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetPartyMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Sub Party Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Sub Party Master Info.</returns>
        internal static LANRERIAWebBusinessPartnerSubMasterInfo GetSubPartyMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;

            // Keyed by the sub-party ID alone, ending in "|GetSubPartyMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetSubPartyMasterInfo");
            LANRERIAWebBusinessPartnerSubMasterInfo SubpartyMasterInfo = null;

            if (value.IsNull == false)
            {
                SubpartyMasterInfo = (LANRERIAIntUtility.LANRERIAWebBusinessPartnerSubMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebBusinessPartnerSubMasterInfo), value));
                return SubpartyMasterInfo;
            }
            else
            {
                // On a miss the sub-party is loaded by ID, and a non-null result is cached.
                SubpartyMasterInfo = FWSaveDisplayMasterFunction.Display_BusinessPartnerSub(apiData, ID, out strErrorInfo);

                if (SubpartyMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetSubPartyMasterInfo", LANRERIAConvert.ClassToJson(SubpartyMasterInfo));
                }

                return SubpartyMasterInfo;
            }
        }

        internal static void ClearSubPartyMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetSubPartyMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Taxcode Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Taxcode Master Info.</returns>
        internal static LANRERIAWebTaxCodeMasterInfo GetTaxcodeMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;

            // Keyed by the tax code ID alone, ending in "|GetTaxcodeMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetTaxcodeMasterInfo");
            LANRERIAWebTaxCodeMasterInfo taxcodeMasterInfo = null;

            if (value.IsNull == false)
            {
                taxcodeMasterInfo = (LANRERIAIntUtility.LANRERIAWebTaxCodeMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebTaxCodeMasterInfo), value));
                return taxcodeMasterInfo;
            }
            else
            {
                // On a miss the tax code is loaded by ID, and any non-null result is cached.
                taxcodeMasterInfo = FWSaveDisplayMasterFunction.Display_TaxCode(apiData, ID, out strErrorInfo);

                if (taxcodeMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetTaxcodeMasterInfo", LANRERIAConvert.ClassToJson(taxcodeMasterInfo));
                }

                return taxcodeMasterInfo;
            }
        }

        internal static void ClearTaxcodeMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetTaxcodeMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Tender Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Tender Master Info.</returns>
        internal static LANRERIAWebTenderTypeMasterInfo GetTenderMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;

            // Keyed by the tender type ID alone, ending in "|GetTenderMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetTenderMasterInfo");
            LANRERIAWebTenderTypeMasterInfo tenderMasterInfo = null;

            if (value.IsNull == false)
            {
                tenderMasterInfo = (LANRERIAIntUtility.LANRERIAWebTenderTypeMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebTenderTypeMasterInfo), value));
                return tenderMasterInfo;
            }
            else
            {
                // On a miss the tender type is loaded by ID, and a non-null result is cached.
                tenderMasterInfo = FWSaveDisplayMasterFunction.Display_TenderTypeMaster(apiData, ID, out strErrorInfo);

                if (tenderMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetTenderMasterInfo", LANRERIAConvert.ClassToJson(tenderMasterInfo));
                }

                return tenderMasterInfo;
            }
        }

        internal static void ClearTenderMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetTenderMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Ledger Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Ledger Master Info.</returns>
        internal static LANRERIAWebLedgerMasterInfo GetLedgerMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;

            // Keyed by the ledger ID alone. ClearLedgerMasterInfo, further down, removes the same
            // "ID|GetLedgerMasterInfo" key.
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetLedgerMasterInfo");
            LANRERIAWebLedgerMasterInfo ledgerMasterInfo = null;

            if (value.IsNull == false)
            {
                ledgerMasterInfo = (LANRERIAIntUtility.LANRERIAWebLedgerMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebLedgerMasterInfo), value));
                return ledgerMasterInfo;
            }
            else
            {
                // On a miss the ledger is loaded by ID, and any non-null result is cached.
                ledgerMasterInfo = FWSaveDisplayMasterFunction.Display_Ledger(apiData, ID, out strErrorInfo);

                if (ledgerMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetLedgerMasterInfo", LANRERIAConvert.ClassToJson(ledgerMasterInfo));
                }

                return ledgerMasterInfo;
            }
        }

        /// <summary>
        /// This method is used to Get Leave Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Leave Master Info.</returns>
        internal static LANRERIAWebLeaveMasterInfo GetLeaveMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;

            // Keyed by the leave ID alone, ending in "|GetLeaveMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetLeaveMasterInfo");
            LANRERIAWebLeaveMasterInfo leaveMasterInfo = null;

            if (value.IsNull == false)
            {
                leaveMasterInfo = (LANRERIAIntUtility.LANRERIAWebLeaveMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebLeaveMasterInfo), value));
                return leaveMasterInfo;
            }
            else
            {
                // Leave records come from the payroll functions rather than the master display
                // functions.
                leaveMasterInfo = FWPayrollFunction.Display_LeaveMaster(apiData, ID, out strErrorInfo);

                if (leaveMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetLeaveMasterInfo", LANRERIAConvert.ClassToJson(leaveMasterInfo));
                }

                return leaveMasterInfo;
            }
        }

        internal static void ClearLeaveMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetLeaveMasterInfo");
        }

        internal static void ClearLedgerMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetLedgerMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Project Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Project Master Info.</returns>
        internal static LANRERIAWebProjectMasterInfo GetProjectMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;

            // Keyed by the project ID alone, ending in "|GetProjectMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetProjectMasterInfo");
            LANRERIAWebProjectMasterInfo projectMasterInfo = null;

            if (value.IsNull == false)
            {
                projectMasterInfo = (LANRERIAIntUtility.LANRERIAWebProjectMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebProjectMasterInfo), value));
                return projectMasterInfo;
            }
            else
            {
                // Project records come from the business vertical functions, and a non-null result
                // is cached.
                projectMasterInfo = FWBusinessVerticleFunction.Display_ProjectMaster(apiData, ID, out strErrorInfo);

                if (projectMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetProjectMasterInfo", LANRERIAConvert.ClassToJson(projectMasterInfo));
                }

                return projectMasterInfo;
            }
        }

        internal static void ClearProjectMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetProjectMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Sub Item Master Info.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="ID">ID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Sub Item Master Info.</returns>
        internal static LANRERIAWebItemSubMasterInfo GetSubItemMasterInfo(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = "";

            string mem_id = ID;

            // Keyed by the sub-item ID alone, ending in "|GetSubItemMasterInfo".
            RedisValue value = LANRERIARedis.GetData(mem_id + "|GetSubItemMasterInfo");
            LANRERIAWebItemSubMasterInfo subItemMasterInfo = null;

            if (value.IsNull == false)
            {
                subItemMasterInfo = (LANRERIAIntUtility.LANRERIAWebItemSubMasterInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebItemSubMasterInfo), value));
                return subItemMasterInfo;
            }
            else
            {
                // On a miss the sub-item is loaded by ID, and a non-null result is cached.
                subItemMasterInfo = FWSaveDisplayMasterFunction.Display_SubItem(apiData, ID, out strErrorInfo);

                if (subItemMasterInfo != null)
                {
                    LANRERIARedis.SetData(mem_id + "|GetSubItemMasterInfo", LANRERIAConvert.ClassToJson(subItemMasterInfo));
                }

                return subItemMasterInfo;
            }
        }

        internal static void ClearSubItemMasterInfo(string ID)
        {
            string mem_id = ID;
            LANRERIARedis.DeleteData(mem_id + "|GetSubItemMasterInfo");
        }

        /// <summary>
        /// This method is used to Get Document Item Property.
        /// </summary>
        /// <param name="apiData">api data</param>
        /// <param name="DocumentType">DocumentType</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>The Document ItemProperty.</returns>
        internal static LANRERIAIntUtility.FCANDocumentItemProperty GetDocumentItemProperty(APIExtendedData apiData, LANRERIAMenuMaster DocumentType, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The key combines division, user and the type's integer value. For example D1, U7 and
            // value 12 give "D1|U7|12|DocumentItemProperty", so each user has separate item
            // properties per document type.
            string division_id = apiData.division_id + "|" + apiData.user_id + "|" + (int)DocumentType;

            RedisValue value = LANRERIARedis.GetData(division_id + "|DocumentItemProperty");
            LANRERIAIntUtility.FCANDocumentItemProperty itemProperty = null;

            if (value.IsNull == false)
            {
                itemProperty = (FCANDocumentItemProperty)(LANRERIAConvert.JsonToClass(typeof(FCANDocumentItemProperty), value));
                return itemProperty;
            }
            else
            {
                // On a miss the attribute behaviour is loaded for the document type, and a
                // non-null result is cached for this user.
                itemProperty = FWConfigurationFunction.Display_SDAttributeBehaviour(apiData, DocumentType, out strErrorInfo);

                if (itemProperty != null)
                {
                    LANRERIARedis.SetData(division_id + "|DocumentItemProperty", LANRERIAConvert.ClassToJson(itemProperty));
                }
                return itemProperty;
            }
        }

        internal static void ClearDocumentItemProperty(APIExtendedData apiData, LANRERIAMenuMaster DocumentType)
        {
            // Rebuilds the division, user and type key, so only the calling user's entry for this
            // type is removed.
            string division_id = apiData.division_id + "|" + apiData.user_id + "|" + (int)DocumentType;
            LANRERIARedis.DeleteData(division_id + "|DocumentItemProperty");
        }

        /// <summary>
        /// Report data sets.
        /// </summary>
        private static DataSet dsReportDetail = null, dsReportViewDetail = null, dsReportMaster = null;

        /// <summary>
        /// This method is used to Get APIExtendedData.
        /// </summary>
        /// <param name="company_id">company_id</param>
        /// <param name="division_id">division_id</param>
        /// <param name="user_id">user_id</param>
        /// <param name="fin_start_date">fin_start_date</param>
        /// <returns>APIExtendedData</returns>
        internal static APIExtendedData GetAPIExtendedData(string company_id, string division_id, string user_id, string fin_start_date)
        {
            // The key is company, division, user and financial start date, followed by
            // "|ExtendedData". ClearAllStatic keeps keys with this ending.
            string key = company_id + "|" + division_id + "|" + user_id + "|" + fin_start_date;

            RedisValue value = LANRERIARedis.GetData(key + "|ExtendedData");
            APIExtendedData apiData = null;

            if (value.IsNull == false)
            {
                apiData = (APIExtendedData)(LANRERIAConvert.JsonToClass(typeof(APIExtendedData), value));
                return apiData;
            }
            // A miss returns null without loading anything. The data exists only if
            // SetAPIExtendedData or other code has stored it.
            return null;
        }

        internal static void SetAPIExtendedData(string company_id, string division_id, string user_id, APIExtendedData apiData)
        {
            string key = company_id + "|" + division_id + "|" + user_id;

            // Written under a key ending in "|ExtendedData", so ClearAllStatic leaves it in place.
            LANRERIARedis.SetData(key + "|ExtendedData", LANRERIAConvert.ClassToJson(apiData));
        }

        /// <summary>
        /// This method is used to Get List View Configuration.
        /// </summary>
        /// <param name="apiData">apiData</param>
        /// <param name="listViewType">listViewType</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>LANRERIAWebListViewConfigurationInfo</returns>
        internal static LANRERIAWebListViewConfigurationInfo GetListViewConfiguration(APIExtendedData apiData, LANRERIAMasterListType listViewType, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The key is only the list type's enum name, for example a type named X gives
            // "X|ListViewConfiguration". It is shared by every company, division and user that
            // uses this store.
            RedisValue value = LANRERIARedis.GetData(listViewType + "|ListViewConfiguration");
            LANRERIAWebListViewConfigurationInfo listViewConfiguration = null;

            if (value.IsNull == false)
            {
                listViewConfiguration = (LANRERIAWebListViewConfigurationInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebListViewConfigurationInfo), value));
                return listViewConfiguration;
            }
            else
            {
                // Requests the List configuration for the given list type, with the menu master
                // set to None.
                LANRERIAServiceRetObject retObj = FWConfigurationFunction.GetListViewConfiguration(apiData, LANRERIAListType.List, listViewType, LANRERIAMenuMaster.None, true);

                // A non-OK reply passes the service Message back and returns null without caching.
                if (retObj.ReturnCode != SERVICE_CODES.SUCCESS_NODE.SUCCESS_OK)
                {
                    strErrorInfo = retObj.Message;
                    return null;
                }

                if (retObj != null && retObj.ReturnCode == SERVICE_CODES.SUCCESS_NODE.SUCCESS_OK)
                {
                    // The reply's JSON is deserialized, and only a non-null result is stored.
                    listViewConfiguration = (LANRERIAIntUtility.LANRERIAWebListViewConfigurationInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAIntUtility.LANRERIAWebListViewConfigurationInfo), retObj.JsonDataTable));

                    if (listViewConfiguration != null)
                    {
                        // Stored re-serialized from the object rather than as the service's raw
                        // JSON.
                        LANRERIARedis.SetData(listViewType + "|ListViewConfiguration", LANRERIAConvert.ClassToJson(listViewConfiguration));
                    }
                }
                return listViewConfiguration;
            }
        }

        internal static void ClearListViewConfiguration(LANRERIAMasterListType listViewType)
        {
            // Deletes the configuration for this list type for every caller sharing the store,
            // since the key has no company or user part.
            LANRERIARedis.DeleteData(listViewType + "|ListViewConfiguration");
        }

        /// <summary>
        /// This method is used to Get Edit List Configuration.
        /// </summary>
        /// <param name="apiData">apiData</param>
        /// <param name="MasterType">MasterType</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>LANRERIAWebListViewConfigurationInfo</returns>
        internal static LANRERIAWebListViewConfigurationInfo GetEditListConfiguration(APIExtendedData apiData, LANRERIAMenuMaster MasterType, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Edit list configuration is keyed by the menu master's enum name alone, ending in
            // "|EditListConfiguration", shared across all companies and users.
            RedisValue value = LANRERIARedis.GetData(MasterType + "|EditListConfiguration");
            LANRERIAWebListViewConfigurationInfo editListConfiguration = null;

            if (value.IsNull == false)
            {
                editListConfiguration = (LANRERIAWebListViewConfigurationInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebListViewConfigurationInfo), value));
                return editListConfiguration;
            }
            else
            {
                // Requests the Edit configuration for the menu master, with the master list type
                // set to None; this is the reverse of GetListViewConfiguration.
                LANRERIAServiceRetObject retObj = FWConfigurationFunction.GetListViewConfiguration(apiData, LANRERIAListType.Edit, LANRERIAMasterListType.None, MasterType, true);

                // A non-OK reply passes the Message back and returns null without caching.
                if (retObj.ReturnCode != SERVICE_CODES.SUCCESS_NODE.SUCCESS_OK)
                {
                    strErrorInfo = retObj.Message;
                    return null;
                }

                if (retObj != null && retObj.ReturnCode == SERVICE_CODES.SUCCESS_NODE.SUCCESS_OK)
                {
                    editListConfiguration = (LANRERIAIntUtility.LANRERIAWebListViewConfigurationInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAIntUtility.LANRERIAWebListViewConfigurationInfo), retObj.JsonDataTable));

                    if (editListConfiguration != null)
                    {
                        LANRERIARedis.SetData(MasterType + "|EditListConfiguration", LANRERIAConvert.ClassToJson(editListConfiguration));
                    }
                }
                return editListConfiguration;
            }

        }

        /// <summary>
        /// This method is used to Get Menu Item Property.
        /// </summary>
        /// <param name="MasterType">MasterType</param>
        /// <returns>LANRERIADocumentProperty</returns>
        internal static LANRERIADocumentProperty GetMenuItemProperty(LANRERIAMenuMaster MasterType)
        {
            // The UI category is computed on every call, but it is used only when the property is
            // rebuilt on a miss.
            FCAUICategory UICategory = LANRERIAConvert.GetMainMenuType(MasterType);

            // Keyed by the menu master's enum name alone, ending in "|GetMenuItemProperty".
            RedisValue value = LANRERIARedis.GetData(MasterType + "|GetMenuItemProperty");
            LANRERIADocumentProperty menuItemProperty = null;


            if (value.IsNull == false)
            {
                menuItemProperty = (LANRERIAIntUtility.LANRERIADocumentProperty)(LANRERIAConvert.JsonToClass(typeof(LANRERIADocumentProperty), value));
                return menuItemProperty;
            }
            else
            {
                // On a miss the property is built only from conversion helpers and a resource
                // lookup, with no database access. The result depends on MasterType alone.
                menuItemProperty = new LANRERIADocumentProperty(MasterType);
                // The document name is the resource string looked up by the enum's name.
                menuItemProperty.DocumentName = LANRERIAResourceUtility.GetStringValue("", MasterType.ToString(), "");
                menuItemProperty.UICategory = UICategory;
                menuItemProperty.VoucherPartyDebitCreditMode = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(MasterType);
                menuItemProperty.InOutType = LANRERIAConvert.GetDocumentMovement(MasterType);
                menuItemProperty.SalePurchaseType = LANRERIAConvert.GetDocumentSalePurchaseType(MasterType);
                menuItemProperty.IsEWayBillApplicable = LANRERIAConvert.IsEWayBillApplicable(MasterType);
                menuItemProperty.BillingSetupDocumentType = LANRERIAConvert.GetBillingSetupDocumentType(MasterType);
                menuItemProperty.IsUIConfigurationApplicable = LANRERIAConvert.UIConfigurationApplicableInDocs(MasterType);

                menuItemProperty.GridType = LANRERIAConvert.GetGridType(MasterType);

                menuItemProperty.FunctionType = LANRERIAConvert.GetUIFunctionType(MasterType);

                menuItemProperty.UISubCategory = LANRERIAConvert.GetUISubCategory(MasterType);

                menuItemProperty.SalePurchaseJournal = LANRERIAConvert.IsSPJVoucher(MasterType);
                // The parent document list is set only for InventoryChallan categories. Other
                // categories keep whatever the constructor leaves there.
                if (UICategory == FCAUICategory.InventoryChallan)
                {
                    menuItemProperty.ParentDocumentList = LANRERIAConvert.GetParentDocumentList(MasterType);
                }
                // The built property is cached in every case, with no null check. In this class it
                // is removed only by ClearAllStatic.
                LANRERIARedis.SetData(MasterType + "|GetMenuItemProperty", LANRERIAConvert.ClassToJson(menuItemProperty));
                return menuItemProperty;
            }
        }

        internal static void ClearEditListConfiguration(LANRERIAMenuMaster MasterType)
        {
            // Removes the edit list configuration for this menu master for every caller, matching
            // the name-only key used by GetEditListConfiguration.
            LANRERIARedis.DeleteData(MasterType + "|EditListConfiguration");
        }
        /// <summary>
        /// This method is used to Get Layout For View of type MemoryStream.
        /// </summary>
        /// <param name="viewID">Guid viewID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>MemoryStream</returns>
        internal static MemoryStream GetLayoutForView(Guid viewID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // An empty GUID returns null straight away, with no database call and an empty error.
            if (viewID == Guid.Empty)
            {
                return null;
            }
            DataRow drViewInfo = null;
            // Reads the view row directly from the company database on every call. Layouts are not
            // cached here.
            DataSet dsView = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayView, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { viewID }, true, out strErrorInfo, true);
            // A query error returns null, with the error text left in strErrorInfo.
            if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
            {
                return null;
            }

            // An invalid or empty dataset returns null with an empty error, which callers cannot
            // tell apart from a view with no layout.
            if (LANRERIAValidateData.IsNotValidDataSet(dsView) == true)
            {
                return null;
            }

            // Only the first row of the first table is used.
            drViewInfo = dsView.Tables[0].Rows[0];
            MemoryStream layout = null;

            if (LANRERIAValidateData.IsValidString(drViewInfo["ViewDetail"]) == true)
            {
                // The ViewDetail column is cast to a byte array, so it must hold binary data.
                byte[] viewBytes = (byte[])drViewInfo["ViewDetail"];

                // A null or zero-length array leaves the layout null, so callers get null for a
                // view without a stored layout.
                if (viewBytes != null && viewBytes.Length != 0)
                {
                    // The stream wraps the byte array directly and starts at position 0. The
                    // caller owns it and should dispose it.
                    layout = new MemoryStream(viewBytes);
                }
            }
            return layout;
        }

        internal static DataTable GetReportsRestrictedFormat(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // The key is the company ID plus "|ReportsRestrictedFormat", so one table is cached
            // per company.
            string key = apiData.company_id + "|ReportsRestrictedFormat";

            RedisValue value = LANRERIARedis.GetData(key);
            DataTable resFormat = null;

            if (value.IsNull == false)
            {
                // A hit returns a DataTable rebuilt from the cached JSON rather than the table
                // produced by the database query.
                resFormat = LANRERIAConvert.JsonToDataTable(LANRERIAConvert.ToString(value));
                return resFormat;
            }
            else
            {
                // On a miss every row of the restriction table is read from the caller's database.
                DataSet repResFormats = FWDataFunctions.GetMiscData("select * from ConReportFormatRestriction", apiData.db_name, out strErrorInfo);

                // With no valid dataset, null is returned and nothing is cached, so later calls
                // query the database again. Any query error stays in strErrorInfo.
                if (LANRERIAValidateData.IsNotValidDataSet(repResFormats) == true)
                {
                    return null;
                }

                resFormat = repResFormats.Tables[0];

                if (resFormat != null)
                {
                    // The first table is serialized to JSON text for storage and rebuilt on later
                    // hits.
                    LANRERIARedis.SetData(key, (LANRERIAConvert.DataTableToJSon(resFormat)));
                }

                return resFormat;
            }
        }

        internal static DataTable GetUserReportFormatRestrictionMapping(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // The key is the company ID plus "|UserReportFormatRestrictionMapping", one mapping
            // table per company.
            string key = apiData.company_id + "|UserReportFormatRestrictionMapping";

            RedisValue value = LANRERIARedis.GetData(key);
            DataTable resFormat = null;

            if (value.IsNull == false)
            {
                resFormat = LANRERIAConvert.JsonToDataTable(LANRERIAConvert.ToString(value));
                return resFormat;
            }
            else
            {
                // On a miss every row of the restriction mapping table is read from the caller's
                // database.
                DataSet repResFormats = FWDataFunctions.GetMiscData("select * from ConReportFormatRestrictionMapping", apiData.db_name, out strErrorInfo);

                if (LANRERIAValidateData.IsNotValidDataSet(repResFormats) == true)
                {
                    return null;
                }

                resFormat = repResFormats.Tables[0];
                if (resFormat != null)
                {

                    // The mapping table is cached as JSON and rebuilt with JsonToDataTable on
                    // later hits.
                    LANRERIARedis.SetData(key, (LANRERIAConvert.DataTableToJSon(resFormat)));
                }
                return resFormat;
            }
        }

        internal static LANRERIAWebConfigurDocumentPrintFormatInfo GetDocReportMaster(APIExtendedData apiData, string ReportID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // The key combines company and report ID, for example "C1|R9|DocReportMaster".
            // ClearDocReportMaster builds the same key.
            string key = apiData.company_id + "|" + ReportID + "|DocReportMaster";
            RedisValue value = LANRERIARedis.GetData(key);
            LANRERIAWebConfigurDocumentPrintFormatInfo docReport = null;

            if (value.IsNull == false)
            {
                docReport = (LANRERIAIntUtility.LANRERIAWebConfigurDocumentPrintFormatInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebConfigurDocumentPrintFormatInfo), value));
                return docReport;
            }
            else
            {
                // On a miss the print configuration is loaded for the report ID, and any non-null
                // result is cached.
                docReport = FWConfigurationFunction.Display_DocumentPrintConfiguration(apiData, ReportID, out strErrorInfo);

                if (docReport != null)
                {
                    LANRERIARedis.SetData(key, LANRERIAConvert.ClassToJson(docReport));
                }
                return docReport;
            }
        }
        internal static void ClearDocReportMaster(APIExtendedData apiData, string ReportID)
        {
            string key = apiData.company_id + "|" + ReportID + "|DocReportMaster";
            LANRERIARedis.DeleteData(key);
        }

        /// <summary>
        /// This method is used to Get Report Configuration.
        /// </summary>
        /// <param name="apiData">apiData</param>
        /// <param name="ObjectID">ObjectID</param>
        /// <param name="ReportID">Guid ReportID</param>
        /// <param name="strErrorInfo">out param strErrorInfo</param>
        /// <returns>LANRERIAWebReportConfigInfo</returns>
        internal static LANRERIAWebReportConfigInfo GetReportConfiguration(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster ObjectID, System.Guid ReportID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // The key uses the enum's GetHashCode value, which is derived from its underlying
            // value, together with the report GUID. It has no company part, and
            // ClearReportConfiguration must compute the hash the same way.
            string key = ObjectID.GetHashCode() + "|" + ReportID.ToString() + "|ReportConfiguration";

            RedisValue value = LANRERIARedis.GetData(key);
            LANRERIAWebReportConfigInfo reportConfig = null;

            if (value.IsNull == false)
            {
                reportConfig = (LANRERIAIntUtility.LANRERIAWebReportConfigInfo)(LANRERIAConvert.JsonToClass(typeof(LANRERIAWebReportConfigInfo), value));
                return reportConfig;
            }
            else
            {
                // On a miss the configuration is loaded with the GUID as text and false as the
                // last flag, and a non-null result is cached.
                reportConfig = FWReportFunction.DisplayReportConfiguration(apiData, ObjectID, ReportID.ToString(), false, out strErrorInfo);

                if (reportConfig != null)
                {
                    LANRERIARedis.SetData(key, LANRERIAConvert.ClassToJson(reportConfig));
                }
                return reportConfig;
            }
        }
        internal static void ClearReportConfiguration(LANRERIAMenuMaster ObjectID, Guid ReportID)
        {
            // Rebuilds the hash and GUID key, so this removes the cached configuration for every
            // company sharing the store.
            string key = ObjectID.GetHashCode() + "|" + ReportID.ToString() + "|ReportConfiguration";
            LANRERIARedis.DeleteData(key);
        }
    }
}
