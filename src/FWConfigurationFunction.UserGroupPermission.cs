/*
 * Reads and writes the access rights of a user group and saves a few company settings, each
 * through batched query descriptors handed to the data layer. Display_UserGroupPermission turns
 * one database row per object and right into one flat permission record per object, and
 * Save_UserGroupPermission reverses that, turning each record's true flags back into rows. Both
 * rely on the same mapping between a right type and a boolean property, so a new right must be
 * added to both switch and flag list. The password, profile and message template savers return the
 * data layer's result through ReturnWithQuery. AvoidSetup and the AddInDictionary overloads
 * support a table of document setup properties.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System.Data;
using System.Transactions;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        #region Permission Management
        /// <summary>
        /// Loads the permission grid for one user group within one object group and returns it as
        /// JSON in JsonDataTable. Non-admin groups are limited to the menus their user type may
        /// use. Rows are then folded into one FCANUserGroupPermission per object.
        /// </summary>
        internal static LANRERIAServiceRetObject Display_UserGroupPermission(String UserGroupID, Int32 ObjectGroupID)
        {
            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "Error");
            String DBError = String.Empty;

            try
            {
                // A null result means the request context could not be built; objRet still carries
                // the initial ERROR it was created with.
                APIExtendedData apiData = APIExtendedData.GetExtendedData(objRet);
                if (apiData == null) { return objRet; }

                Guid groupGuid;
                // The group ID is parsed and then rebuilt from the parsed Guid, so only canonical
                // GUID text is placed into the query string below.
                if (!Guid.TryParse(UserGroupID, out groupGuid))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "Invalid UserGroupID");
                }
                UserGroupID = groupGuid.ToString();

                DataSet DS = FWDataFunctions.GetMiscData("Select UserType From UserGroupMaster Where ID = '" + UserGroupID + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(), out DBError);
                if (!String.IsNullOrWhiteSpace(DBError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, DBError)); }

                // No matching row in UserGroupMaster means the group does not exist, and this is
                // reported the same way as a malformed ID.
                if (LANRERIAValidateData.IsNotValidDataSet(DS))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "Invalid UserGroupID");
                }

                // The stored UserType decides whether the object list must be filtered; Admin
                // groups see every object the query returns.
                LANRERIAServiceUserType UserType = (LANRERIAServiceUserType)LANRERIAConvert.ToInt32(DS.Tables[0].Rows[0]["UserType"]);
                String AndClause = "";
                if (UserType != LANRERIAServiceUserType.Admin)
                {
                    String menuids = "";
                    // Each applicable menu's numeric code is joined with commas, so menus with
                    // codes 10, 12 and 15 give "10,12,15". That becomes the SQL fragment " And
                    // ObjectMaster.ID IN (10,12,15) ".
                    List<LANRERIAMenuMaster> lstApplicableMenus = LANRERIAConvert.GetMenuApplicableListForCVEss(UserType);
                    foreach (LANRERIAMenuMaster Menu in lstApplicableMenus)
                    {
                        menuids = menuids + Menu.GetHashCode() + ",";
                    }
                    menuids = menuids.Remove(menuids.Length - 1); //To Remove last comma
                    AndClause = " And ObjectMaster.ID IN (" + menuids + ") ";
                }

                // The switched-on licence modules are wrapped in parentheses so they can be used
                // as a list inside the stored query. AndClause stays empty for Admin groups.
                DataSet dsData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectAllUserGroupPermissionNew, LANRERIAWebServerConfiguration.GetCompanyDBName(), new Object[] { "(" + LANRERIAWebLicenseConfiguration.GetSwitchedOnModules() + ")", ObjectGroupID, UserGroupID, AndClause }, false, out DBError);
                if (!String.IsNullOrWhiteSpace(DBError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, DBError)); }
                // A group with no permission rows is not an error: it returns OK with no
                // JsonDataTable set.
                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
                }

                List<FCANUserGroupPermission> lstPermission = new List<FCANUserGroupPermission>();
                Int32 intObjID = 0;
                FCANUserGroupPermission Permission = null;
                // Each row holds one right of one object, so an object with four rights arrives as
                // four rows. The rows for one object must be adjacent, because a new record is
                // started only when ID differs from the previous row's ID.
                foreach (DataRow DR in dsData.Tables[0].Rows)
                {
                    // A row that has an owner whose own access is not allowed is skipped. A child
                    // object is hidden when its parent is denied to the group.
                    if (LANRERIAConvert.ToGuid(DR["OwnerShipID"]) != Guid.Empty && LANRERIAConvert.ToInt32(DR["ParentAcessAllowed"]) == 0) { continue; }

                    // Only a stored value of exactly 1 counts as granted; any other value leaves
                    // the flag false.
                    Boolean blnPermission = LANRERIAConvert.ToInt32(DR["AcessAllowed"]) == 1;
                    Int32 intCurObjID = LANRERIAConvert.ToInt32(DR["ID"]);
                    // Worked example: rows with IDs 5, 5, 7 create a record for 5, add a second
                    // right to the same record, then start a new record for 7, giving two list
                    // entries.
                    if (intCurObjID != intObjID)
                    {
                        Permission = new FCANUserGroupPermission();
                        Permission.ObjectID = (LANRERIAMenuMaster)intCurObjID;
                        Permission.ObjectName = LANRERIAConvert.ToString(DR["StringID"]);
                        Permission.ParentName = LANRERIAConvert.ToString(DR["ParentID"]);
                        lstPermission.Add(Permission);
                    }

                    // Maps the row's right type onto the matching boolean of the current record. A
                    // right type not listed here is ignored, and the record keeps its default for
                    // it.
                    switch ((LANRERIARightTypeMaster)LANRERIAConvert.ToInt32(DR["RightTypeID"]))
                    {
                        case LANRERIARightTypeMaster.AdminAllowed:
                            Permission.Admin_Allowed = blnPermission;
                            break;

                        case LANRERIARightTypeMaster.Master_View:
                            Permission.Master_View = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Master_New:
                            Permission.Master_New = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Master_Modify:
                            Permission.Master_Modify = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Master_Delete:
                            Permission.Master_Delete = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Master_Print:
                            Permission.Master_Print = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Master_Export:
                            Permission.Master_Export = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Master_Message:
                            Permission.Master_Message = blnPermission;
                            break;

                        case LANRERIARightTypeMaster.Transaction_View:
                            Permission.Transaction_View = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_New:
                            Permission.Transaction_New = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_Modify:
                            Permission.Transaction_Modify = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_Cancel:
                            Permission.Transaction_Cancel = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_Print:
                            Permission.Transaction_Print = blnPermission;
                            break;

                        case LANRERIARightTypeMaster.Transaction_ForceClose:
                            Permission.Transaction_ForceClose = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_Restore:
                            Permission.Transaction_Restore = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_Export:
                            Permission.Transaction_Export = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_Message:
                            Permission.Transaction_Message = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_Delete:
                            Permission.Transaction_Delete = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Transaction_CopyDocument:
                            Permission.Transaction_CopyDocument = blnPermission;
                            break;

                        case LANRERIARightTypeMaster.Report_View:
                            Permission.Report_View = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Report_Print:
                            Permission.Report_Print = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Report_Export:
                            Permission.Report_Export = blnPermission;
                            break;
                        case LANRERIARightTypeMaster.Report_Modification:
                            Permission.Report_Modification = blnPermission;
                            break;
                    }
                    // Remembering the ID after the switch lets the next row decide whether it
                    // continues this record.
                    intObjID = intCurObjID;
                }

                objRet.JsonDataTable = LANRERIAConvert.ClassToJson(lstPermission);
                return LANRERIAWebGenericFunction.ReturnOK(objRet);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "API: Display_UserGroupPermission " + Environment.NewLine + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Replaces all stored rights of a group within one object group with the flags in
        /// lstPermission. Only granted rights are written; a false flag is stored by the absence of
        /// a row.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_UserGroupPermission(String UserGroupID, Int32 ObjectGroupID, List<FCANUserGroupPermission> lstPermission)
        {
            // UserGroupID is only checked for null here, not parsed as a Guid; it is passed as an
            // Id parameter to the data layer.
            if (UserGroupID == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.INVINPUT, "InvalidInput: UserGroupID"); }
            if (lstPermission == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.INVINPUT, "InvalidInput: lstPermission"); }

            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "Error");
            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(objRet);
                if (apiData == null) { return objRet; }

                List<SetDataInfo> lstSQuery = new List<SetDataInfo>();
                // The delete for this group and object group is queued first in the same batch.
                // The inserts that follow then rebuild the set instead of adding to old rows, and
                // moving it after them would wipe the new rights.
                lstSQuery.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.DeleteUserGroupPermission, new QueryParamML(ParamTypeML.Id, UserGroupID), new QueryParamML(ParamTypeML.Int, ObjectGroupID)));

                foreach (FCANUserGroupPermission Permission in lstPermission)
                {
                    // Collects the right types whose flags are true, in the same grouping as the
                    // switch in Display_UserGroupPermission.
                    List<LANRERIARightTypeMaster> lstAccessPermission = new List<LANRERIARightTypeMaster>();
                    if (Permission.Admin_Allowed) { lstAccessPermission.Add(LANRERIARightTypeMaster.AdminAllowed); }

                    if (Permission.Master_View) { lstAccessPermission.Add(LANRERIARightTypeMaster.Master_View); }
                    if (Permission.Master_New) { lstAccessPermission.Add(LANRERIARightTypeMaster.Master_New); }
                    if (Permission.Master_Modify) { lstAccessPermission.Add(LANRERIARightTypeMaster.Master_Modify); }
                    if (Permission.Master_Delete) { lstAccessPermission.Add(LANRERIARightTypeMaster.Master_Delete); }
                    if (Permission.Master_Print) { lstAccessPermission.Add(LANRERIARightTypeMaster.Master_Print); }
                    if (Permission.Master_Export) { lstAccessPermission.Add(LANRERIARightTypeMaster.Master_Export); }
                    if (Permission.Master_Message) { lstAccessPermission.Add(LANRERIARightTypeMaster.Master_Message); }

                    if (Permission.Transaction_View) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_View); }
                    if (Permission.Transaction_New) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_New); }
                    if (Permission.Transaction_Modify) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_Modify); }
                    if (Permission.Transaction_Cancel) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_Cancel); }
                    if (Permission.Transaction_Print) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_Print); }

                    if (Permission.Transaction_ForceClose) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_ForceClose); }
                    if (Permission.Transaction_Restore) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_Restore); }
                    if (Permission.Transaction_Export) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_Export); }
                    if (Permission.Transaction_Message) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_Message); }
                    if (Permission.Transaction_Delete) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_Delete); }
                    if (Permission.Transaction_CopyDocument) { lstAccessPermission.Add(LANRERIARightTypeMaster.Transaction_CopyDocument); }

                    if (Permission.Report_View) { lstAccessPermission.Add(LANRERIARightTypeMaster.Report_View); }
                    if (Permission.Report_Print) { lstAccessPermission.Add(LANRERIARightTypeMaster.Report_Print); }
                    if (Permission.Report_Export) { lstAccessPermission.Add(LANRERIARightTypeMaster.Report_Export); }
                    if (Permission.Report_Modification) { lstAccessPermission.Add(LANRERIARightTypeMaster.Report_Modification); }

                    // One insert per granted right, with the object and right passed as their
                    // numeric enum codes and access fixed at 1. Example: a record with only
                    // Master_View and Master_New true adds two inserts, so with one record the
                    // batch holds three queries including the delete.
                    foreach (LANRERIARightTypeMaster RightType in lstAccessPermission)
                    {
                        lstSQuery.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveNewGroupPermission, new QueryParamML(ParamTypeML.Id, UserGroupID), new QueryParamML(ParamTypeML.Int, Permission.ObjectID.GetHashCode()), new QueryParamML(ParamTypeML.Int, RightType.GetHashCode()), new QueryParamML(ParamTypeML.Int, 1)));
                    }
                }

                // The whole batch, deletes and inserts, is submitted in a single SetData call.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSQuery));
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "API: Save_UserGroupPermission " + Environment.NewLine + ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Stores the password policy as one pipe-separated string under the PasswordPolicy
        /// configuration key, labelled "Password Policy".
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PasswordAdministration(APIExtendedData apiData, LANRERIAWebPasswordAdministrationInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.INVINPUT, "InvalidInput: info"); }
            try
            {
                // The field order is fixed: minimum length, upper-case, lower-case, digits, then
                // max login attempts. Example: 8, 1, 1, 2, 5 becomes "8|1|1|2|5", and any reader
                // must split in that order.
                String strConValue = info.MinimumLength + "|" + info.MinimumUcaseChar + "|" + info.MinimumLcaseChar + "|" + info.MinimumNoOfDigits + "|" + info.MaxLoginAttempts;
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData,
                    new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.UpdateConfigMaster, new QueryParamML(ParamTypeML.Int, LANRERIACompanyConfigType.PasswordPolicy.GetHashCode()), new QueryParamML(ParamTypeML.String, strConValue), new QueryParamML(ParamTypeML.String, "Password Policy"))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, ex.Message));
            }
        }
        /// <summary>
        /// Updates the profile of the user identified by apiData.user_id, so the caller can only
        /// change the profile tied to its own request context.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UserProfile(APIExtendedData apiData, LANRERIAWebUserProfileInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.INVINPUT, "InvalidInput: info"); }
            try
            {
                // UserImage is expected as Base64 text and is decoded to bytes here. Text that is
                // not valid Base64 makes Convert.FromBase64String throw, and the catch turns that
                // into an ERROR result.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.UpdateUserProfile, new QueryParamML(ParamTypeML.Id, apiData.user_id), new QueryParamML(ParamTypeML.String, info.Address1), new QueryParamML(ParamTypeML.String, info.Address2), new QueryParamML(ParamTypeML.String, info.Address3), new QueryParamML(ParamTypeML.String, info.CityName), new QueryParamML(ParamTypeML.Int, info.StateISID), new QueryParamML(ParamTypeML.Int, info.CountryISID), new QueryParamML(ParamTypeML.String, info.Phone), new QueryParamML(ParamTypeML.String, info.Cell), new QueryParamML(ParamTypeML.String, info.Email), new QueryParamML(ParamTypeML.String, info.EmailPassword), new QueryParamML(ParamTypeML.ByteArrr, Convert.FromBase64String(LANRERIAConvert.ToString(info.UserImage))))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, ex.Message));
            }
        }
        /// <summary>
        /// Saves an email or SMS template together with its default flag and division mapping in
        /// one batch. Afterwards, and only if that batch succeeds, it saves the template's
        /// condition query.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MessageTemplate(APIExtendedData apiData, LANRERIAWebMessageTemplateInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.INVINPUT, "InvalidInput: info"); }

            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "Error");
            List<SetDataInfo> lstNSQuery = new List<SetDataInfo>();
            String DBError = String.Empty;
            String strSendID = String.Empty;
            // The SendTo values are joined as numeric codes, so values with codes 1 and 3 give
            // "1,3". The trailing comma is removed only when something was appended, and a null or
            // empty list leaves an empty string.
            if (info.SendTo != null)
            {
                foreach (LANRERIAWebEmailSMSSendTo SendTo in info.SendTo)
                {
                    strSendID = strSendID + SendTo.GetHashCode() + ",";
                }
                if (!String.IsNullOrWhiteSpace(strSendID))
                {
                    strSendID = strSendID.Remove(strSendID.Length - 1);
                }
            }
            String strToFixIDS = String.Empty;
            // SendToFix entries are joined as given, so ["A","B"] becomes "A,B". The entries are
            // not trimmed or checked.
            if (info.SendToFix != null)
            {
                foreach (string SendToCheck in info.SendToFix)
                {
                    strToFixIDS = strToFixIDS + SendToCheck + ",";
                }
                if (!String.IsNullOrWhiteSpace(strToFixIDS))
                {
                    strToFixIDS = strToFixIDS.Remove(strToFixIDS.Length - 1);
                }
            }

            try
            {
                // Queues the main template row. Enum-typed fields such as DocumentID, MessageType,
                // AutoFire and AttachedFotmat are sent as their numeric codes.
                lstNSQuery.Add(new SetDataInfo(DatabaseType.Company, LANRERIASetQuerySubType.SaveConMEssageTemplate,
                    new QueryParamML(ParamTypeML.Id, info.ID),
                    new QueryParamML(ParamTypeML.Int, info.DocumentID.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.Name),
                    new QueryParamML(ParamTypeML.String, info.Subject),
                    new QueryParamML(ParamTypeML.String, info.Message),
                    new QueryParamML(ParamTypeML.Int, info.MessageType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.AutoFire.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.ValueCondition),
                    new QueryParamML(ParamTypeML.String, info.Operater),
                    new QueryParamML(ParamTypeML.Real, info.Amount),
                    new QueryParamML(ParamTypeML.Bool, info.IsDefault),
                    new QueryParamML(ParamTypeML.String, strSendID),
                    new QueryParamML(ParamTypeML.String, strToFixIDS),
                    new QueryParamML(ParamTypeML.Id, info.ReportID),
                    new QueryParamML(ParamTypeML.Int, info.AttachedFotmat.GetHashCode()),
                    new QueryParamML(ParamTypeML.Bool, info.AuthorizationDefault),
                    new QueryParamML(ParamTypeML.String, info.AdditionalTemplateCondition),
                    new QueryParamML(ParamTypeML.Bool, info.WithDigitalSignature),
                    new QueryParamML(ParamTypeML.String, info.DLTApprovalID)));

                // Queued after the save, this query applies the template's IsDefault setting
                // within its document and message type.
                lstNSQuery.Add(new SetDataInfo(DatabaseType.Company, LANRERIASetQuerySubType.UpdateIsDefaultOFMessageTemplate,
                    new QueryParamML(ParamTypeML.Id, info.ID),
                    new QueryParamML(ParamTypeML.Int, info.IsDefault.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.DocumentID.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.MessageType.GetHashCode())
                    ));

                // Division mapping for the template receives the same query list, so it is
                // submitted in the same SetData call as the template rows.
                FWSaveDisplayMasterFunction.SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.ID), LANRERIAMappingType.EmailSMSTemplates, info.DivisionIDs, lstNSQuery);

                objRet = LANRERIAWebDataUtility.SetData(apiData, lstNSQuery);

                //To Update Condition
                if (objRet.ReturnCode == LANRERIAServiceError.OK)
                {
                    String strTableName = String.Empty;
                    // The condition query is tied to the transaction table of the template's
                    // document. When no table name is found for DocumentID, the condition step is
                    // skipped even if a Query was supplied.
                    strTableName = LANRERIAQueryUtility.GetTableName(info.DocumentID, LANRERIARetrievalInfoType.Transaction);
                    if (!String.IsNullOrWhiteSpace(info.Query) && !String.IsNullOrWhiteSpace(strTableName))
                    {
                        // A failure here returns at once, but the template batch above has already
                        // been submitted by then.
                        objRet = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveMessageQuery, new QueryParamML(ParamTypeML.Id, info.QueryID), new QueryParamML(ParamTypeML.String, strTableName), new QueryParamML(ParamTypeML.String, info.Query), new QueryParamML(ParamTypeML.String, info.WhereClause), new QueryParamML(ParamTypeML.String, info.IDColumn), new QueryParamML(ParamTypeML.Bool, info.IsFreezed))));
                        if (objRet.ReturnCode != LANRERIAServiceError.OK)
                        {
                            return objRet;
                        }
                    }
                    // Success is reported with an empty message whether or not a condition query
                    // was saved.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
                }
                else
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, DBError));
                }
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, ex.Message));
            }
        }

        #region Invoice Setup
        /// <summary>
        /// Reports whether a setup property does not apply to a document type and should be left
        /// out. It returns true for ChallanType on Jobwork_OutwardChallan and for VAT, CST and
        /// SalesTaxType on Service_AMC and Service_Contract. Every other combination returns false.
        /// </summary>
        internal static bool AvoidSetup(LANRERIADocumentSetupType SetupType, LANRERIAMenuMaster DocumentType)
        {
            switch (DocumentType)
            {
                case LANRERIAMenuMaster.Jobwork_OutwardChallan:
                    // A setup type not matched in the inner switch falls to break and so to the
                    // final false.
                    switch (SetupType)
                    {
                        case LANRERIADocumentSetupType.ChallanType:
                            return true;
                    }
                    break;
                case LANRERIAMenuMaster.Service_AMC:
                case LANRERIAMenuMaster.Service_Contract:
                    switch (SetupType)
                    {
                        case LANRERIADocumentSetupType.VAT:
                        case LANRERIADocumentSetupType.CST:
                        case LANRERIADocumentSetupType.SalesTaxType:
                            return true;
                    }
                    break;
            }

            return false;
        }
        /// <summary>
        /// Registers a setup property whose choices come from a Type. Dictionary.Add throws
        /// ArgumentException if the property type is already present, so each setup type can be
        /// registered only once.
        /// </summary>
        private static void AddInDictionary(Dictionary<LANRERIADocumentSetupType, LANRERIANewDocumentPropertyConfig> dicDocProperty, LANRERIADocumentSetupType _PropertyType, LANRERIADocumentSetupGroupType _PropertyGroupType, List<LANRERIAMenuMaster> _ApplicableDocuments, Type OptionType, Boolean SingleSelection = true, String DefaultValue = "")
        {
            dicDocProperty.Add(_PropertyType, new LANRERIANewDocumentPropertyConfig(_PropertyType, _PropertyGroupType, _ApplicableDocuments, OptionType, SingleSelection, DefaultValue));
        }
        /// <summary>
        /// Registers a setup property whose choices are given as an explicit IDName list. Duplicate
        /// keys throw the same way as in the other overloads.
        /// </summary>
        private static void AddInDictionary(Dictionary<LANRERIADocumentSetupType, LANRERIANewDocumentPropertyConfig> dicDocProperty, LANRERIADocumentSetupType _PropertyType, LANRERIADocumentSetupGroupType _PropertyGroupType, List<LANRERIAMenuMaster> _ApplicableDocuments, List<IDName> _OptionList, Boolean SingleSelection = true, String DefaultValue = "")
        {
            dicDocProperty.Add(_PropertyType, new LANRERIANewDocumentPropertyConfig(_PropertyType, _PropertyGroupType, _ApplicableDocuments, _OptionList, SingleSelection, DefaultValue));
        }
        /// <summary>
        /// Registers a setup property described by a control type rather than an option source,
        /// UNDEFINE by default. This overload takes no SingleSelection argument.
        /// </summary>
        private static void AddInDictionary(Dictionary<LANRERIADocumentSetupType, LANRERIANewDocumentPropertyConfig> dicDocProperty, LANRERIADocumentSetupType _PropertyType, LANRERIADocumentSetupGroupType _PropertyGroupType, List<LANRERIAMenuMaster> _ApplicableDocuments, LANRERIATypeOfDocumentSetupType _ControlType = LANRERIATypeOfDocumentSetupType.UNDEFINE, String DefaultValue = "")
        {
            dicDocProperty.Add(_PropertyType, new LANRERIANewDocumentPropertyConfig(_PropertyType, _PropertyGroupType, _ApplicableDocuments, _ControlType, DefaultValue));
        }
        #endregion
    }
}
