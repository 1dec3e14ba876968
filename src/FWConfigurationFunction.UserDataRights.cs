/*
 * Reads and saves per-user data-level rights, saves user groups, decides whether a report format
 * is restricted for the calling user, and saves the SD attribute and sub item defaults for a
 * document type. The save methods build a list of SetDataInfo entries and pass it to
 * LANRERIAWebDataUtility.SetData in one call, with each delete placed in the list ahead of the
 * inserts that replace its rows. Save_SDAttributeBehaviour and Save_UserDataLevelRight call a
 * LANRERIAWebServiceStaticData Clear method only after a DataSaved result.
 * Display_UserDataLevelRight and Save_UserDataLevelRight work on the same nine
 * LANRERIAUserVsAllowedMaster types and the same ten UserWiseSetup keys, so the two must be
 * changed together.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static SyreZa.FCADBQueries;
namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        #region Save_SDAttributeBehaviour
        /// <summary>
        /// Replaces the stored item extin mapping, the default SD attribute rows and the default
        /// sub item rows for one document type, using DocumentType.GetHashCode() as its numeric
        /// code and the division from the request context. Returns DataSaved with an empty message
        /// on success; otherwise it returns the error from the context lookup, the division setup
        /// lookup, SetData or a caught exception.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_SDAttributeBehaviour(LANRERIAMenuMaster DocumentType, FCANDocumentItemProperty DocumentItemProperty)
        {
            // Starts as ErrorFound so that an early return after a failed context lookup reports
            // an error rather than success.
            LANRERIAServiceRetObject oRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFound, "Error");
            string strErrorInfo = string.Empty;
            try
            {
                // GetExtendedData receives oRetObject, and a null result ends the method with that
                // object as the answer.
                APIExtendedData apiData = APIExtendedData.GetExtendedData(oRetObject);
                if (apiData == null)
                {
                    return oRetObject;
                }

                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();

                // The division setup decides below whether item extin rows are written back; any
                // error text from this lookup stops the method before SetData is called.
                FCANCompanyDivisionSetup divisionsetupInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFound, strErrorInfo));
                }

                // The old item extin mapping for this document type is deleted only when the
                // caller sends a non-empty list, so a null or empty list leaves the stored mapping
                // as it is.
                if (DocumentItemProperty.ItemExtinList != null && DocumentItemProperty.ItemExtinList.Count > 0)
                {
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, LANRERIASetQuerySubType.DeleteMapObjectItemExtin,
                            new QueryParamML[] { new QueryParamML(ParamTypeML.Int32, DocumentType.GetHashCode(), 0) }));
                    // When the division's level is None, the delete above is still queued but no
                    // rows are written back, so the mapping for this document type ends up empty.
                    if (divisionsetupInfo.Inventory.SetItemExtraFieldAtLevel != LANRERIAItemPropertyAtLevel.None)
                    {
                        foreach (FCANDocumentItemExtin document_item_extin in DocumentItemProperty.ItemExtinList)
                        {
                            // Each row gets a new GUID key, and index is 1-based from the caller
                            // but stored 0-based, so an entry with index 3 is saved as 2.
                            lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, LANRERIASetQuerySubType.SaveMapObjectItemExtin,
                                               new QueryParamML[]{
                                             new QueryParamML(ParamTypeML.GUID, Guid.NewGuid(), 0),
                                             new QueryParamML(ParamTypeML.GUID,document_item_extin.group_id, 0) ,
                                             new QueryParamML(ParamTypeML.Int32, document_item_extin.index-1, 0),
                                             new QueryParamML(ParamTypeML.Int32, DocumentType.GetHashCode(), 0)}));
                        }
                    }
                }
                // The default SD attribute rows for this document type and division are deleted
                // whatever the behaviour is, so each case in the switch below only has to add the
                // rows for its own behaviour.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, LANRERIASetQuerySubType.DeleteDefaultSDAttribute,
                                                new QueryParamML[] { new QueryParamML(ParamTypeML.Int32, DocumentType.GetHashCode(), 0),
                                                                      new QueryParamML(ParamTypeML.GUID, apiData.division_id, 0) }));
                // The switch handles four FCASDAttributeBehaviourForUI values and has no default
                // case, so any other value adds no rows, just as AsPerMaster does.
                switch (DocumentItemProperty.AttributeBehaviour)
                {
                    // AsPerMaster adds nothing, so after the delete above no default SD attribute
                    // rows remain for this document type and division.
                    case FCASDAttributeBehaviourForUI.AsPerMaster:
                        break;
                    case FCASDAttributeBehaviourForUI.HiddenOnAllItems:
                        // HiddenOnAllItems is stored as a single row rather than one row per
                        // attribute: Guid.Empty for group and attribute, zero for index and the
                        // seventh parameter, and the Hidden setup type.
                        lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, LANRERIASetQuerySubType.SaveDefaultSDAttribute,
                                                        new QueryParamML[]{
                                                        new QueryParamML(ParamTypeML.GUID,Guid.NewGuid(), 0),
                                                        new QueryParamML(ParamTypeML.Int32, DocumentType.GetHashCode(), 0),
                                                        new QueryParamML(ParamTypeML.GUID, apiData.division_id, 0),
                                                        new QueryParamML(ParamTypeML.GUID, Guid.Empty , 0) ,
                                                        new QueryParamML(ParamTypeML.Int32, 0 , 0) ,
                                                         new QueryParamML(ParamTypeML.GUID, Guid.Empty , 0) ,
                                                         new QueryParamML(ParamTypeML.Int32, 0 , 0) ,
                                                          new QueryParamML(ParamTypeML.Int32,LANRERIAAttributeBehaviourSetupType.Hidden.GetHashCode() , 0) }));
                        break;
                    case FCASDAttributeBehaviourForUI.CustomOnSelectedItems:

                        #region Item Attribute
                        // CustomOnSelectedItems writes one row per kept entry of the all-groups
                        // list with no group. It keeps attribute_index as given, without the minus
                        // one used by AsPerOverall, and passes the entry's skip flag as a Boolean
                        // in the seventh position.
                        if (DocumentItemProperty.SkipOrDefaultSDAttributeList_AllGroups != null && DocumentItemProperty.SkipOrDefaultSDAttributeList_AllGroups.Count > 0)
                        {
                            foreach (FCANDocumentDefaultSDAttribute masterDefaultSDAttribute in DocumentItemProperty.SkipOrDefaultSDAttributeList_AllGroups)
                            {
                                // An entry is kept when it is marked skip or has a valid attribute
                                // id. An entry with skip false and no valid attribute id has
                                // nothing to save and is dropped.
                                if (!masterDefaultSDAttribute.skip && !LANRERIAValidateData.IsValidGUID(masterDefaultSDAttribute.attribute.id))
                                {
                                    continue;
                                }
                                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, LANRERIASetQuerySubType.SaveDefaultSDAttribute,
                                                   new QueryParamML[]{
                                                     new QueryParamML(ParamTypeML.GUID,Guid.NewGuid(), 0),
                                                     new QueryParamML(ParamTypeML.Int32, DocumentType.GetHashCode(), 0),
                                                     new QueryParamML(ParamTypeML.GUID, apiData.division_id, 0),
                                                     new QueryParamML(ParamTypeML.GUID, Guid.Empty , 0) ,
                                                     new QueryParamML(ParamTypeML.Int32, masterDefaultSDAttribute.attribute_index , 0) ,
                                                     new QueryParamML(ParamTypeML.GUID, masterDefaultSDAttribute.attribute.id , 0) ,
                                                     new QueryParamML(ParamTypeML.Boolean, masterDefaultSDAttribute.skip , 0) ,
                                                     new QueryParamML(ParamTypeML.Int32,LANRERIAAttributeBehaviourSetupType.CustomlySet.GetHashCode() , 0) }));
                            }
                        }
                        #endregion
                        break;
                    case FCASDAttributeBehaviourForUI.AsPerOverall:
                        // AsPerOverall writes one row per group-level default with that group's
                        // id. It stores attribute_index shifted from 1-based to 0-based (4 becomes
                        // 3), zero in the seventh parameter and the AsPerMaster setup type.
                        if (DocumentItemProperty.DefaultSDAttributeList_forGroup != null && DocumentItemProperty.DefaultSDAttributeList_forGroup.Count > 0)
                        {
                            foreach (FCANDocumentDefaultSDAttribute masterDefaultSDAttribute in DocumentItemProperty.DefaultSDAttributeList_forGroup)
                            {

                                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, LANRERIASetQuerySubType.SaveDefaultSDAttribute,
                                                   new QueryParamML[]{
                                                     new QueryParamML(ParamTypeML.GUID,Guid.NewGuid(), 0),
                                                     new QueryParamML(ParamTypeML.Int32, DocumentType.GetHashCode(), 0),
                                                     new QueryParamML(ParamTypeML.GUID, apiData.division_id, 0),
                                                     new QueryParamML(ParamTypeML.GUID, masterDefaultSDAttribute.group.id , 0) ,
                                                     new QueryParamML(ParamTypeML.Int32, masterDefaultSDAttribute.attribute_index-1 , 0) ,
                                                     new QueryParamML(ParamTypeML.GUID, masterDefaultSDAttribute.attribute.id , 0) ,
                                                     new QueryParamML(ParamTypeML.Int32, 0 , 0) ,
                                                     new QueryParamML(ParamTypeML.Int32,LANRERIAAttributeBehaviourSetupType.AsPerMaster.GetHashCode() , 0) }));
                            }
                        }
                        break;
                }
                // Default sub items are replaced only when the list is non-empty. The delete is
                // queued inside this check, so a null or empty list keeps the stored rows, as with
                // item extin.
                if (DocumentItemProperty.DefaultSubItemListGroupwise != null && DocumentItemProperty.DefaultSubItemListGroupwise.Count > 0)
                {
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, LANRERIASetQuerySubType.DeleteDefaultSubItem,
                                               new QueryParamML[] { new QueryParamML(ParamTypeML.Int32, DocumentType.GetHashCode(), 0),
                                                                      new QueryParamML(ParamTypeML.GUID, apiData.division_id, 0) }));

                    // Each group and sub item pair becomes one row with a new GUID key, scoped to
                    // this document type and division.
                    foreach (FCANDocumentDefaultSubItemGroupwise defaultsubItemGroupwise in DocumentItemProperty.DefaultSubItemListGroupwise)
                    {
                        lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, LANRERIASetQuerySubType.SaveDefaultSubItem,
                                           new QueryParamML[]{
                                                     new QueryParamML(ParamTypeML.GUID,Guid.NewGuid(), 0),
                                                     new QueryParamML(ParamTypeML.Int32, DocumentType.GetHashCode(), 0),
                                                     new QueryParamML(ParamTypeML.GUID, apiData.division_id, 0),
                                                     new QueryParamML(ParamTypeML.GUID, defaultsubItemGroupwise.group.id , 0) ,
                                                     new QueryParamML(ParamTypeML.GUID, defaultsubItemGroupwise.subitem.id , 0) }));
                    }
                }


                // All queued commands go to SetData in a single call. ReturnWithQuery wraps the
                // result, and any code other than DataSaved is handed back to the caller.
                oRetObject = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetDataInfo));
                if (oRetObject.ReturnCode != LANRERIAServiceError.DataSaved)
                {
                    return FWUtilityFunction.ReturnWithQuery(oRetObject);
                }
                // This runs only after a DataSaved result, so a failed save leaves what
                // LANRERIAWebServiceStaticData holds for this document type untouched.
                LANRERIAWebServiceStaticData.ClearDocumentItemProperty(apiData, DocumentType);
            }
            catch (Exception ex)
            {

                // An exception becomes ErrorFound with the method name and the exception message
                // on separate lines. This return is not wrapped by ReturnWithQuery, unlike the
                // other returns after the context lookup.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFound, "API: Save_SDAttributeBehaviour " + Environment.NewLine + ex.Message.ToString());
            }
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataSaved, ""));
        }
        #endregion

        #region IsRestrictedFormat
        /// <summary>
        /// Decides whether report format formatID of type formatType is restricted for the caller.
        /// It checks, in order, for a restriction row for the format, then that row's NotApplicable
        /// flag, then a mapping row for the user. When the company uses divisions and the row
        /// restricts by division, it also checks for a mapping row for the current division. It
        /// returns false at the first check that finds nothing, so a format with no restriction row
        /// is never restricted.
        /// </summary>
        internal static bool IsRestrictedFormat(APIExtendedData apiData, Guid formatID, LANRERIADocReportType formatType)
        {
            string strErrorInfo = "";
           
                // The error text from this lookup and the later ones is not read. A table that
                // IsNotValidDataTable rejects counts as no restrictions and gives false.
                DataTable dtReportFormat = LANRERIAWebServiceStaticData.GetReportsRestrictedFormat(apiData, out strErrorInfo);
                if (LANRERIAValidateData.IsNotValidDataTable(dtReportFormat))
                {
                    return false;
                }
                // The filter matches the numeric report type and the format GUID as text, for
                // example ReportType = 2 and FormatID='<guid>'. Only the first matching row is
                // read later.
                DataRow[] foundRows = dtReportFormat.Select("ReportType = " + formatType.GetHashCode() + " and FormatID='" + formatID + "'");
                if (foundRows == null || foundRows.Length == 0)
                {
                    return false;
                }
                // NotApplicable on the restriction row makes the format restricted for every
                // caller before any user or division mapping is looked at.
                bool blnNotApplicable = LANRERIAConvert.ToBoolean(foundRows[0]["NotApplicable"]);
                if (blnNotApplicable)
                {
                    return true;
                }
            
                // Without a usable mapping table nothing ties the format to a user or a division,
                // so the answer is false.
                DataTable dtResult = LANRERIAWebServiceStaticData.GetUserReportFormatRestrictionMapping(apiData,out strErrorInfo);
                if (LANRERIAValidateData.IsNotValidDataTable(dtResult))
                {
                    return false;
                }
            
                // The User_DivisionID column holds either a user id or a division id. A row that
                // matches the caller's user_id restricts the format regardless of the division
                // settings.
                DataRow[] userRows = dtResult.Select("FormatID='" + formatID + "' and User_DivisionID = '" + apiData.user_id + "'");
                if (userRows != null && userRows.Length > 0)
                {
                    return true;
                }
            
                // The division checks apply only when the company info marks divisions as
                // applicable. Otherwise a format with NotApplicable false and no user mapping is
                // not restricted.
                if (!LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo).DivisionApplicable)
                {
                    return false;
                }
                // RestrictDivision comes from the same restriction row found at the start,
                // foundRows[0], which is read before foundRows is reused below for the division
                // search.
                bool blnRestrictDivision = LANRERIAConvert.ToBoolean(foundRows[0]["RestrictDivision"]);
                if (!blnRestrictDivision)
                {
                    return false;
                }
            
                // For example, a restriction row with NotApplicable false and RestrictDivision
                // true, no row for the user, a company with divisions, and a mapping row whose
                // User_DivisionID equals division_id gives true. Without that last row the answer
                // is false.
                foundRows = dtResult.Select("FormatID='" + formatID + "' and User_DivisionID = '" + apiData.division_id + "'");
                if (foundRows == null || foundRows.Length == 0)
                {
                    return false;
                }
                return true;
           
        }
        #endregion

        #region Save_UserGroup
        /// <summary>
        /// Saves one user group with a single SetData call on the ATMSystemData database rather
        /// than DataBase, and a null info returns InvalidInput before any database work. The
        /// parameters go in this order: ID, Name, a fixed 0, IsAdmin, Description, Active,
        /// OwnershipID and the UserType numeric code.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UserGroup(APIExtendedData apiData, LANRERIAWebUserGroupInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            try
            {
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData,
                                            new SetDataInfo(DatabaseType.ATMSystemData,
                                            LANRERIASetQuerySubType.SaveUserGroup,
                                            new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID,info.ID),
                                                                new QueryParamML(ParamTypeML.String,info.Name),
                                                                new QueryParamML(ParamTypeML.Int32,0),
                                                                new QueryParamML(ParamTypeML.Boolean, info.IsAdmin),
                                                                new QueryParamML(ParamTypeML.String,info.Description),
                                                                new QueryParamML(ParamTypeML.Boolean,info.Active),
                                                                new QueryParamML(ParamTypeML.GUID,info.OwnershipID),
                                                                new QueryParamML(ParamTypeML.Int32,info.UserType.GetHashCode())
                                            })));            
            }
            catch (Exception ex)
            {
                // An exception comes back as ErrorFound with only the exception message, wrapped
                // by ReturnWithQuery like the success path.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFound, ex.Message));
            }
        }
        #endregion

        #region Display_UserDataLevelRight
        /// <summary>
        /// Searches only the first table of the data set and builds a parenthesised list of the
        /// quoted MapMasterID values whose Type equals the mapping type's numeric code; it returns
        /// an empty string when no row matches. Each value is added with a trailing comma, and a
        /// quoted Guid.Empty entry closes the list so that the last comma is followed by a value.
        /// For example, rows A and B give ('A','B','&lt;Guid.Empty&gt;').
        /// </summary>
        private static string Display_UserDataLevelRight(DataSet dsUserDataLevelRights, LANRERIAUserVsAllowedMaster MappingType)
        {
            DataRow[] drNodes = dsUserDataLevelRights.Tables[0].Select("Type = " + MappingType.GetHashCode());
            if (drNodes == null || drNodes.Length == 0)
            {
                return string.Empty;
            }

            string AllowValues = string.Empty;
            System.Text.StringBuilder sbAll = new System.Text.StringBuilder(string.Empty);
            foreach (DataRow row in drNodes)
            {
                sbAll.Append("'" + row["MapMasterID"] + "',");
            }
            AllowValues = sbAll.ToString();
            string ClosingBarcate = "'" + Guid.Empty + "'";
            if (!string.IsNullOrWhiteSpace(AllowValues))
            {
                return "(" + AllowValues + ClosingBarcate + ")";
            }
            else
            {
                return "(" + ClosingBarcate + ")";
            }
        }

        /// <summary>
        /// Loads a user's data-level rights into an FCANUserDataRights: nine allowed lists from
        /// SelectUserDataLevelRights and ten default or restriction settings from
        /// SelectUserDataLevelDefaultRights. Error text from either query or from the division name
        /// lookup, or an exception, returns null with strErrorInfo set by that step. A data set
        /// that is not valid leaves the matching properties at their initial values.
        /// </summary>
        internal static FCANUserDataRights Display_UserDataLevelRight(APIExtendedData apiData, string UserID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                FCANUserDataRights UserDataRight = new FCANUserDataRights();

                // For callers whose user_type is not User, UserID is replaced with the user group
                // id from the caller's own user master info. Both queries below then read that
                // group's rights rather than those of the UserID passed in.
                if (apiData.user_type != LANRERIAServiceUserType.User)
                {
                    UserID = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.UserGroupID;
                }
                // Error text in strErrorInfo after this query, not an exception, is what ends the
                // method with null.
                DataSet dsUserDataLevelRights = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectUserDataLevelRights, apiData.db_name, new object[] { UserID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // Each Allowed property receives the helper's quoted list for one mapping type, or
                // an empty string when there are no rows of that type.
                if (!LANRERIAValidateData.IsNotValidDataSet(dsUserDataLevelRights))
                {
                    UserDataRight.AllowedBranch = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_BranchMaster);
                    UserDataRight.AllowedDivisions = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_DivisionMaster);
                    UserDataRight.AllowedWarehouses = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_WarehouseMaster);
                    UserDataRight.AllowedItemGroups = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_ItemGroup);
                    UserDataRight.AllowedReportBranch = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_ReportBranchMaster);
                    UserDataRight.AllowedBrand = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_BrandMaster);
                    UserDataRight.AllowedProject = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_ProjectMaster);
                    UserDataRight.AllowedToWarehouse = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_ToWarehouseMaster);
                    UserDataRight.AllowedPartyCategory = Display_UserDataLevelRight(dsUserDataLevelRights, LANRERIAUserVsAllowedMaster.ATMSystemData_PartyCategoryMaster);
                }

                // The default rights query uses the same UserID, so for callers that are not of
                // type User it also reads the group's settings.
                DataSet dsUserDataLevelDefaultRights = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectUserDataLevelDefaultRights, apiData.db_name, new object[] { UserID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (!LANRERIAValidateData.IsNotValidDataSet(dsUserDataLevelDefaultRights))
                {
                    // Each row's Type is cast to UserWiseSetup and its ControlValue is stored in
                    // the matching property. Rows with an unlisted Type are ignored, and a later
                    // row with the same Type overwrites an earlier one.
                    foreach (DataRow row in dsUserDataLevelDefaultRights.Tables[0].Rows)
                    {
                        switch ((UserWiseSetup)LANRERIAConvert.ToInt32(row["Type"]))
                        {
                            case UserWiseSetup.DefaultWarehouseID:
                                UserDataRight.DefaultWarehouseID = LANRERIAConvert.ToString(row["ControlValue"]);
                                break;

                            case UserWiseSetup.DefaultDivisionID:
                                UserDataRight.DefaultDivisionID = LANRERIAConvert.ToString(row["ControlValue"]);
                                // DefaultDivisionID also fills DefaultDivisionName. If the name
                                // lookup reports an error, the whole result is discarded and null
                                // is returned, even when earlier rows have already been read.
                                UserDataRight.DefaultDivisionName = GetDivisionName(apiData, UserDataRight.DefaultDivisionID, out strErrorInfo);
                                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                                {
                                    return null;
                                }
                                break;

                            case UserWiseSetup.DefaultBranchID:
                                UserDataRight.DefaultBranchID = LANRERIAConvert.ToString(row["ControlValue"]);
                                break;

                            case UserWiseSetup.DefaultBrandID:
                                UserDataRight.DefaultBrandID = LANRERIAConvert.ToString(row["ControlValue"]);
                                break;

                            case UserWiseSetup.EmployeeData:
                                // Save_UserDataLevelRight writes EmployeeData as the numeric code
                                // of LANRERIAEmployeeData in string form, and here that code is
                                // converted to an integer and cast back to the enum.
                                UserDataRight.EmployeeData = (LANRERIAEmployeeData)LANRERIAConvert.ToInt32(row["ControlValue"]);
                                break;

                            case UserWiseSetup.DefaultProjectID:
                                UserDataRight.DefaultProjectID = LANRERIAConvert.ToString(row["ControlValue"]);
                                break;
                            case UserWiseSetup.RestrictItemAttribute:
                                UserDataRight.RestrictItemAttribute = LANRERIAConvert.ToString(row["ControlValue"]);
                                break;
                            case UserWiseSetup.RestrictSDAttribute:
                                UserDataRight.RestrictSDAttribute = LANRERIAConvert.ToString(row["ControlValue"]);
                                break;
                            case UserWiseSetup.RestrictMDAttribute:
                                UserDataRight.RestrictMDAttribute = LANRERIAConvert.ToString(row["ControlValue"]);
                                break;
                            case UserWiseSetup.RestrictLedgerAttribute:
                                UserDataRight.RestrictLedgerAttribute = LANRERIAConvert.ToString(row["ControlValue"]);
                                break;
                        }
                    }
                }
                return UserDataRight;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion

        #region Save_UserDataLevelRight
        /// <summary>
        /// Replaces all data-level rights of UserDataRights.UserID. The allowed lists are split on
        /// commas into one mapping row per id, and the ten default and restriction settings are
        /// written again as key and value rows. Returns InvalidInput for null input, ErrorFound
        /// when the default branch is not in the allowed branches, the SetData result on failure,
        /// and DataSaved otherwise.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_UserDataLevelRight(FCANUserDataRights UserDataRights)
        {
            if (UserDataRights == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: UserDataRights");
            }
            // Starts as ErrorFound so that a null context from GetExtendedData returns an error
            // object.
            LANRERIAServiceRetObject oRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFound, "Error");
            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(oRetObject);
                if (apiData == null)
                {
                    return oRetObject;
                }
                // Only a default branch that is a valid GUID is checked. string.Contains looks for
                // its text anywhere inside AllowedBranch, and when the text is absent the save
                // stops before anything is queued.
                if (LANRERIAValidateData.IsValidGUID(UserDataRights.DefaultBranchID))
                {
                    if (!UserDataRights.AllowedBranch.Contains(UserDataRights.DefaultBranchID))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFound, "Default Branch Not Selected In Allowed Branch");
                    }
                }
                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();
                // All existing mapping rows for the user are deleted first, so a list left empty
                // or blank below ends up with no rows instead of keeping its old ones.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.DeleteMapUserData, new QueryParamML[]{
                                                                            new QueryParamML(ParamTypeML.GUID,UserDataRights.UserID), }));

                string[] strArr = null;
                // Pairs each mapping type with its comma-separated id list.
                // Display_UserDataLevelRight reads the same nine types back.
                Dictionary<LANRERIAUserVsAllowedMaster, string> dictionaryuserdatanew = new Dictionary<LANRERIAUserVsAllowedMaster, string>();
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_BranchMaster, UserDataRights.AllowedBranch);
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_ReportBranchMaster, UserDataRights.AllowedReportBranch);
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_DivisionMaster, UserDataRights.AllowedDivisions);
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_BrandMaster, UserDataRights.AllowedBrand);
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_ProjectMaster, UserDataRights.AllowedProject);
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_WarehouseMaster, UserDataRights.AllowedWarehouses);
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_ToWarehouseMaster, UserDataRights.AllowedToWarehouse);
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_ItemGroup, UserDataRights.AllowedItemGroups);
                dictionaryuserdatanew.Add(LANRERIAUserVsAllowedMaster.ATMSystemData_PartyCategoryMaster, UserDataRights.AllowedPartyCategory);

                foreach (var item in dictionaryuserdatanew.Keys)
                {
                    if (string.IsNullOrWhiteSpace(dictionaryuserdatanew[item]))
                    {
                        continue;
                    }
                    // Splitting on commas and skipping blank pieces means "A,,B" and "A,B," both
                    // give two rows, A and B.
                    strArr = dictionaryuserdatanew[item].Split(",".ToCharArray());
                    foreach (string AllowItem in strArr)
                    {
                        if (string.IsNullOrWhiteSpace(AllowItem))
                        {
                            continue;
                        }
                        // Each row stores the user id, the allowed id and item.GetHashCode() as
                        // the LANRERIAUserVsAllowedMaster numeric code, which is the value
                        // Display_UserDataLevelRight filters Type on.
                        lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.GUID,AllowItem ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,item.GetHashCode()) }));
                    }
                }

                // The default and restriction settings are deleted, then all ten are written back
                // without any condition. Each row holds the user id, the UserWiseSetup numeric
                // code, its enum name and the value as a string, so a property left empty is still
                // written.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.DeleteMapUserDataRight, new QueryParamML[]{
                                                                            new QueryParamML(ParamTypeML.GUID,UserDataRights.UserID), }));
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.DefaultBranchID.GetHashCode()),
                                                                                                       new QueryParamML(ParamTypeML.String,UserWiseSetup.DefaultBranchID.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.DefaultBranchID)}));

                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.DefaultBrandID.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.DefaultBrandID.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.DefaultBrandID)}));

                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.DefaultProjectID.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.DefaultProjectID.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.DefaultProjectID)}));
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.DefaultWarehouseID.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.DefaultWarehouseID.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.DefaultWarehouseID)}));
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.DefaultDivisionID.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.DefaultDivisionID.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.DefaultDivisionID)}));
                // EmployeeData is written as its numeric code in string form, matching the integer
                // conversion in Display_UserDataLevelRight.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.EmployeeData.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.EmployeeData.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.EmployeeData.GetHashCode().ToString())}));
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.RestrictItemAttribute.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.RestrictItemAttribute.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.RestrictItemAttribute)}));

                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.RestrictSDAttribute.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.RestrictSDAttribute.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.RestrictSDAttribute)})); 
                
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.RestrictMDAttribute.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.RestrictMDAttribute.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.RestrictMDAttribute)}));
                 lstSetDataInfo.Add(new SetDataInfo(DatabaseType.DataBase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserOtherData, new QueryParamML[]{ new QueryParamML(ParamTypeML.GUID, UserDataRights.UserID ),
                                                                                                      new QueryParamML(ParamTypeML.Int32,UserWiseSetup.RestrictLedgerAttribute.GetHashCode()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserWiseSetup.RestrictLedgerAttribute.ToString()),
                                                                                                      new QueryParamML(ParamTypeML.String,UserDataRights.RestrictLedgerAttribute)}));

                // All deletes and inserts go to SetData in one call. A result other than DataSaved
                // is returned as already wrapped by ReturnWithQuery.
                oRetObject = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetDataInfo));
                if (oRetObject.ReturnCode != LANRERIAServiceError.DataSaved)
                {
                    return oRetObject;
                }
                // ClearUserDataRights runs only after DataSaved, so a failed save leaves what
                // LANRERIAWebServiceStaticData holds for user rights unchanged.
                LANRERIAWebServiceStaticData.ClearUserDataRights(apiData);
            }
            catch (Exception ex)
            {
                // An exception becomes ErrorFound with the method name and the message on separate
                // lines, and is returned without ReturnWithQuery.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFound, "API: Save_UserDataLevelRight " + Environment.NewLine + ex.Message.ToString());
            }
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataSaved, ""));
        }	
        #endregion

    }
}
