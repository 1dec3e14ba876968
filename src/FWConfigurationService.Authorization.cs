/*
 * Exposes the configuration service operations for menus, mappings, import formats, authorization,
 * user mappings, string conversions, menu overrides and notifications. Each operation builds a
 * result object and passes it to APIExtendedData.GetExtendedData to identify the caller; if that
 * returns null, the same object goes straight back. Reads fetch a DataSet with GetData and return
 * it as JSON in JsonDataTable through ReturnOK. Writes either send SetDataInfo entries to the
 * central database or delegate to LANRERIAWebAuthorization, LANRERIAWebDashboard or
 * FWConfigurationFunction. Failure results pass through FWUtilityFunction.ReturnWithQuery.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;


using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        /// <summary>
        /// Lists menu rows for the caller's user group from the company database. The rows are
        /// narrowed to the app type matched by the API key and to the license's switched-on
        /// modules. The result is the query's first table serialized as JSON.
        /// </summary>
        public LANRERIAServiceRetObject GetMainGroupwiseAllMenu()
        {
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            string errorMessage = string.Empty;
            try
            {
                // The result object is passed to GetExtendedData first. When no caller data comes
                // back, that same object is returned, with whatever GetExtendedData left in it.
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                string additionalQuery = string.Empty;
                // The API key selects one extra condition appended to the menu query: the desktop,
                // web or mobile flag must be 1. A key matching none of the three internal
                // constants adds nothing, so no app-type condition applies. Example: the internal
                // web key yields " And WebApp = 1 ".
                if (apiInfo.api_key == LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString())
                {
                    additionalQuery += " And DTApp = 1 ";
                }
                else if (apiInfo.api_key == LANRERIAGuidConstants.InternalWebAPI_Key.ToString())
                {
                    additionalQuery += " And WebApp = 1 ";
                }
                else if (apiInfo.api_key == LANRERIAGuidConstants.InternalMobileAPI_Key.ToString())
                {
                    additionalQuery += " And MobApp = 1 ";
                }

                // The query takes three parameters: the extra condition text, the user group ID
                // from the user master info for this caller, and the switched-on module list from
                // the license configuration.
                DataSet ds = LANRERIAWebDataUtility.GetData
                       (FCADBQueries.LANRERIAGetQuerySubType.SelectMenuForMenuConfig
                       , LANRERIAWebServerConfiguration.GetCompanyDBName(null)
                       , new object[] { additionalQuery
                                       , LANRERIAWebServiceStaticData.GetUserMasterInfo(apiInfo,out errorMessage).Basic.UserGroupID
                                       , LANRERIAWebLicenseConfiguration.GetSwitchedOnModules(null)
                       }
                       , false
                       , out errorMessage
                       , true
                       );
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }
                // There is no empty-result check here. An empty first table is still returned as
                // OK, and a missing table throws and is caught below.
                service.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception e)
            {
                // The error text starts with the operation name and a line break, followed by the
                // exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error
                        , "API: GetMainGroupwiseAllMenu " + Environment.NewLine + e.Message.ToString()));
            }
        }

        /// <summary>
        /// Returns the tenant database's common mapping rows for one mapping type, keyed by the
        /// type's GetHashCode number. An empty result is reported as NoData with a blank message,
        /// not as OK.
        /// </summary>
        public LANRERIAServiceRetObject GetCommonMapping(LANRERIAMappingType MappingType)
        {
            string errorMessage = string.Empty;
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                // The tenant database named by apiInfo.db_name is queried, not the company
                // database used by the menu read.
                DataSet dsCommon = LANRERIAWebDataUtility.GetData
                                        (FCADBQueries.LANRERIAGetQuerySubType.SelectCommonMapping
                                        , apiInfo.db_name
                                        , new object[] { MappingType.GetHashCode() }
                                        , false, out errorMessage, true);

                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsCommon))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoData, ""));
                }

                service.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsCommon.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }

        /// <summary>
        /// Returns the import layout rows for one grid from the tenant database. The query gets a
        /// fixed first parameter of 2 and the grid's enum name as the second. An empty result comes
        /// back as NoData.
        /// </summary>
        public LANRERIAServiceRetObject GetGridImportFormat(FCAUIGrid GridType)
        {
            string errorMessage = string.Empty;
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                DataSet dsCommon = LANRERIAWebDataUtility.GetData
                                        (FCADBQueries.LANRERIAGetQuerySubType.SelectImportDataConfigurationNew
                                        , apiInfo.db_name
                                        , new object[] { 2, GridType.ToString() }
                                        , false, out errorMessage, true);

                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsCommon))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoData, ""));
                }

                service.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsCommon.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }


        #region Authorization

        /// <summary>
        /// Rejects a null info before identifying the caller, then hands the group to
        /// LANRERIAWebAuthorization. This method has no try/catch of its own.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_AuthorizationGroup(LANRERIAWebAuthorizationGroupInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiInfo = APIExtendedData.GetExtendedData(ret);
            if (apiInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebAuthorization.SaveUpdate_AuthorizationGroup(apiInfo, info));
        }

        /// <summary>
        /// Fetches one authorization group by ID through LANRERIAWebAuthorization and serializes
        /// it. A non-blank error text from that call turns into an Error result. The returned info
        /// is not checked for null before serialization, unlike in Display_AuthorityOverride.
        /// </summary>
        public LANRERIAServiceRetObject Display_AuthorizationGroup(string ID)
        {
            string errorMessage = string.Empty;
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {


                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                var info = LANRERIAWebAuthorization.Display_AuthorizationGroup(apiInfo, ID, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }

                service.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }

        /// <summary>
        /// Identifies the caller but passes only the three strings to
        /// Update_AuthorizationGroupUser; apiInfo is not forwarded. None of the three strings is
        /// checked here.
        /// </summary>
        public LANRERIAServiceRetObject Update_AuthorizationGroupUser(string OldUserID, string NewUserID, string GroupIDs)
        {
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiInfo = APIExtendedData.GetExtendedData(ret);
            if (apiInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebAuthorization.Update_AuthorizationGroupUser(OldUserID, NewUserID, GroupIDs));
        }

        //Authority Overide
        public LANRERIAServiceRetObject SaveUpdate_AuthorityOverride(LANRERIAWebAuthorityOverrideInfo info)
        {
            // A null info is rejected before the caller is identified. Otherwise the override is
            // saved through LANRERIAWebAuthorization with apiInfo.
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiInfo = APIExtendedData.GetExtendedData(ret);
            if (apiInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebAuthorization.SaveUpdate_AuthorityOverride(apiInfo, info));
        }

        /// <summary>
        /// Same flow as Display_AuthorizationGroup with one addition. A null result with no error
        /// text becomes an Error result with a fixed message instead of being serialized.
        /// </summary>
        public LANRERIAServiceRetObject Display_AuthorityOverride(string ID)
        {
            string errorMessage = string.Empty;
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {

                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                var info = LANRERIAWebAuthorization.Display_AuthorityOverride(apiInfo, ID, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }

                if (info == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Could not get Overrride List"));
                }
                service.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }

        /// <summary>
        /// Rejects a null matrix first, then identifies the caller and delegates the save to
        /// LANRERIAWebAuthorization.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_AuthorizationMatrix(LANRERIAWebAuthorizationMatrix info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiInfo = APIExtendedData.GetExtendedData(ret);
            if (apiInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebAuthorization.SaveUpdate_AuthorizationMatrix(apiInfo, info));
        }

        /// <summary>
        /// Fetches the matrix for one object and one required-option value. A non-blank error text
        /// is returned as Error; otherwise the result is serialized without a null check.
        /// </summary>
        public LANRERIAServiceRetObject Display_AuthorizationMatrix(LANRERIAMenuMaster ObjectID, LANRERIAAuthorizationRequiredOption MatrixOption)
        {
            string errorMessage = string.Empty;
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {

                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                var info = LANRERIAWebAuthorization.Display_AuthorizationMatrix(apiInfo, ObjectID, MatrixOption, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }

                service.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }

        /// <summary>
        /// Returns a list of LANRERIAMenuMaster values drawn from per-division setting rows in the
        /// tenant database. Rows for the caller's division are used. Only when there are none does
        /// it use the rows of LANRERIAGuidConstants.DefCombinedDivisionID. Each row's Value is
        /// parsed and the row's ObjectID is added for every qualifying pair.
        /// </summary>
        public LANRERIAServiceRetObject GetDocumentForAuthrizationRequired()
        {
            string errorMessage = string.Empty;
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                // Both division ids go to the query, so one call can return rows for both. The
                // filtering below then keeps only one of the two sets.
                DataSet ds = LANRERIAWebDataUtility.GetData
                        (FCADBQueries.LANRERIAGetQuerySubType.GetDocumentForAuthrizationRequired
                        , apiInfo.db_name
                        , new object[] { apiInfo.division_id, LANRERIAGuidConstants.DefCombinedDivisionID }
                        , false
                        , out errorMessage
                        , true
                        );
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }

                DataRow[] dr = null;
                // Division rows take priority, and the two sets are never merged. If the caller's
                // division has any row at all, the combined-division rows are ignored, even for
                // objects the division rows do not cover.
                dr = ds.Tables[0].Select("DivisionID = '" + apiInfo.division_id + "'");
                if (dr.Length == 0)
                {
                    dr = ds.Tables[0].Select("DivisionID = '" + LANRERIAGuidConstants.DefCombinedDivisionID + "'");
                }
                List<LANRERIAMenuMaster> lstMenus = new List<LANRERIAMenuMaster>();
                if (dr != null && dr.Length > 0)
                {
                    foreach (DataRow item in dr)
                    {
                        // Value is split on vertical bars into pairs, and each pair on commas. A
                        // pair qualifies when its first part is 32 and its second is neither 0 nor
                        // -1. Example: "32,1|10,5" adds ObjectID once. "32,0" and "32,-1" add
                        // nothing, and a fragment with fewer than two parts, such as "32", is
                        // skipped. Several qualifying pairs in one Value add the same ObjectID
                        // more than once.
                        string[] arrMenu = LANRERIAConvert.ToString(item["Value"]).Split('|');
                        foreach (string strMenu in arrMenu)
                        {
                            string[] arrItems = strMenu.Split(',');
                            if (arrItems.Length < 2)
                            {
                                continue;
                            }
                            if (LANRERIAConvert.ToInt32(arrItems[0]) == 32)
                            {
                                if (LANRERIAConvert.ToInt32(arrItems[1]) != 0 && LANRERIAConvert.ToInt32(arrItems[1]) != -1)
                                {
                                    lstMenus.Add((LANRERIAMenuMaster)LANRERIAConvert.ToInt32(item["ObjectID"]));
                                }
                            }
                        }
                    }
                }
                // When no pair qualifies, an empty list is still returned as OK.
                service.JsonDataTable = LANRERIAConvert.ClassToJson(lstMenus);
                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }
        #endregion

        /// <summary>
        /// Rejects a null list, identifies the caller, then delegates the save to
        /// FWConfigurationFunction.SaveUpdate_UserVsEmployeeVsSalesmanMapping with apiInfo.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_UserVsEmployeeVsSalesmanMapping(List<LANRERIAWebUserVsEmployeeVsSalesmanMappingInfo> info_list)
        {
            if (info_list == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info_list"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiInfo = APIExtendedData.GetExtendedData(ret);
            if (apiInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_UserVsEmployeeVsSalesmanMapping(apiInfo, info_list));
        }

        /// <summary>
        /// Reads from the company database and passes the tenant's db_name as the only query
        /// parameter. Each row becomes one entry with user, employee and salesman id and name
        /// pairs. An empty result is reported as Error "Data Not Exist", not NoData.
        /// </summary>
        public LANRERIAServiceRetObject Display_UserVsEmployeeVsSalesmanMapping()
        {
            string errorMessage = string.Empty;
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {

                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                DataSet ds = LANRERIAWebDataUtility.GetData
                        (FCADBQueries.LANRERIAGetQuerySubType.DisplayUserVsEmpVsSalesmanMappingNew
                        , LANRERIAWebServerConfiguration.GetCompanyDBName(null)
                        , new object[] { apiInfo.db_name }
                        , false
                        , out errorMessage
                        , true
                        );
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));
                }

                List<LANRERIAWebUserVsEmployeeVsSalesmanMappingInfo> list =
                                            new List<LANRERIAWebUserVsEmployeeVsSalesmanMappingInfo>();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebUserVsEmployeeVsSalesmanMappingInfo info = new LANRERIAWebUserVsEmployeeVsSalesmanMappingInfo();
                    // SetValue is called on the User, Employee and Salesman members straight after
                    // construction, so a new info object must already have them set. Otherwise the
                    // call throws and the catch returns Error.
                    info.User.SetValue(LANRERIAConvert.ToString(dr["UserID"]), LANRERIAConvert.ToString(dr["UserName"]));
                    info.Employee.SetValue(LANRERIAConvert.ToString(dr["EmpID"]), LANRERIAConvert.ToString(dr["EmpName"]));
                    info.Salesman.SetValue(LANRERIAConvert.ToString(dr["SalesmanID"]), LANRERIAConvert.ToString(dr["SalesmanName"]));
                    list.Add(info);
                }

                service.JsonDataTable = LANRERIAConvert.ClassToJson(list);
                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }

        /// <summary>
        /// Returns the company database's string-conversion table. The query takes no parameters
        /// and there is no empty-result check.
        /// </summary>
        public LANRERIAServiceRetObject GetStringConversion()
        {
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            string errorMessage = string.Empty;
            try
            {
                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                DataSet ds = LANRERIAWebDataUtility.GetData
                       (FCADBQueries.LANRERIAGetQuerySubType.SelectStringConversion
                       , LANRERIAWebServerConfiguration.GetCompanyDBName(null)
                       , new object[] { }
                       , false
                       , out errorMessage
                       , true
                       );
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }

                service.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error
                    , "API: GetStringConversion " + Environment.NewLine + e.Message.ToString()));
            }
        }

        /// <summary>
        /// Writes one replacement string to the central database for the caller's language.
        /// StringID and NewString are both checked before the caller is identified. ForAllUI stores
        /// the entry under LANRERIAMenuMaster.Common instead of uiId. ForAllUsers stores an empty
        /// user id instead of the caller's. Example: ForAllUI true and ForAllUsers false save
        /// language, Common, StringID, the caller's user_id and NewString.
        /// </summary>
        public LANRERIAServiceRetObject UpdateStringConversion
                                            (bool ForAllUI, bool ForAllUsers, LANRERIAMenuMaster uiId,
                                            string StringID, string NewString)
        {
            if (!LANRERIAValidateData.IsValidString(StringID))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "StringID"));
            }
            if (!LANRERIAValidateData.IsValidString(NewString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "NewString"));
            }

            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                string errorMessage = string.Empty;
                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                // This overwrites the uiId argument, so the value passed in is ignored whenever
                // ForAllUI is set.
                if (ForAllUI)
                {
                    uiId = LANRERIAMenuMaster.Common;
                }

                // The caller's user_id is the default. It is replaced by an empty string only when
                // the change is for every user.
                string UserID = apiInfo.user_id;
                if (ForAllUsers)
                {
                    UserID = "";
                }

                // SetData is called with null in place of apiData, and the target is named by
                // DatabaseType.CentralDB. The language number comes from the user master info for
                // this caller.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData
                           (null
                           , new SetDataInfo(DatabaseType.CentralDB, FCADBQueries.LANRERIASetQuerySubType.UpdateStringConversion
                               , new QueryParamML[]
                               {
                                   new QueryParamML(ParamTypeML.INT, LANRERIAWebServiceStaticData.GetUserMasterInfo(apiInfo,out errorMessage).Basic.LanguageID.GetHashCode())
                                   , new QueryParamML(ParamTypeML.INT, uiId.GetHashCode())
                                   , new QueryParamML(ParamTypeML.STRING, StringID)
                                   , new QueryParamML(ParamTypeML.GUID, UserID)
                                   , new QueryParamML(ParamTypeML.STRING, NewString)
                               }
                           )));
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves one menu override (menu, new parent, sequence and caption) to the central database
        /// under a new row id. When IsApplicableForAll is true, an empty user name and Guid.Empty
        /// are written; otherwise the caller's user name and user id are written. Reading a null
        /// info throws inside the try and comes back as Error.
        /// </summary>
        public LANRERIAServiceRetObject SaveMenuConfiguration(LANRERIAWebMenuConfigurationInfo info)
        {
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // The caller is identified before the try block here, unlike in the read operations
            // above.
            APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
            if (apiInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(service);
            }
            try
            {
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData
                           (null
                           , new SetDataInfo(DatabaseType.CentralDB, FCADBQueries.LANRERIASetQuerySubType.SaveObjectOverride
                               , new QueryParamML[]
                               {
                                   new QueryParamML(ParamTypeML.GUID, Guid.NewGuid())
                                   , new QueryParamML(ParamTypeML.INT, info.MenuID.GetHashCode())
                                   , new QueryParamML(ParamTypeML.STRING, info.NewParentID)
                                   , new QueryParamML(ParamTypeML.INT, info.NewSequence)
                                   , new QueryParamML(ParamTypeML.STRING, info.NewCaption)
                                   , new QueryParamML(ParamTypeML.STRING, info.IsApplicableForAll?string.Empty:apiInfo.username)
                                   , new QueryParamML(ParamTypeML.GUID, info.IsApplicableForAll?Guid.Empty:LANRERIAConvert.ToGuid(apiInfo.user_id))
                               }
                           )));
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }

        /// <summary>
        /// Returns the company database's user object rows for the calling user, keyed by
        /// apiInfo.user_id. There is no empty-result check.
        /// </summary>
        public LANRERIAServiceRetObject GetCustomMenu()
        {
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            string errorMessage = string.Empty;
            try
            {

                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                DataSet ds = LANRERIAWebDataUtility.GetData
                        (FCADBQueries.LANRERIAGetQuerySubType.SelectUserObject
                        , LANRERIAWebServerConfiguration.GetCompanyDBName(null)
                        , new object[] { apiInfo.user_id }
                        , false
                        , out errorMessage
                        , true
                        );
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }

                service.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error
                    , "API: GetCustomMenu " + Environment.NewLine + e.Message.ToString()));
            }
        }

        /// <summary>
        /// Rejects a null info first, then identifies the caller and delegates the save to
        /// LANRERIAWebDashboard.SaveUpdate_NotificationConfiguration.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_NotificationConfiguration(LANRERIAWebNotificationConfigurationInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info_list"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiInfo = APIExtendedData.GetExtendedData(ret);
            if (apiInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDashboard.SaveUpdate_NotificationConfiguration(apiInfo, info));
        }

        /// <summary>
        /// Loads one notification by ID from the tenant database and maps the first row. An empty
        /// result is reported as Error "Data Not Exist".
        /// </summary>
        public LANRERIAServiceRetObject Display_NotificationConfiguration(string ID)
        {
            string errorMessage = string.Empty;
            LANRERIAServiceRetObject service = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {

                //Check for Authentication
                APIExtendedData apiInfo = APIExtendedData.GetExtendedData(service);
                if (apiInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service);
                }

                DataSet ds = LANRERIAWebDataUtility.GetData
                            (FCADBQueries.LANRERIAGetQuerySubType.DisplayConNotificationConfiguration
                            , apiInfo.db_name
                            , new object[] { ID }
                            , false
                            , out errorMessage
                            , true
                            );
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMessage));
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));
                }

                LANRERIAWebNotificationConfigurationInfo info = new LANRERIAWebNotificationConfigurationInfo();

                DataRow dr = ds.Tables[0].Rows[0];
                // ID comes from the argument, not from the row, so the returned object carries
                // exactly what the caller asked for.
                info.ID = ID;
                info.Date = LANRERIAConvert.ToDateTimeString(dr["NotificationDate"]);
                info.Subject = LANRERIAConvert.ToString(dr["Subject"]);
                info.UserTypes = LANRERIAConvert.ToString(dr["UserType"]);
                info.Description = LANRERIAConvert.ToString(dr["Description"]);
                // Inactive is true only when the column converts to exactly 1. Any other value,
                // such as 0 or 2, reads as false.
                info.Inactive = LANRERIAConvert.ToInt32(dr["Inactive"]) == 1;

                service.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(service);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }

        /// <summary>
        /// Rejects a null info first, then identifies the caller and delegates the save to
        /// LANRERIAWebDashboard.SaveUpdate_ImageGallaryConfiguration.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ImageGallaryConfiguration(LANRERIAWebImageGallaryConfigurationInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info_list"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiInfo = APIExtendedData.GetExtendedData(ret);
            if (apiInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDashboard.SaveUpdate_ImageGallaryConfiguration(apiInfo, info));
        }
    }
}
