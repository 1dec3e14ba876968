/*
 * Serves the user setup endpoints: user records, profiles, groups and their permissions,
 * data-level rights, company and division defaults, theme and font preferences, shortcut keys, and
 * briefcase settings. Nearly every method starts with an error-state result object and fetches the
 * request context through APIExtendedData.GetExtendedData; when there is no context, that object
 * is returned. The methods then either hand the work to FWConfigurationFunction or
 * FWSaveDisplayMasterFunction, or query the database directly through
 * LANRERIAWebDataUtility.GetData and SetData. Query results are copied field by field into info
 * objects and serialised to JSON in JsonDataTable. Error messages come back through an out ErrMsg,
 * which is always checked before the returned object.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Resources;
using System.Transactions;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        public LANRERIAServiceRetObject GenerateMasterNumber(LANRERIAWebGetAutoMasterNumberInputInfo info)
        {
            // A null info is rejected before the context is read, so a bad call never reaches the
            // numbering system.
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error,"Invalid Input: info")); }
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            String ErrMsg = string.Empty;
            try
            {
                //-----------------------------------------------
                //----------Preliminary Code Starts here---------

                //---------Get Extended Data------------
                APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
                if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

                // The generated number comes back together with an error text; both must be
                // inspected.
                LANRERIAWebVoucherNumberInfo voucherNumber = LANRERIAWebVoucherNumberingSystem.GenerateMaster_Prefix_Code(data, info,out ErrMsg);

                // A non-blank message wins over the returned object, so a failure with a partly
                // filled result is still reported as an error.
                if (!String.IsNullOrWhiteSpace(ErrMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg));

                // If the generator returns null without a message, this fixed text is reported
                // instead.
                if (voucherNumber == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Code Detail could not be generated")); }

                ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(voucherNumber);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
            }
            catch (Exception e)
            {
                // The method name is put in front of the exception text, on its own line, so the
                // caller can see which endpoint failed.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: GenerateMasterNumber " +
                   Environment.NewLine + e.Message.ToString()));
            }
        }
        /// <summary>
        /// This method has no try block, so an exception from the lookup goes up to the caller
        /// instead of becoming an error result.
        /// </summary>
        public LANRERIAServiceRetObject Display_UserInfo(String ID)
        {
            String ErrMsg = "";
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }
            // The true flag is passed through unchanged; the error text comes back in ErrMsg.
            FCANUserInfo user_info = FWConfigurationFunction.Display_UserInfo(data,ID, true,out ErrMsg);
            if (!String.IsNullOrWhiteSpace(ErrMsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg));

            // A null user with no message gets a fixed error naming this endpoint.
            if (user_info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: Display_UserInfo ")); }
            ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(user_info);
            return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
        }
        public LANRERIAServiceRetObject Save_UserInfo(FCANUserInfo userInfo, bool new_mode)
        {
            // No request context is read here; FWConfigurationFunction receives only the user and
            // the mode flag.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_UserInfo(userInfo, new_mode));
        }
        public LANRERIAServiceRetObject Display_UserCompanyMapping(LANRERIAMenuMaster MasterType, string UserCompanyID)
        {
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

            // The context, the menu type and the ID go to FWConfigurationFunction, and its result
            // is returned wrapped.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Display_UserCompanyMapping(data,MasterType, UserCompanyID));
             
        }
        public LANRERIAServiceRetObject Save_UserCompanyMapping(LANRERIAMenuMaster MasterType, List<PermissionPeriodInfo> ListPermissionPeriod)
        {
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

            // The whole permission period list is passed on as it is; this method does not check
            // it for null.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_UserCompanyMapping(data,MasterType, ListPermissionPeriod));
        }
        public LANRERIAServiceRetObject SaveUpdate_UserProfile(LANRERIAWebUserProfileInfo info)
        {
            // A null profile gives InvalidInput, not the generic Error code that other checks use.
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            //-----------------------------------------------
            //----------Preliminary Code Starts here---------

            //---------Get Extended Data------------
            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }


            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_UserProfile(data, info));

        }
        /// <summary>
        /// Builds the signed-in user's profile from the context's username: first the user row,
        /// then optional business partner details, then an optional image.
        /// </summary>
        public LANRERIAServiceRetObject Display_UserProfile()
        {
            String ErrMsg = string.Empty;
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {

                //-----------------------------------------------
                //----------Preliminary Code Starts here---------

                //---------Get Extended Data------------
                APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
                if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

                //-----------------------------------------------

                //---------Logic Starts--------------
                DataSet dsSalesPerson = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectUserDetailForUser, LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                    new object[1] { data.username }, false, out ErrMsg, true);

                if (!String.IsNullOrWhiteSpace(ErrMsg))
                
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg));



                // An empty or missing result set ends the call with "Data Not Exist".
                if (LANRERIAValidateData.IsNotValidDataSet(dsSalesPerson)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }

                LANRERIAWebUserProfileInfo u_prof_info = new LANRERIAWebUserProfileInfo();

                // Only the first row is read; any further rows for the same username are ignored.
                DataRow dr = dsSalesPerson.Tables[0].Rows[0];
               
                // The UserName column fills UserID and FullName fills UserName, so the two names
                // swap meaning between the table and the profile object.
                u_prof_info.UserID = LANRERIAConvert.ToString(dr["UserName"]);
                u_prof_info.UserName = LANRERIAConvert.ToString(dr["FullName"]);
                u_prof_info.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                u_prof_info.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                u_prof_info.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                u_prof_info.CityName = LANRERIAConvert.ToString(dr["City"]);
                u_prof_info.StateISID = LANRERIAConvert.ToInt32(dr["StateID"]);
                u_prof_info.CountryISID = LANRERIAConvert.ToInt32(dr["CountryID"]);
                u_prof_info.Active = LANRERIAConvert.ToBoolean(dr["Status"]);
                u_prof_info.IsFixed = LANRERIAConvert.ToBoolean(dr["IsFixed"]);

                var MailServerID = LANRERIAConvert.ToString(dr["MailServer"]);
                // Only the id is set on MailServer and SMSServer, so these nested objects must
                // already exist on a new profile; if one is null, the catch below turns the
                // exception into an error result.
                u_prof_info.MailServer.id = MailServerID;

                var SMSServerID = LANRERIAConvert.ToString(dr["SMSServer"]);
                u_prof_info.SMSServer.id = SMSServerID;

                u_prof_info.Phone = LANRERIAConvert.ToString(dr["Phone"]);
                u_prof_info.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                u_prof_info.Email = LANRERIAConvert.ToString(dr["EmailID"]);
                u_prof_info.EmailPassword = LANRERIAConvert.ToString(dr["EmailPassword"]);              
                u_prof_info.UserGroupID = LANRERIAConvert.ToString(dr["UserGroupID"]);


                // Only ERPEmployee and Ven users have business partner data; other user types
                // leave CVInfo as it was created.
                if (data.user_type == LANRERIAServiceUserType.ERPEmployee || data.user_type == LANRERIAServiceUserType.Ven)
                {
                    // The partner is looked up by the user row's ID column, not by the username.
                    LANRERIAWebBusinessPartnerMasterInfo bp = FWSaveDisplayMasterFunction.Display_BusinessPartner(data,LANRERIAConvert.ToString(dr["ID"]), out ErrMsg);
                    // A null partner just skips the copy, so the profile is still returned without
                    // those fields.
                    if (bp != null)
                    {
                        u_prof_info.CVInfo.PAN = bp.Statutory.PANNo;
                        u_prof_info.CVInfo.GSTIN = bp.Statutory.GSTIN;
                        u_prof_info.CVInfo.BankAcNo = bp.Commercial.BankAcNo;
                        u_prof_info.CVInfo.BankName = bp.Commercial.BankName;
                        u_prof_info.CVInfo.Branch = bp.Commercial.Branch;
                        u_prof_info.CVInfo.RTGSCode = bp.Commercial.RTGSCode;
                        u_prof_info.CVInfo.SwiftCode = bp.Commercial.SwiftCode;
                        u_prof_info.CVInfo.UDF1 = bp.UDF.UDF1;
                        u_prof_info.CVInfo.UDF2 = bp.UDF.UDF2;
                        u_prof_info.CVInfo.UDF3 = bp.UDF.UDF3;
                        u_prof_info.CVInfo.UDF4 = bp.UDF.UDF4;
                        u_prof_info.CVInfo.UDF5 = bp.UDF.UDF5;
                    }
                }


                // The image is fetched in a second query keyed by the same row ID; its ErrMsg is
                // checked, but an empty result is allowed.
                DataSet dsUserImage = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectUserImage, LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                new object[1] {dr["ID"] }, false, out ErrMsg, true);

                if (!String.IsNullOrWhiteSpace(ErrMsg))

                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg));

                if (!LANRERIAValidateData.IsNotValidDataSet(dsUserImage))
                {
                    // The raw image bytes are Base64-encoded so they can travel inside the JSON
                    // string; when there are no image rows, UserImage stays unset.
                    u_prof_info.UserImage = LANRERIAConvert.ToBase64String(dsUserImage.Tables[0].Rows[0]["UserImage"] as byte[]);
                }
               
                ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(u_prof_info);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        public LANRERIAServiceRetObject SaveUpdate_UserGroup(LANRERIAWebUserGroupInfo info)
        {
            // A null group is rejected with InvalidInput before the context is read.
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
             
            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_UserGroup(data, info));

        }
        public LANRERIAServiceRetObject Display_UserGroup(String ID)
        {
            //-----------------------------------------------
            //----------Preliminary Code Starts here---------
            String ErrMsg = string.Empty;
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                //---------Get Extended Data------------
                APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
                if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

                // Groups are read from the company database, with the ID as the only query
                // parameter.
                DataSet dsSalesPerson = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayUserGroup, LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                new object[1] { ID }, false, out ErrMsg, true);

                if (!String.IsNullOrWhiteSpace(ErrMsg))

                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg));

                if (LANRERIAValidateData.IsNotValidDataSet(dsSalesPerson)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg)); }

                LANRERIAWebUserGroupInfo u_prof_info = new LANRERIAWebUserGroupInfo();

                // Only the first matching row is used.
                DataRow dr = dsSalesPerson.Tables[0].Rows[0];

                u_prof_info.ID = LANRERIAConvert.ToString(dr["ID"]);
                u_prof_info.Name = LANRERIAConvert.ToString(dr["StringID"]);
                u_prof_info.Description = LANRERIAConvert.ToString(dr["Description"]);
                // The flags are true only when the stored integer is exactly 1; 0, 2 or any other
                // value maps to false.
                u_prof_info.IsAdmin = LANRERIAConvert.ToInt32(dr["IsAdmin"]) == 1;
                u_prof_info.Active = LANRERIAConvert.ToInt32(dr["Active"]) == 1;
                u_prof_info.OwnershipID = LANRERIAConvert.ToString(dr["OwnerShipID"]);
                // The stored integer is cast straight to the user type enum, so a value outside
                // the enum is kept as a bare number.
                u_prof_info.UserType = (LANRERIAServiceUserType)LANRERIAConvert.ToInt32(dr["UserType"]);

                ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(u_prof_info);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);

            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }

        }
        /// <summary>
        /// Reads employee details to prefill a user master form, returned in the same profile shape
        /// as Display_UserProfile.
        /// </summary>
        public LANRERIAServiceRetObject GetEmployeeInfoOnUserMaster(String EmpID)
        {
            //-----------------------------------------------
            //----------Preliminary Code Starts here---------
            String ErrMsg = string.Empty;
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                //---------Get Extended Data------------
                APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
                if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

                // Unlike the profile and group lookups, this query runs against the request's own
                // db_name.
                DataSet dsSalesPerson = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetEmployeeInfoOnUserMaster, data.db_name,
                new object[1] { EmpID }, false, out ErrMsg, true);

                if (!String.IsNullOrWhiteSpace(ErrMsg))

                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg));

                if (LANRERIAValidateData.IsNotValidDataSet(dsSalesPerson)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }

                LANRERIAWebUserProfileInfo u_prof_info = new LANRERIAWebUserProfileInfo();

                // Only the first employee row is mapped; the column names here (Name, CityName,
                // PhoneNo, Email) differ from those in the user table.
                DataRow dr = dsSalesPerson.Tables[0].Rows[0];

                // The employee Name fills UserName; UserID, flags, servers and image stay at their
                // defaults.
                u_prof_info.UserName = LANRERIAConvert.ToString(dr["Name"]);
                u_prof_info.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                u_prof_info.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                u_prof_info.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                u_prof_info.CityName = LANRERIAConvert.ToString(dr["CityName"]);
                u_prof_info.StateISID = LANRERIAConvert.ToInt32(dr["StateISID"]);
                u_prof_info.CountryISID = LANRERIAConvert.ToInt32(dr["CountryISID"]);
                u_prof_info.Phone = LANRERIAConvert.ToString(dr["PhoneNo"]);
                u_prof_info.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                u_prof_info.Email = LANRERIAConvert.ToString(dr["Email"]);

                ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(u_prof_info);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }

        }
        public LANRERIAServiceRetObject Display_UserDataLevelRight(String UserID)
        {
            String ErrMsg = "";
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }
            // The rights come back together with an error text; the message is checked first, then
            // null.
            FCANUserDataRights UserDataRights = FWConfigurationFunction.Display_UserDataLevelRight(data, UserID , out ErrMsg);
            if (!String.IsNullOrWhiteSpace(ErrMsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg));

            // A null result with no message gets a fixed error naming this endpoint.
            if (UserDataRights == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: Display_UserDataLevelRight ")); }
            ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(UserDataRights);
            return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
        }
        public LANRERIAServiceRetObject Save_UserDataLevelRight(FCANUserDataRights UserDataRights)
        {
            // No context is read; the rights object goes straight to FWConfigurationFunction.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_UserDataLevelRight(UserDataRights));
        }
        public LANRERIAServiceRetObject Display_UserGroupPermission(String UserGroupID, Int32 ObjectGroupID)
        {

            // Permissions are looked up by the user group and object group alone, with no request
            // context.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Display_UserGroupPermission(UserGroupID, ObjectGroupID));
        }
        public LANRERIAServiceRetObject Save_UserGroupPermission(String UserGroupID, Int32 ObjectGroupID, List<FCANUserGroupPermission> lstPermission)
        {

            // The list is passed on as it is; empty or null handling is left to
            // FWConfigurationFunction.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_UserGroupPermission(UserGroupID, ObjectGroupID, lstPermission));
        }


        public LANRERIAServiceRetObject Update_UserDefaultCompany(String UserID, String CompanyID )
        {
            // Both IDs are validated before any database work, UserID first, so a call with both
            // invalid reports only UserID.
            if (!LANRERIAValidateData.IsValidString(UserID)) { return FWUtilityFunction.ReturnWithQuery( new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: UserID")); }
            if (!LANRERIAValidateData.IsValidString(CompanyID)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: CompanyID")); }
            //-----------------------------------------------
            //----------Preliminary Code Starts here---------
            try
            {
                

                // A null context and DatabaseType.FC_Generic are passed, so this update does not
                // depend on the caller's session.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.FC_Generic, FCADBQueries.LANRERIASetQuerySubType.UpdateUserDefaultCompany,
                    new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Str, UserID, 0),
                    new QueryParamML(ParamTypeML.Str, CompanyID, 0) })));
                


            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
            
        }

        public LANRERIAServiceRetObject UpdateUserDefaultDivision(String DivisionID)
        {
            // The division ID is validated before the context is fetched.
            if (!LANRERIAValidateData.IsValidString(DivisionID)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: DivisionID")); }
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            //-----------------------------------------------
            //----------Preliminary Code Starts here---------
            //---------Get Extended Data------------
            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

            try
            {
                

                // This update runs through FC_Dynamic with the context. The parameters are the
                // session user, the UserWiseSetup.DivisionID setting as an integer and as its
                // name, and then the chosen division.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(data, new SetDataInfo(DatabaseType.FC_Dynamic, FCADBQueries.LANRERIASetQuerySubType.UpdateUserDefaultDivision,
                    new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Str, data.user_id, 0),
                    new QueryParamML(ParamTypeML.Int, (Int32)UserWiseSetup.DivisionID, 0),
                    new QueryParamML(ParamTypeML.Text, UserWiseSetup.DivisionID.ToString(), 0),
                    new QueryParamML(ParamTypeML.Str, DivisionID, 0) })));
                

            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }

        }

        public LANRERIAServiceRetObject UpdateUserTheme(LANRERIAMenuMaster ThemeMenu)
        {
            //-----------------------------------------------
            //----------Preliminary Code Starts here---------
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                String ErrMsg = string.Empty;
                //---------Get Extended Data------------
                APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
                // The context is required only to supply user_id; the update itself gets a null
                // context.
                if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

                // The theme is stored as ThemeMenu's GetHashCode value in an Int parameter, keyed
                // by the session user.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.FC_Generic, FCADBQueries.LANRERIASetQuerySubType.UpDateUserTheme,
                    new QueryParamML[]
                        {
                    new QueryParamML(ParamTypeML.Str,data.user_id, 0),
                    new QueryParamML(ParamTypeML.Int,ThemeMenu.GetHashCode(), 0 ) })));
              

            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }

        }

        public LANRERIAServiceRetObject UpdateUserFont(String FontName, Double FontSize)
        {
            //-----------------------------------------------
            //----------Preliminary Code Starts here---------
            if (!LANRERIAValidateData.IsValidString(FontName)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: FontName")); }
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                String ErrMsg = string.Empty;

                //---------Get Extended Data------------
                APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
                if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

                // The font is stored as one text value "name,size": for example, Arial and 10.5
                // give "Arial,10.5" in a culture whose decimal separator is a dot, because
                // FontSize.ToString follows the current culture.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(null,
                    new SetDataInfo(DatabaseType.FC_Generic, FCADBQueries.LANRERIASetQuerySubType.UpdateUserFont,
                new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Str,data.user_id, 0),
                    new QueryParamML(ParamTypeML.Text,FontName + "," + FontSize.ToString(), 0) })));

            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }

        }

        /// <summary>
        /// Returns the session user's shortcut keys as the raw table JSON, without mapping rows to
        /// objects.
        /// </summary>
        public LANRERIAServiceRetObject GetUserShortcutKeys()
        {
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            String ErrMsg = string.Empty;
            try
            {
                //-----------------------------------------------
                //----------Preliminary Code Starts here---------

                //---------Get Extended Data------------
                APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
                if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }
                // The same DisplayShortCutKey query as Display_UserShortCutKeys is used, run
                // against the request database with user_id.
                DataSet dsProcssLedgerData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayShortCutKey, data.db_name,
                    new object[1] { data.user_id }, false, out ErrMsg, true);

                if (!string.IsNullOrWhiteSpace(ErrMsg)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg)); }


                // The result set is not validated first, so Tables[0] must exist; a missing table
                // throws, and the catch reports it with this method's name.
                ret_obj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsProcssLedgerData.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: GetUserShortcutKeys " +
                   Environment.NewLine + e.Message.ToString()));
            }


        }
        public LANRERIAServiceRetObject SaveUpdate_UserShortCutKeys(LANRERIAMenuMaster MasterType, List<LANRERIAWebUserShortCutKeysInfo> info_list)
        {
            // A null list is rejected, but an empty list passes through to
            // FWConfigurationFunction.
            if (info_list == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list")); }
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_UserShortCutKeys(data, MasterType, info_list));

        }
        public LANRERIAServiceRetObject Display_UserShortCutKeys(LANRERIAMenuMaster MasterType)
        {
            //-----------------------------------------------
            //----------Preliminary Code Starts here---------
            String ErrMsg = string.Empty;
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                //---------Get Extended Data------------
                APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
                // Only the context's user_id and db_name drive the query below; MasterType does
                // not take part in it.
                if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

                DataSet dsSalesPerson = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayShortCutKey, data.db_name,
                new object[1] { data.user_id }, false, out ErrMsg, true);

                if (!String.IsNullOrWhiteSpace(ErrMsg))

                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMsg));

                // Unlike GetUserShortcutKeys, no rows here give a "Data Not Exist" error rather
                // than an empty result.
                if (LANRERIAValidateData.IsNotValidDataSet(dsSalesPerson)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }

                List<LANRERIAWebUserShortCutKeysInfo> u_sh_key_list = new List<LANRERIAWebUserShortCutKeysInfo>();

                foreach (DataRow dr in dsSalesPerson.Tables[0].Rows)
                {
                    LANRERIAWebUserShortCutKeysInfo u_sh_key_info = new LANRERIAWebUserShortCutKeysInfo();
                    u_sh_key_info.ID = LANRERIAConvert.ToString(dr["ID"]);
                    // ObjectID is cast straight to the menu group enum; Modifier and ShortKeys
                    // stay as plain integers.
                    u_sh_key_info.ObjectType = (LANRERIAMenuGroupMaster)LANRERIAConvert.ToInt32(dr["ObjectID"]);
                    u_sh_key_info.ModifierKey = LANRERIAConvert.ToInt32(dr["Modifier"]);
                    u_sh_key_info.ShortKeys = LANRERIAConvert.ToInt32(dr["ShortKeys"]);
                    u_sh_key_list.Add(u_sh_key_info);

                }

                // The typed list is serialised to JSON, so each key comes back with named fields
                // instead of table columns.
                ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(u_sh_key_list);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        public LANRERIAServiceRetObject SaveUpdate_ConfigureBriefcase(LANRERIAMenuMaster MasterType, List<LANRERIAWebConfigureBriefcaseInfo> info_list)
        {
            // A null list is rejected before the context is read; an empty list is passed on to
            // FWConfigurationFunction.
            if (info_list == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list")); }

            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData data = APIExtendedData.GetExtendedData(ret_obj);
            if (data == null) { return FWUtilityFunction.ReturnWithQuery(ret_obj); }

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_ConfigureBriefcase(data, MasterType, info_list));
        }
        

    }
}
