/*
 * Reads, checks and stores user records and each user's per-company permission periods in the
 * company database. Display_UserInfo turns one row of the DisplayUserInfo query into an
 * FCANUserInfo, and it can enforce login rules first. Save_UserInfo writes the same object back,
 * packing the pipe-separated authority string and the seven-character weekday string in the order
 * Display_UserInfo unpacks them. Display_UserCompanyMapping and Save_UserCompanyMapping read and
 * replace the user–company mapping list, seen from one user or from one company depending on
 * MasterType. Both save methods send their writes through SetData and call ClearUserInfo for the
 * apiData only after those writes succeed.
 */
using System;
using System.Data;
using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        #region Display_UserInfo

        /// <summary>
        /// Loads one user by UserID and maps the first row of the DisplayUserInfo query onto a new
        /// FCANUserInfo. With FromDisplay false it acts as a login gate: the row must pass five
        /// checks in order (group active, user active, today allowed, current time inside the slot,
        /// not expired). The first failing check sets strErrorInfo and returns null. With
        /// FromDisplay true those checks are skipped. On success the return is non-null, but
        /// strErrorInfo then holds whatever the attachment lookup reported.
        /// </summary>
        internal static FCANUserInfo Display_UserInfo(APIExtendedData apiData, string UserID, bool FromDisplay, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                FCANUserInfo userInfo = new FCANUserInfo();
                object[] Param1 = { UserID };
                DataSet mySet = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayUserInfo,
                    LANRERIAWebServerConfiguration.GetCompanyDBName(), Param1, false, out strErrorInfo, true);

                // A query error leaves its text in strErrorInfo and returns null before the data
                // set is examined.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }

                // No usable rows means the ID matched no user, so the caller gets null and a fixed
                // message.
                if (LANRERIAValidateData.IsNotValidDataSet(mySet))
                {
                    strErrorInfo = "Invalid user name";
                    return null;
                }
                // Only the first row is read; any further rows are ignored.
                DataRow dr = mySet.Tables[0].Rows[0];

                string strPassword = LANRERIAConvert.ToString(dr["Password"]);
                DateTime serverDate = LANRERIAConvert.ToDateTime(dr["ServerDate"]);
                // The weekday flags are a character string indexed from Sunday at 0, the same
                // layout Save_UserInfo writes; for example "0111110" allows Monday to Friday only.
                char[] WeekDays = LANRERIAConvert.ToString(dr["WeekDays"]).ToCharArray();

                // Each check returns early, so a user who breaks several rules sees only the first
                // failing message.
                if (!FromDisplay)
                {
                    #region User Name & Password
                    if (LANRERIAConvert.ToInt32(dr["UserGroupStatus"]) != 1)
                    {
                        strErrorInfo = "User group not active";
                        return null;
                    }

                    if (LANRERIAConvert.ToInt32(dr["Status"]) != 1)
                    {
                        strErrorInfo = "User not active";
                        return null;
                    }

                    // DayOfWeek gives 0 for Sunday through 6 for Saturday, so on a Wednesday (3)
                    // the fourth character must be '1'. The day comes from the database's
                    // ServerDate, not the local clock. A weekday string shorter than that index
                    // throws, and the catch below returns null with the exception text.
                    if (LANRERIAConvert.ToString(WeekDays[LANRERIAConvert.ToInt32(serverDate.DayOfWeek)]) != "1")
                    {
                        strErrorInfo = "User not Permitted for the day";
                        return null;
                    }

                    // Only the time-of-day parts of FromTime and ToTime are used, and they are
                    // compared with the local clock. With FromTime 09:00 and ToTime 18:00, a call
                    // at 18:30 fails because ToTime is earlier than now, and one at 08:45 fails
                    // because now is earlier than FromTime; exactly 18:00 or 09:00 passes.
                    TimeSpan toTime = LANRERIAConvert.ToDateTime(dr["ToTime"]).TimeOfDay;
                    TimeSpan fromTime = LANRERIAConvert.ToDateTime(dr["FromTime"]).TimeOfDay;

                    if (toTime < DateTime.Now.TimeOfDay || DateTime.Now.TimeOfDay < fromTime)
                    {
                        strErrorInfo = "User not Permitted for time slot";
                        return null;
                    }

                    // Dates are compared without their time parts, so a ValidUpto equal to the
                    // server date still allows login; it fails from the next day on.
                    if (LANRERIAConvert.ToDateTime(dr["ValidUpto"]).Date < serverDate.Date)
                    {
                        strErrorInfo = "User login expired";
                        return null;
                    }
                    #endregion
                }

                // The mapping below runs in both modes, and Status is copied into Active even when
                // the login checks were skipped, so a display call can return an inactive user.
                userInfo.Basic.ID = LANRERIAConvert.ToString(dr["ID"]);
                userInfo.Basic.Name = LANRERIAConvert.ToString(dr["UserName"]);
                userInfo.Basic.FullName = LANRERIAConvert.ToString(dr["FullName"]);
                userInfo.Basic.UserGroupID = LANRERIAConvert.ToString(dr["UserGroupID"]);
                userInfo.Basic.UserType = (LANRERIAServiceUserType)LANRERIAConvert.ToInt32(dr["UserType"]);
                userInfo.Basic.AutoLaunchUI = LANRERIAConvert.IntToMenuMaster(LANRERIAConvert.ToInt(dr["AutoLaunchUIID"]));
                userInfo.Basic.EmployeeCVID = LANRERIAConvert.ToString(dr["EmpCVID"]);
                userInfo.Basic.Address.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                userInfo.Basic.Address.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                userInfo.Basic.Address.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                userInfo.Basic.Address.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                userInfo.Basic.Address.City.name = LANRERIAConvert.ToString(dr["City"]);
                userInfo.Basic.Address.State.id = LANRERIAConvert.ToString(dr["StateID"]);
                userInfo.Basic.Address.Country.id = LANRERIAConvert.ToString(dr["CountryID"]);
                userInfo.Basic.Address.Email = LANRERIAConvert.ToString(dr["EmailID"]);
                userInfo.Basic.Address.Phone = LANRERIAConvert.ToString(dr["Phone"]);
                userInfo.Basic.DefCompanyID = LANRERIAConvert.ToString(dr["DefCompany"]);
                userInfo.Basic.TimeFrom = LANRERIAConvert.ToDateTimeString(dr["FromTime"]);
                userInfo.Basic.TimeTo = LANRERIAConvert.ToDateTimeString(dr["ToTime"]);
                userInfo.Basic.LoginAttempt = LANRERIAConvert.ToInt32(dr["LoginAttempt"]);

                // LanguageID is always English here, whatever the stored row holds.
                userInfo.Basic.LanguageID = FCALanguageType.English;
                userInfo.Basic.Theme = LANRERIAConvert.IntToMenuMaster(LANRERIAConvert.ToInt(dr["ThemeID"]));
                userInfo.Basic.FontName = LANRERIAConvert.ToString(dr["FontName"]);
                // A blank font falls back to the default name and size joined by a comma;
                // Save_UserInfo sends FontName back as it stands.
                if (string.IsNullOrWhiteSpace(userInfo.Basic.FontName))
                {
                    userInfo.Basic.FontName = LANRERIAGuidConstants.DefaultFontName + "," + LANRERIAGuidConstants.DefaultFontSize;
                }

                // Each flag is read only if the string is long enough, so a short or empty weekday
                // string leaves the missing days false instead of throwing; "1000001" gives Sunday
                // and Saturday only.
                userInfo.Basic.DaysAllowed.Sunday = WeekDays.Length > 0 ? (WeekDays[0] == '1') : false;
                userInfo.Basic.DaysAllowed.Monday = WeekDays.Length > 1 ? (WeekDays[1] == '1') : false;
                userInfo.Basic.DaysAllowed.Tuesday = WeekDays.Length > 2 ? (WeekDays[2] == '1') : false;
                userInfo.Basic.DaysAllowed.Wednesday = WeekDays.Length > 3 ? (WeekDays[3] == '1') : false;
                userInfo.Basic.DaysAllowed.Thrusday = WeekDays.Length > 4 ? (WeekDays[4] == '1') : false;
                userInfo.Basic.DaysAllowed.Friday = WeekDays.Length > 5 ? (WeekDays[5] == '1') : false;
                userInfo.Basic.DaysAllowed.Saturday = WeekDays.Length > 6 ? (WeekDays[6] == '1') : false;

                // Flag columns count as true only when they equal exactly 1; any other number
                // reads as false.
                userInfo.Basic.Active = LANRERIAConvert.ToInt32(dr["Status"]) == 1;
                userInfo.Basic.Fixed = LANRERIAConvert.ToInt32(dr["IsFixed"]) == 1;
                userInfo.Basic.WebAccess = LANRERIAConvert.ToInt32(dr["WebAccess"]) == 1;
                userInfo.Basic.DesktopAccess = LANRERIAConvert.ToInt32(dr["DTAccess"]) == 1;
                userInfo.Basic.MobileAccess = LANRERIAConvert.ToInt32(dr["MobileAccess"]) == 1;
                userInfo.Basic.PasswordExpiredInDays = LANRERIAConvert.ToInt32(dr["PassExpDays"]);
                userInfo.Basic.UserValidUpto = LANRERIAConvert.ToDateString(dr["ValidUpto"]);
                // The as cast turns any value that is not a byte array, such as a database null,
                // into null before the Base64 conversion; Save_UserInfo decodes these strings back
                // to bytes.
                userInfo.Basic.UserImage = LANRERIAConvert.ToBase64String(dr["UserImage"] as byte[]);
                userInfo.Basic.UserSignature = LANRERIAConvert.ToBase64String(dr["SignatureImage"] as byte[]);

                #region Authority Setup
                // AuthoritySetup is a pipe-separated list with fixed positions: 0 back-date entry,
                // 1 post-date entry, 2 credit-limit excess, 3 credit-days excess, then eight enum
                // codes. Save_UserInfo joins the fields in this same order. For "1|0|5000|30" only
                // the first four fields are set, and the enum fields are left as constructed.
                string AuthoritySetup = LANRERIAConvert.ToString(dr["AuthoritySetup"]);
                // Split always yields at least one element, so an empty AuthoritySetup still sets
                // AllowBackDateEntry from an empty string; the length checks let shorter strings
                // load without index errors.
                string[] AuthorityChaild = AuthoritySetup.Split("|".ToCharArray());

                if (AuthorityChaild.Length > 0)
                {
                    userInfo.Authorization.AllowBackDateEntry = LANRERIAConvert.ToInt(AuthorityChaild[0]);
                }

                if (AuthorityChaild.Length > 1)
                {
                    userInfo.Authorization.AllowPostDateEntry = LANRERIAConvert.ToInt(AuthorityChaild[1]);
                }

                if (AuthorityChaild.Length > 2)
                {
                    // Position 2 is parsed as a double, while its neighbours are integers.
                    userInfo.Authorization.AllowCreditLimitsExceed = LANRERIAConvert.ToDouble(AuthorityChaild[2]);
                }

                if (AuthorityChaild.Length > 3)
                {
                    userInfo.Authorization.AllowCreditDaysExceed = LANRERIAConvert.ToInt32(AuthorityChaild[3]);
                }

                if (AuthorityChaild.Length > 4)
                {
                    // Positions 4 to 11 are numeric codes cast straight to their enum types; a C#
                    // enum cast does no range check, so an unknown code becomes an undefined enum
                    // value.
                    userInfo.Authorization.AllowRecurringPosting = (FCAYesNo)LANRERIAConvert.ToInt(AuthorityChaild[4]);
                }

                if (AuthorityChaild.Length > 5)
                {
                    userInfo.Authorization.PendingActivityAlertDuration = (FCAYesNo)LANRERIAConvert.ToInt(AuthorityChaild[5]);
                }

                if (AuthorityChaild.Length > 6)
                {
                    userInfo.Authorization.NegativeStock = (LANRERIARestrictAction)LANRERIAConvert.ToInt(AuthorityChaild[6]);
                }

                if (AuthorityChaild.Length > 7)
                {
                    userInfo.Authorization.NegativeCashBalance = (LANRERIARestrictAction)LANRERIAConvert.ToInt(AuthorityChaild[7]);
                }

                if (AuthorityChaild.Length > 8)
                {
                    userInfo.Authorization.NegativeBankBalance = (LANRERIANegativeBankAction)LANRERIAConvert.ToInt(AuthorityChaild[8]);
                }

                if (AuthorityChaild.Length > 9)
                {
                    userInfo.Authorization.BudgetExceed = (LANRERIARestrictAction)LANRERIAConvert.ToInt(AuthorityChaild[9]);
                }

                if (AuthorityChaild.Length > 10)
                {
                    userInfo.Authorization.AllowAutoRequisition = (FCAYesNo)LANRERIAConvert.ToInt(AuthorityChaild[10]);
                }
                if (AuthorityChaild.Length > 11)
                {
                    userInfo.Authorization.AllowPOSCounter = (FCAAllowPOSCounter)LANRERIAConvert.ToInt(AuthorityChaild[11]);
                }
                #endregion

                #region Communication

                userInfo.CommunicationGroup.MailServer = LANRERIAConvert.ToString(dr["MailServer"]);
                userInfo.CommunicationGroup.SMSServer = LANRERIAConvert.ToString(dr["SMSServer"]);
                // SenderID reuses the EmailID column, the same value placed in Address.Email
                // above.
                userInfo.CommunicationGroup.SenderID = LANRERIAConvert.ToString(dr["EmailID"]);
                userInfo.CommunicationGroup.MailPassword = LANRERIAConvert.ToString(dr["EmailPassword"]);
                userInfo.CommunicationGroup.MailHost = LANRERIAConvert.ToString(dr["MailServerURL"]);
                userInfo.CommunicationGroup.MailPort = LANRERIAConvert.ToInt32(dr["PortNo"]);
                userInfo.CommunicationGroup.MailSSLRequired = LANRERIAConvert.ToInt32(dr["SSLRequired"]) == 1;
                userInfo.CommunicationGroup.MailTimeOut = LANRERIAConvert.ToInt32(dr["TimeOut"]);
                userInfo.CommunicationGroup.SMSUrl = LANRERIAConvert.ToString(dr["SMSURL"]);

                #endregion

                // GetDocumentAttachment writes into the same strErrorInfo; its message, if any,
                // comes back alongside a non-null userInfo instead of turning the call into a
                // failure.
                userInfo.Basic.AttachmentDetail = LANRERIAWebSaveDisplayCommonFunction.GetDocumentAttachment(
                     apiData, userInfo.Basic.ID, out strErrorInfo);

                return userInfo;

            }
            catch (Exception e)
            {
                // Any exception, including conversion or index errors above, becomes null with the
                // exception message.
                strErrorInfo = e.Message;
                return null;
            }
        }
        #endregion Display_UserInfo

        #region Display_UserCompanyMapping

        /// <summary>
        /// Lists the user–company mapping rows for one side. With MasterType UserMaster,
        /// UserCompanyID is a user ID and each row is a company; with any other MasterType, it is a
        /// company ID and each row is a user. The rows become PermissionPeriodInfo items and are
        /// returned as JSON in JsonDataTable.
        /// </summary>
        internal static LANRERIAServiceRetObject Display_UserCompanyMapping(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string UserCompanyID)
        {
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, "Error");
            string strErrorinfo = string.Empty;

            try
            {
                DataSet mySet = null;

                // Both branches pass the same single parameter; only the query differs.
                if (MasterType == LANRERIAMenuMaster.UserMaster)
                {
                    mySet = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SeletCompanyListForUser, LANRERIAWebServerConfiguration.GetCompanyDBName(),
                                                      new object[] { UserCompanyID }, false, out strErrorinfo, true);
                }
                else 
                {
                    mySet = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SeletUserListForCompany, LANRERIAWebServerConfiguration.GetCompanyDBName(),
                                                     new object[] { UserCompanyID }, false, out strErrorinfo, true);
                }

                // A query error returns APINotFail with the error text. An empty or invalid data
                // set is not an error: it returns APISuccess with no JSON data.
                if (!string.IsNullOrWhiteSpace(strErrorinfo))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, strErrorinfo));
                }
                else if (LANRERIAValidateData.IsNotValidDataSet(mySet))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.APISuccess, string.Empty));
                }

                System.Collections.Generic.List<PermissionPeriodInfo> ListPermissionPeriod = new System.Collections.Generic.List<PermissionPeriodInfo>();

                foreach (DataRow dr in mySet.Tables[0].Rows)
                {
                    var permissionpeiodInfo = new PermissionPeriodInfo();
              
                    // The fixed side gets only its ID from UserCompanyID, while the listed side
                    // gets both ID and name from the row.
                    if (MasterType == LANRERIAMenuMaster.UserMaster)
                    {
                        permissionpeiodInfo.User.id = UserCompanyID;
                        permissionpeiodInfo.Company.SetValue(LANRERIAConvert.ToString(dr["ID"]), LANRERIAConvert.ToString(dr["Name"]));
                    }
                    else 
                    {
                        permissionpeiodInfo.Company.id = UserCompanyID;
                        permissionpeiodInfo.User.SetValue(LANRERIAConvert.ToString(dr["ID"]), LANRERIAConvert.ToString(dr["Name"]));
                    }
                    
                    // Book periods are filled here for display, but Save_UserCompanyMapping writes
                    // only the permission and report periods.
                    permissionpeiodInfo.BookPeriod.from_period = LANRERIAConvert.ToDateTimeString(dr["BookPerFrom"]);
                    permissionpeiodInfo.BookPeriod.to_period = LANRERIAConvert.ToDateTimeString(dr["BookPerTo"]);
                    permissionpeiodInfo.PermissionPeriod.from_period = LANRERIAConvert.ToDateTimeString(dr["PermissionFrom"]);
                    permissionpeiodInfo.PermissionPeriod.to_period = LANRERIAConvert.ToDateTimeString(dr["PermissionTo"]);
                    permissionpeiodInfo.ReportPeriod.from_period = LANRERIAConvert.ToDateTimeString(dr["ReportFrom"]);
                    permissionpeiodInfo.ReportPeriod.to_period = LANRERIAConvert.ToDateTimeString(dr["ReportTo"]);

                    // Allowed is true only when MapID holds a valid GUID, so rows without a
                    // mapping come back with Allowed false.
                    permissionpeiodInfo.Allowed = LANRERIAValidateData.IsValidGUID(dr["MapID"]);

                    ListPermissionPeriod.Add(permissionpeiodInfo);
                }

                result.JsonDataTable = LANRERIAConvert.ClassToJson(ListPermissionPeriod);

                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception e)
            {
                // Exceptions return APINotFail with the method name and message, without going
                // through ReturnWithQuery.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, "API: Display_UserCompanyMapping " + Environment.NewLine + e.Message);
            }
        }
        #endregion

        #region Save_UserCompanyMapping

        /// <summary>
        /// Replaces the stored mapping for one user or one company with the given list. The first
        /// queued statement deletes every existing permission for the side taken from
        /// ListPermissionPeriod[0]. One insert is then queued per item, and the whole list goes to
        /// SetData in a single call.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_UserCompanyMapping(APIExtendedData apiData, LANRERIAMenuMaster MasterType, System.Collections.Generic.List<PermissionPeriodInfo> ListPermissionPeriod)
        {
            // A null or empty list is rejected before any database work, which also keeps the [0]
            // access below in range.
            if (!(ListPermissionPeriod != null && ListPermissionPeriod.Count > 0))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ParameterInvalid, "InvalidInput: ListPermissionPeriod");
            }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, "Error");

            try
            {
                System.Collections.Generic.List<SetDataInfo> mySet = new System.Collections.Generic.List<SetDataInfo>();

                // The delete is keyed only by the first item's user or company ID, so items
                // carrying a different ID are inserted without their earlier rows being deleted.
                if (MasterType == LANRERIAMenuMaster.UserMaster)
                {
                    mySet.Add(new SetDataInfo(DatabaseType.CompanyDatabase,
                    FCADBQueries.LANRERIASetQuerySubType.DeleteUserCompanyPermission,
                        new QueryParamML[] { new QueryParamML(ParamTypeML.String, ListPermissionPeriod[0].User.id, 0) }));
                }
                else 
                {
                    mySet.Add(new SetDataInfo(DatabaseType.CompanyDatabase,
                    FCADBQueries.LANRERIASetQuerySubType.DeleteUserCompanyPermissionByCompany,
                        new QueryParamML[] { new QueryParamML(ParamTypeML.String, ListPermissionPeriod[0].Company.id, 0) }));
                }

                // Each insert sends company, user, permission period and report period, in this
                // parameter order.
                foreach (PermissionPeriodInfo permissionpeiodInfo in ListPermissionPeriod)
                {
                    mySet.Add(new SetDataInfo(DatabaseType.CompanyDatabase,
                    FCADBQueries.LANRERIASetQuerySubType.SaveUserCompanyPermissions,
                       new QueryParamML[]
                        { 
                            new QueryParamML(ParamTypeML.String, permissionpeiodInfo.Company.id, 0),
                            new QueryParamML(ParamTypeML.String, permissionpeiodInfo.User.id, 0),
                            new QueryParamML(ParamTypeML.Date, permissionpeiodInfo.PermissionPeriod.from_period, 0),
                            new QueryParamML(ParamTypeML.Date, permissionpeiodInfo.PermissionPeriod.to_period, 0),
                            new QueryParamML(ParamTypeML.Date, permissionpeiodInfo.ReportPeriod.from_period, 0),
                            new QueryParamML(ParamTypeML.Date, permissionpeiodInfo.ReportPeriod.to_period, 0),
                        }));
                }

                // SetData's result is wrapped by ReturnWithQuery. A failure is rewrapped as
                // APINotFail keeping the message, and ClearUserInfo runs only after success.
                result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, mySet));

                if (result.ReturnCode != LANRERIAServiceError.APISuccess) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, result.Message)); }

                LANRERIAWebServiceStaticData.ClearUserInfo(apiData);
            }
            catch (Exception e)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, "API: Save_UserCompanyMapping " + Environment.NewLine + e.Message);
            }

            // Success returns an APISuccess object with an empty message.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.APISuccess, string.Empty));
        }
        #endregion

        #region Save_UserInfo

        /// <summary>
        /// Inserts (new_mode true) or updates one user from an FCANUserInfo shaped as
        /// Display_UserInfo produces it. The steps run in order: name uniqueness check, packing of
        /// the authority and weekday strings, queuing of the main write, password policy check for
        /// new users, the write itself, then the password write, attachment save, audit log and
        /// ClearUserInfo. A failure before the attachment section returns early; the attachment and
        /// log calls report into ErrorCode and do not change the result.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_UserInfo(FCANUserInfo userInfo, bool new_mode)
        {
            // A null user is rejected before any lookup or write.
            if (userInfo == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.ParameterInvalid, "InvalidInput: userInfo"); }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, "Error");

            try
            {
                // GetExtendedData receives result; when it yields null, result is returned as it
                // stands after that call.
                APIExtendedData apiData = APIExtendedData.GetExtendedData(result);
                if (apiData == null) { return result; }

                string strErrorinfo = "";

                // Any other user (different ID) already using the same UserName blocks the save.
                // Single quotes are doubled so a name containing an apostrophe stays one SQL
                // string literal, and a null name or ID is treated as empty. For a new user with
                // an empty ID, the ID condition matches every row with a non-empty ID, so any
                // existing user with that name blocks it.
                System.Data.DataSet Ds = FWDataFunctions.GetMiscData("Select ID From UserMaster Where UserName = '" + (userInfo.Basic.Name ?? string.Empty).Replace("'", "''") + "' And ID <> '" + (userInfo.Basic.ID ?? string.Empty).Replace("'", "''") + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(), out strErrorinfo, true);
                if (!LANRERIAValidateData.IsNotValidDataSet(Ds))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, "Name already exist");
                }
                

                System.Collections.Generic.List<SetDataInfo> mySet = new System.Collections.Generic.List<SetDataInfo>();

                // The positions match what Display_UserInfo reads back; enum fields are written
                // through GetHashCode and cast back from integers there. Adding a field means
                // appending it at the same index in both methods, e.g. "1|0|5000|30|…" must stay
                // in that order.
                string AuthoritySetup = userInfo.Authorization.AllowBackDateEntry + "|" +
                                        userInfo.Authorization.AllowPostDateEntry + "|" +
                                        userInfo.Authorization.AllowCreditLimitsExceed + "|" +
                                        userInfo.Authorization.AllowCreditDaysExceed + "|" +
                                        userInfo.Authorization.AllowRecurringPosting.GetHashCode() + "|" +
                                        userInfo.Authorization.PendingActivityAlertDuration.GetHashCode() + "|" +
                                        userInfo.Authorization.NegativeStock.GetHashCode() + "|" +
                                        userInfo.Authorization.NegativeCashBalance.GetHashCode() + "|" +
                                        userInfo.Authorization.NegativeBankBalance.GetHashCode() + "|" +
                                        userInfo.Authorization.BudgetExceed.GetHashCode() + "|" +
                                        userInfo.Authorization.AllowAutoRequisition.GetHashCode() + "|" +
                                        userInfo.Authorization.AllowPOSCounter.GetHashCode();

                // Seven characters, Sunday first, each "1" or "0". A user allowed Monday to Friday
                // gets "0111110", which the day check in Display_UserInfo indexes by DayOfWeek.
                string WeekDays = (userInfo.Basic.DaysAllowed.Sunday ? "1" : "0")
                                + (userInfo.Basic.DaysAllowed.Monday ? "1" : "0")
                                + (userInfo.Basic.DaysAllowed.Tuesday ? "1" : "0")
                                + (userInfo.Basic.DaysAllowed.Wednesday ? "1" : "0")
                                + (userInfo.Basic.DaysAllowed.Thrusday ? "1" : "0")
                                + (userInfo.Basic.DaysAllowed.Friday ? "1" : "0")
                                + (userInfo.Basic.DaysAllowed.Saturday ? "1" : "0");

                // Parameters are positional, and the same array feeds both SaveUserMaster and
                // UpdateUserDetails, so order matters for both. The fixed zero and false entries
                // are sent as constants regardless of userInfo. The two images are decoded from
                // Base64 here, so a malformed string throws FormatException and the catch returns
                // APINotFail before anything is written.
                QueryParamML[] myParam =
                {
                    new QueryParamML(ParamTypeML.String, userInfo.Basic.ID, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Name, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.FullName, 0),
                    new QueryParamML(ParamTypeML.String, userInfo.Basic.UserGroupID, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.Address1, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.Address2, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.Address3, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.City.name, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.State.id, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.Country.id, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.Phone, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.Cell, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.Address.Email, 0),
                    new QueryParamML(ParamTypeML.Time, userInfo.Basic.TimeFrom, 0),
                    new QueryParamML(ParamTypeML.Time, userInfo.Basic.TimeTo, 0),
                    new QueryParamML(ParamTypeML.ProcInput, WeekDays, 0),
                    new QueryParamML(ParamTypeML.Int, userInfo.Basic.PasswordExpiredInDays, 0),
                    new QueryParamML(ParamTypeML.Date, userInfo.Basic.UserValidUpto, 0),
                    new QueryParamML(ParamTypeML.IntBool, userInfo.Basic.Active, 0),
                    new QueryParamML(ParamTypeML.String, userInfo.Basic.DefCompanyID, 0),
                    new QueryParamML(ParamTypeML.ProcInput, AuthoritySetup, 0),
                    new QueryParamML(ParamTypeML.IntBool, userInfo.Basic.Fixed, 0),
                    new QueryParamML(ParamTypeML.Int, 0, 0),
                    new QueryParamML(ParamTypeML.Int, 0, 0),
                    new QueryParamML(ParamTypeML.Int, 0, 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.CommunicationGroup.MailPassword, 0),
                    new QueryParamML(ParamTypeML.String, userInfo.CommunicationGroup.MailServer, 0),
                    new QueryParamML(ParamTypeML.String, userInfo.CommunicationGroup.SMSServer, 0),
                    new QueryParamML(ParamTypeML.Int, userInfo.Basic.UserType.GetHashCode(), 0),
                    new QueryParamML(ParamTypeML.String, userInfo.Basic.EmployeeCVID, 0),
                    new QueryParamML(ParamTypeML.IntBool, userInfo.Basic.WebAccess, 0),
                    new QueryParamML(ParamTypeML.IntBool, userInfo.Basic.DesktopAccess, 0),
                    new QueryParamML(ParamTypeML.IntBool, userInfo.Basic.MobileAccess, 0),
                    new QueryParamML(ParamTypeML.IntBool, false, 0),
                    new QueryParamML(ParamTypeML.Int, userInfo.Basic.Theme.GetHashCode(), 0),
                    new QueryParamML(ParamTypeML.ProcInput, userInfo.Basic.FontName, 0),
                    new QueryParamML(ParamTypeML.Int, userInfo.Basic.AutoLaunchUI.GetHashCode(), 0),
                    new QueryParamML(ParamTypeML.Int, 0, 0),
                    new QueryParamML(ParamTypeML.IntBool, userInfo.Basic.OTPBasedLogin, 0),
                    new QueryParamML(ParamTypeML.Image, Convert.FromBase64String(LANRERIAConvert.ToString(userInfo.Basic.UserSignature)), 0),
                    new QueryParamML(ParamTypeML.Image, Convert.FromBase64String(LANRERIAConvert.ToString(userInfo.Basic.UserImage)), 0),
                };

                // New users are inserted. Edits update the row and, when Unlock is set, also queue
                // UpdateLoginAttempt for the same ID in the same batch.
                if (new_mode)
                {
                    mySet.Add(new SetDataInfo(DatabaseType.CompanyDatabase,
                    FCADBQueries.LANRERIASetQuerySubType.SaveUserMaster, myParam));
                }
                else
                {
                    mySet.Add(new SetDataInfo(DatabaseType.CompanyDatabase,
                    FCADBQueries.LANRERIASetQuerySubType.UpdateUserDetails, myParam));

                    if (userInfo.Basic.Unlock)
                    {
                        mySet.Add(new SetDataInfo(DatabaseType.CompanyDatabase,
                        FCADBQueries.LANRERIASetQuerySubType.UpdateLoginAttempt,
                            new QueryParamML[] { new QueryParamML(ParamTypeML.String, userInfo.Basic.ID, 0) }));
                    }
                }

                // A new user's password is checked against the policy before the insert, so a refused
                // password leaves no user row behind.
                if (!string.IsNullOrWhiteSpace(userInfo.Basic.Password) && new_mode)
                {
                    // Any non-success policy result is returned as is, so the caller sees the
                    // policy's own message.
                    result = VerifyPasswordAsPerPolicy(userInfo.Basic.Password);
                    if(result.ReturnCode != LANRERIAServiceError.APISuccess) { return result; }
                }

                // The queued statements go to SetData in one call. On failure its wrapped result
                // is returned, and no password, attachment or log is written.
                result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, mySet));

                if (result.ReturnCode != LANRERIAServiceError.APISuccess) { return result; }

                // The password is stored only for new users and only after the user row exists,
                // because the update is keyed by that user ID. It was checked against the policy
                // before the insert and is stored encrypted. Edits never change the password here.
                if (!string.IsNullOrWhiteSpace(userInfo.Basic.Password) && new_mode)
                {
                    // The ID string is converted to a Guid for this write; a failure here returns
                    // after the user row has already been saved.
                    result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData,
                        new SetDataInfo(DatabaseType.CompanyDatabase,
                    FCADBQueries.LANRERIASetQuerySubType.UpdateApplicationObjects, new QueryParamML[] { new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(userInfo.Basic.ID), 0), new QueryParamML(ParamTypeML.ProcInput, LANRERIAConvert.EncryptString(userInfo.Basic.Password), 0) })));
                    if (result.ReturnCode != LANRERIAServiceError.APISuccess) { return result; }
                }

                #region Attachment

                string ErrorCode = "";
                LANRERIAInputFor_SaveAttachment inSaveAttachment = new LANRERIAInputFor_SaveAttachment();
                // The attachment is filed under the user's name as its number and the user ID,
                // with the current local time as its date.
                inSaveAttachment.CombineVoucherNumber = userInfo.Basic.Name;
                inSaveAttachment.AttachmentDetail = userInfo.Basic.AttachmentDetail;
                inSaveAttachment.VDate = LANRERIAConvert.ToDateTimeString(DateTime.Now);
                inSaveAttachment.VID = userInfo.Basic.ID;
                inSaveAttachment.VType = LANRERIAMenuMaster.UserMaster;

                LANRERIAWebSaveDisplayCommonFunction.SaveAttachment(apiData, inSaveAttachment, out ErrorCode);

                #endregion

                #region Audit log

                LANRERIAInputFor_NewEditDeleteLog inNewEditDeleteLog = new LANRERIAInputFor_NewEditDeleteLog();
                inNewEditDeleteLog.CombineVoucherNumber = userInfo.Basic.Name;
                // Both passwords are set to null only while the object is serialized for the audit
                // log, so the logged JSON carries neither. The finally block puts them back even
                // if serialization throws, leaving the caller's object as it came in.
                var userPassword = userInfo.Basic.Password;
                var mailPassword = userInfo.CommunicationGroup.MailPassword;
                try
                {
                    userInfo.Basic.Password = null;
                    userInfo.CommunicationGroup.MailPassword = null;
                    inNewEditDeleteLog.DisplayJSON = LANRERIAConvert.ClassToJson(userInfo);
                }
                finally
                {
                    userInfo.Basic.Password = userPassword;
                    userInfo.CommunicationGroup.MailPassword = mailPassword;
                }
                inNewEditDeleteLog.VDate = LANRERIAConvert.ToDateTimeString(DateTime.Now);
                inNewEditDeleteLog.VID = userInfo.Basic.ID;
                inNewEditDeleteLog.VType = LANRERIAMenuMaster.UserMaster;

                // The log entry is typed New or Edit according to new_mode.
                LANRERIAWebSaveDisplayCommonFunction.SaveNewEditDeleteLog(apiData, inNewEditDeleteLog,
                    (int)(new_mode ? NewEditDeleteLogType.New : NewEditDeleteLogType.Edit), out ErrorCode);

                #endregion

                // Reached only when both database writes above succeeded, since each of their
                // failures returns earlier.
                LANRERIAWebServiceStaticData.ClearUserInfo(apiData);
            }
            catch (Exception e)
            {
                // Exceptions, such as a malformed Base64 image, return APINotFail with the method
                // name and message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.APINotFail, "API: Save_UserInfo " + Environment.NewLine + e.Message);
            }

            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.APISuccess, string.Empty));
        }

        #endregion
    }
}
