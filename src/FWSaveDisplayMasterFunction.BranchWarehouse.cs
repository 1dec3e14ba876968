/*
 * Saves and loads branch, warehouse and sales team master records. The save path checks the
 * incoming record, numbers it and sets its approval requirement. It then queues SetDataInfo
 * commands into one list: the main upsert, the division and branch mappings, the user access rows
 * and the per-division GSTIN rows. SaveMaster runs that list, and on success the stored
 * branch/warehouse info for the ID is cleared. The display methods read one master row by ID, copy
 * its columns into a new info object, and rebuild the comma-separated ID strings that the save
 * path later splits. Both display methods return null when a query reports an error or no row is
 * found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    static partial class FWSaveDisplayMasterFunction
    {
        #region Branch Warehouse Master

        /// <summary>
        /// Each early return comes from one gate, in this order: company lookups, validation,
        /// numbering, then authorization. No command is built unless every gate passes. Commands
        /// are only queued into setDataInfos, and nothing is written until SaveMaster runs near the
        /// end.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BranchWarehouse(APIExtendedData apiData, LANRERIAWebBranchWarehouseMasterInfo info)
        {
            // A null info is rejected before any lookup, because every later step reads from it.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            // Each delete queued here goes in ahead of the inserts for the same mapping
            // (DeleteMapCommon before SaveMapping, DeleteMapData before SaveMapUserData,
            // DeleteBranchGSTIN before SaveBranchGSTIN).
            List<SetDataInfo> setDataInfos = new List<SetDataInfo>();

            //get loged in company and division setup
            string errorInfo = string.Empty;
            // The division setup is read later only to decide whether FLName is stored. errorInfo
            // is the out target for every lookup, so each check reads the message from the call
            // just before it.
            FCANCompanyDivisionSetup divisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorInfo);
            if (!string.IsNullOrWhiteSpace(errorInfo))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, errorInfo));

            //get loged in company info
            FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out errorInfo);
            if (!string.IsNullOrWhiteSpace(errorInfo))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, errorInfo));

            //validate master
            retObj = LANRERIAWebDocumentValidation.ValidateBranchWarehouseMaster(apiData, info);
            // The return code is compared as an int against FCAGSTAPIReturnError.Success. Any
            // other code is handed back to the caller unchanged.
            if ((int)retObj.ReturnCode != (int)FCAGSTAPIReturnError.Success)
                return retObj;

            //assign document number
            retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
            // SetMasterNumber receives info.CommonInfo.Code. Its CombineVoucherNumber, Prefix and
            // Num are read only later, as @Code, @NumPrefix and @NumPostfix, so this step has to
            // come before the parameters are built.
            if ((int)retObj.ReturnCode != (int)FCAGSTAPIReturnError.Success)
                return retObj;

            //set Vouchers for Approvals (Editable only if approval is not done)
            LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
            LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out errorInfo);
            if (!string.IsNullOrWhiteSpace(errorInfo))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorInfo));

            // DisplayJSON is a snapshot of info taken at this point. It holds the record before
            // the default division and super-admin IDs are appended to UnderDivisionIDs, UserIDs
            // and UserIDsForReport below.
            info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

            // Any exception while building or running the commands is caught, and only its message
            // is returned. In the main command, FLName is stored as empty unless
            // MultiLanguageApplicable is Yes. MasterType and BranchWarehouseType are bound through
            // GetHashCode, which gives the integer value itself for an int or an int-backed enum.
            try
            {
                //Expression
                setDataInfos.Add(new SetDataInfo(DatabaseType.Project, LANRERIASetQuerySubType.SaveBranchWarehouseMasterNew,
                    new QueryParamML(ParamTypeML.ByType_Guid, info.CommonInfo.ID),//@ID 
                    new QueryParamML(ParamTypeML.ByType_String, info.CommonInfo.Name),//@Name
                    new QueryParamML(ParamTypeML.ByType_String, info.CommonInfo.Code.CombineVoucherNumber),//@Code
                    new QueryParamML(ParamTypeML.ByType_String, (divisionSetup.General.MultiLanguageApplicable != LANRERIAYesNo.Yes) ? string.Empty : info.CommonInfo.FLName),//@FLName
                    new QueryParamML(ParamTypeML.ByType_String, info.PrintName),//@PrintName
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Address1),//@Address1
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Address2),//@Address2
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Address3),//@Address3
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.PIN),//@PIN
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Address.City.id),//@CityID
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Address.State.id),//@StateID
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Address.Country.id),//@CountryID
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Phone),//@PhoneNo
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Cell),//@CellNo
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Fax),//@FaxNo
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Email),//@Email
                    new QueryParamML(ParamTypeML.ByType_String, info.HomePage),//@HomePage
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@MailPassword *Obsolete
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@AlterMailID *Obsolete
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@AlterMailPassword *Obsolte
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@MailOption *Obsolte
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@ContactPerson1 * Obsolte
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@ContactPerson2 * Obsolte
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@ContactPerson3 * Obsolte
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@ContactDesignation1 * Obsolte
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@ContactDesignation2 * Obsolte
                    new QueryParamML(ParamTypeML.ByType_String, string.Empty),//@ContactDesignation3 * Obsolte
                    new QueryParamML(ParamTypeML.ByType_String, info.EstCode),//@EstCode
                    new QueryParamML(ParamTypeML.ByType_String, info.ESINo),//@ESINo
                    new QueryParamML(ParamTypeML.ByType_String, info.PFNo),//@PFNo
                    new QueryParamML(ParamTypeML.ByType_Int, info.CommonInfo.Inactive ? 1 : 0),//@Inactive
                    new QueryParamML(ParamTypeML.ByType_Int, info.CommonInfo.MasterType.GetHashCode()),//@MasterType
                    new QueryParamML(ParamTypeML.ByType_Int, info.BranchWarehouseType.GetHashCode()),//@WarehouseType
                    new QueryParamML(ParamTypeML.ByType_String, info.BranchWarehouseType.ToString()),//@WarehouseTypeName
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Region.id),//RegionID
                    new QueryParamML(ParamTypeML.ByType_Guid, info.PostingParty.id),//@PartyID
                    new QueryParamML(ParamTypeML.ByType_Guid, info.PostingSubParty.id),//@SubPartyID
                    new QueryParamML(ParamTypeML.ByType_String, info.CommonInfo.Code.Prefix),//@NumPrefix
                    new QueryParamML(ParamTypeML.ByType_Int, info.CommonInfo.Code.Num),//@NumPostfix
                    new QueryParamML(ParamTypeML.ByType_Bool, info.SkipSerialNoBalance),//@SkipSerialNoBalance
                    new QueryParamML(ParamTypeML.ByType_Guid, info.WarehouseGroup.id),//WHGroupID
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute1.id),//@UDFID1
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute2.id),//@UDFID2
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute3.id),//@UDFID3
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute4.id),//@UDFID4
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute5.id),//@UDFID5
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute6.id),//@UDFID6
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute7.id),//@UDFID7
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute8.id),//@UDFID8
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute9.id),//@UDFID9
                    new QueryParamML(ParamTypeML.ByType_Guid, info.Attribute.Attribute10.id),//@UDFID10
                    new QueryParamML(ParamTypeML.ByType_Bool, info.SkipChronology),//@SkipChronology
                    new QueryParamML(ParamTypeML.ByType_Bool, info.SkipGateEntry),//@SkipGateEntry
                    new QueryParamML(ParamTypeML.ByType_Bool, info.SkipForValuation),//@SkipForValuation
                    new QueryParamML(ParamTypeML.ByType_String, ""),//@SVrsion
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Latitude),//@Latitude
                    new QueryParamML(ParamTypeML.ByType_String, info.Address.Longitude)//@Longitude
                ));

                // UnderDivisionIDs is a comma-separated ID string. For example, "A" becomes "A,
                // <combined default>, <caller division>", so the record always maps to the
                // combined division and to the caller's division. The check is a substring
                // Contains over the whole string, not a comparison per item.
                string divisionIDs = info.UnderDivisionIDs;
                if (!divisionIDs.Contains(LANRERIAGuidConstants.DefCombinedDivisionID.ToString()))//Default Division ID
                    info.UnderDivisionIDs += ", " + LANRERIAGuidConstants.DefCombinedDivisionID;

                // apiData.division_id is appended as the raw string it arrived as, while the
                // default division is appended through the Guid's ToString.
                if (!info.UnderDivisionIDs.Contains(apiData.division_id))//From API Information
                    info.UnderDivisionIDs += ", " + apiData.division_id;

                // A branch is mapped only to divisions. A warehouse, below, is mapped to divisions
                // and also to branches.
                if (info.CommonInfo.MasterType == LANRERIAMenuMaster.BranchMaster)
                    SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.BranchVsDivision, info.UnderDivisionIDs, setDataInfos);

                if (info.CommonInfo.MasterType == LANRERIAMenuMaster.WarehouseMaster)
                {
                    // The warehouse-to-branch rows for this ID are deleted first, and SaveMapping
                    // then rebuilds them from UnderBranchIDs. The saved branch list therefore
                    // replaces the old one rather than adding to it.
                    SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.WarehouseVsDivision, info.UnderDivisionIDs, setDataInfos);
                    //Save//Delete Options
                    setDataInfos.Add(new SetDataInfo(DatabaseType.Project, LANRERIASetQuerySubType.DeleteMapCommon,
                        new QueryParamML(ParamTypeML.ByType_Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.ByType_Int, LANRERIAMappingType.WarehouseVsBranch.GetHashCode())));

                    SaveMapping(LANRERIAMappingType.WarehouseVsBranch, LANRERIAConvert.ToGuid(info.CommonInfo.ID),
                        info.UnderBranchIDs, setDataInfos);
                }

                //Save//Delete Options
                string divisionFilter = string.Empty;
                // divisionFilter is raw clause text passed as ByType_Query. It limits the delete
                // to users of the caller's division only when divisions apply and the caller is
                // not on the combined division, so the user mappings of other divisions survive.
                // Otherwise it stays empty, and every user mapping of this master type is deleted.
                if (companyInfo.DivisionApplicable && LANRERIAConvert.ToGuid(apiData.division_id) != LANRERIAGuidConstants.DefCombinedDivisionID)//if division applicalble and not comobined division (we are saving combined data always)
                    divisionFilter = " And UserID IN (" + GetUserIDForDivision(apiData) + ") ";

                setDataInfos.Add(new SetDataInfo(DatabaseType.Project, LANRERIASetQuerySubType.DeleteMapData,
                    new QueryParamML(ParamTypeML.ByType_Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.ByType_Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.ByType_Query, divisionFilter)));

                // The super-admin ID is always added, so that user keeps access to every saved
                // branch or warehouse.
                if (!info.UserIDs.Contains(LANRERIAGuidConstants.DefSuperAdminID.ToString()))
                    info.UserIDs += ", " + LANRERIAGuidConstants.DefSuperAdminID;

                // Entries joined with ", " keep a leading space after the split: "A, B" gives "A"
                // and " B". A string ending in "," gives a blank last entry, which the check below
                // skips.
                string[] users = info.UserIDs.Split(",".ToCharArray());

                foreach (string userId in users)
                {
                    if (string.IsNullOrWhiteSpace(userId))
                        continue;

                    // There is one SaveMapUserData row per user. Its type is Branch for a branch
                    // master and Warehouse for anything else, which are the same Type values
                    // Display_BranchWarehouse filters on when it rebuilds UserIDs.
                    setDataInfos.Add(new SetDataInfo(DatabaseType.Project, LANRERIASetQuerySubType.SaveMapUserData,
                        new QueryParamML(ParamTypeML.ByType_Guid, userId),//UserId
                        new QueryParamML(ParamTypeML.ByType_Guid, info.CommonInfo.ID),//MapID
                        info.CommonInfo.MasterType == LANRERIAMenuMaster.BranchMaster ?
                        new QueryParamML(ParamTypeML.ByType_Int, LANRERIAUserVsAllowedMaster.Branch.GetHashCode()) :
                        new QueryParamML(ParamTypeML.ByType_Int, LANRERIAUserVsAllowedMaster.Warehouse.GetHashCode()))
                        );
                }

                // A branch also keeps a separate list of users who may see it in reports. That
                // list is stored under BranchInReports and replaced with the same
                // delete-then-insert pattern.
                if (info.CommonInfo.MasterType == LANRERIAMenuMaster.BranchMaster)
                {
                    //Save//Delete Options
                    if (companyInfo.DivisionApplicable && LANRERIAConvert.ToGuid(apiData.division_id) != LANRERIAGuidConstants.DefCombinedDivisionID)//if division applicalble and not comobined division (we are saving combined data always)
                        divisionFilter = " And UserID IN (" + GetUserIDForDivision(apiData) + ") ";

                    // divisionFilter is recomputed under the same condition as before, so this
                    // delete uses the same user restriction as the one above.
                    setDataInfos.Add(new SetDataInfo(DatabaseType.Project, LANRERIASetQuerySubType.DeleteMapData,
                        new QueryParamML(ParamTypeML.ByType_Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.ByType_Int, LANRERIAUserVsAllowedMaster.BranchInReports.GetHashCode()),
                        new QueryParamML(ParamTypeML.ByType_Query, divisionFilter))
                        );

                    // The super-admin rule is repeated for the report list, and the ", " joins and
                    // blank entries behave the same way here.
                    if (!info.UserIDsForReport.Contains(LANRERIAGuidConstants.DefSuperAdminID.ToString()))
                        info.UserIDsForReport += ", " + LANRERIAGuidConstants.DefSuperAdminID;

                    string[] usersForReport = info.UserIDsForReport.Split(",".ToCharArray());

                    foreach (string userId in usersForReport)
                    {
                        if (string.IsNullOrWhiteSpace(userId))
                            continue;

                        setDataInfos.Add(new SetDataInfo(DatabaseType.Project, LANRERIASetQuerySubType.SaveMapUserData,
                            new QueryParamML(ParamTypeML.ByType_Guid, userId),//UserId
                            new QueryParamML(ParamTypeML.ByType_Guid, info.CommonInfo.ID),//MapID
                            new QueryParamML(ParamTypeML.ByType_Int, LANRERIAUserVsAllowedMaster.BranchInReports.GetHashCode())
                            ));
                    }
                }

                // For an existing record (NewMode false), every GSTIN row for this ID is deleted,
                // so the list below fully replaces it. A new record has no rows to delete.
                if (!info.CommonInfo.NewMode)
                    setDataInfos.Add(new SetDataInfo(DatabaseType.Project, LANRERIASetQuerySubType.DeleteBranchGSTIN,
                        new QueryParamML(ParamTypeML.ByType_Guid, info.CommonInfo.ID)//MapID
                        ));

                if (info.GSTINMapping != null && info.GSTINMapping.Count > 0)
                {
                    foreach (LANRERIAWebDivisionGSTInfo gsinfo in info.GSTINMapping)
                    {
                        // An entry is skipped when its DivisionID converts to Guid.Empty or its
                        // GSTIN is blank. Such entries end up dropped, because the old rows were
                        // already deleted above.
                        if (LANRERIAConvert.ToGuid(gsinfo.DivisionID) == Guid.Empty
                            || string.IsNullOrWhiteSpace(gsinfo.GSTIN)) continue;

                        // Each GSTIN row is given a new Guid as its MapID.
                        setDataInfos.Add(new SetDataInfo(DatabaseType.Project, LANRERIASetQuerySubType.SaveBranchGSTIN,
                            new QueryParamML(ParamTypeML.ByType_Guid, Guid.NewGuid()),//MapID //No Use in Project
                            new QueryParamML(ParamTypeML.ByType_Guid, info.CommonInfo.ID),//@BranchID
                            new QueryParamML(ParamTypeML.ByType_Guid, gsinfo.DivisionID),//@DivisionID  
                            new QueryParamML(ParamTypeML.ByType_String, gsinfo.GSTIN),//@GSTIN
                            new QueryParamML(ParamTypeML.ByType_String, gsinfo.EWayUserName),//@EWayUserName
                            new QueryParamML(ParamTypeML.ByType_String, gsinfo.EWayPassword),//@EWayPassword
                            new QueryParamML(ParamTypeML.ByType_String, gsinfo.GSTNUserName),//@GSTNUserName
                            new QueryParamML(ParamTypeML.ByType_String, gsinfo.EInvUserName),//@EInvUserName
                            new QueryParamML(ParamTypeML.ByType_String, gsinfo.EInvPassword)//@EInvPassword
                            )
                        );
                    }
                }

                // SaveMaster receives the common info, authInfo and the whole command list, and
                // its result becomes this method's result.
                retObj = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, setDataInfos);

                // The stored branch/warehouse info for this ID is cleared only after a successful
                // save, so a failed save leaves the stored copy as it was.
                if ((int)retObj.ReturnCode == (int)FCAGSTAPIReturnError.Success)
                    LANRERIAWebServiceStaticData.ClearBranchWarehouseMasterInfo(info.CommonInfo.ID);

                return retObj;
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }
        #endregion


        #region Sales Team

        /// <summary>
        /// Builds a sales team info object from the row for ID. It returns null when a query sets
        /// strErrorInfo, when no valid data set comes back, or on an exception, which puts its
        /// message in strErrorInfo.
        /// </summary>
        internal static LANRERIAWebSalesTeamMasterInfo Display_SalesTeam(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // The ID is the only query argument. The same call pattern is used for the
                // branch/warehouse display below.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMstSalesTeam, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                // When IsNotValidDataSet rejects ds, null is returned while strErrorInfo is still
                // empty. The caller can therefore tell a missing record from a failed query by
                // checking the message.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return null;

                LANRERIAWebSalesTeamMasterInfo mstInfo = new LANRERIAWebSalesTeamMasterInfo();

                // Only the first row of the first table is read.
                DataRow dr = ds.Tables[0].Rows[0];
                // The ID is copied from the argument, not read from the row.
                mstInfo.CommonInfo.ID = ID;
                mstInfo.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // Code.Display reads its own number columns directly from the row.
                mstInfo.CommonInfo.Code.Display(dr);
                // Integer columns are cast straight to enums. A number with no named member still
                // becomes an enum value, with no error.
                mstInfo.CommonInfo.MasterType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["MasterType"]);
                mstInfo.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                mstInfo.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);

                // Linked records such as Employee, ReportingTo, Circle, Zone and Location get only
                // their id, with no name.
                mstInfo.Employee.id = LANRERIAConvert.ToString(dr["EmpId"]);
                mstInfo.ReportingTo.id = LANRERIAConvert.ToString(dr["ParentID"]);
                mstInfo.Circle.id = LANRERIAConvert.ToString(dr["CircleID"]);
                mstInfo.Zone.id = LANRERIAConvert.ToString(dr["ZoneID"]);
                mstInfo.Location.id = LANRERIAConvert.ToString(dr["LocationID"]);

                mstInfo.Address.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                mstInfo.Address.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                mstInfo.Address.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                mstInfo.Address.PIN = LANRERIAConvert.ToString(dr["PIN"]); ;
                mstInfo.Address.City.id = LANRERIAConvert.ToString(dr["CityID"]); ;
                mstInfo.Address.State.id = LANRERIAConvert.ToString(dr["StateID"]); ;
                mstInfo.Address.Country.id = LANRERIAConvert.ToString(dr["CountryID"]);
                mstInfo.Address.Phone = LANRERIAConvert.ToString(dr["PhoneNo"]);
                mstInfo.Address.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                mstInfo.Address.Fax = LANRERIAConvert.ToString(dr["FaxNo"]);
                mstInfo.Address.Email = LANRERIAConvert.ToString(dr["Email"]);

                mstInfo.Rate = LANRERIAConvert.ToDouble(dr["Rate"]);
                mstInfo.CommissionTemplate.id = LANRERIAConvert.ToString(dr["CommissionTemplateID"]);
                mstInfo.CommissionType = (LANRERIACommissionType)LANRERIAConvert.ToInt32(dr["CommissionType"]);
                mstInfo.SalesmanType = (LANRERIASalesmanType)LANRERIAConvert.ToInt32(dr["SalesmanType"]);


                // strErrorInfo from this call is reassigned by DisplayMasterCommon below, and only
                // that later value is checked before returning.
                mstInfo.BranchIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.SalesTeamMst, out strErrorInfo);

                // DisplayMasterCommon fills the remaining common fields of mstInfo.CommonInfo and
                // runs last, so a failure there discards everything read above.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, mstInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return mstInfo;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion
        #region Branch Warehouse

        /// <summary>
        /// Reverses SaveUpdate_BranchWarehouse. It reads the main row, then the mappings, the GSTIN
        /// rows for a branch, and the user access lists, and rebuilds the comma-separated strings
        /// the save path splits. Any exception returns null without setting strErrorInfo.
        /// </summary>
        internal static LANRERIAWebBranchWarehouseMasterInfo Display_BranchWarehouse(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMstBranchWarehouse, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return null;

                LANRERIAWebBranchWarehouseMasterInfo mstInfo = new LANRERIAWebBranchWarehouseMasterInfo();

                // Only the first row is used, and the ID comes from the argument, as in
                // Display_SalesTeam.
                DataRow dr = ds.Tables[0].Rows[0];
                mstInfo.CommonInfo.ID = ID;
                mstInfo.CommonInfo.MasterType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["MasterType"]);
                // The WarehouseType column is read back as an int, matching the integer the save
                // path stores in @WarehouseType.
                mstInfo.BranchWarehouseType = LANRERIAConvert.ToInt32(dr["WarehouseType"]);

                // Region and the posting party, GL and sub-party are set with both an id and a
                // name through SetValue, while the address references below get only their id.
                mstInfo.Region.SetValue(LANRERIAConvert.ToString(dr["RegionID"]), LANRERIAConvert.ToString(dr["RegionName"]));

                mstInfo.SkipSerialNoBalance = LANRERIAConvert.ToBoolean(dr["SkipSerialBalance"]);
                mstInfo.SkipChronology = LANRERIAConvert.ToBoolean(dr["SkipChronology"]);
                mstInfo.SkipGateEntry = LANRERIAConvert.ToBoolean(dr["SkipGateEntry"]);
                mstInfo.SkipForValuation = LANRERIAConvert.ToBoolean(dr["SkipForValuation"]);


                mstInfo.WarehouseGroup.id = LANRERIAConvert.ToString(dr["WHGroupID"]);

                mstInfo.PostingPartyGL.SetValue(LANRERIAConvert.ToString(dr["PartyGLID"]), LANRERIAConvert.ToString(dr["PartyGLName"]));
                mstInfo.PostingParty.SetValue(LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAConvert.ToString(dr["PartyName"]));
                mstInfo.PostingSubParty.SetValue(LANRERIAConvert.ToString(dr["SubPartyID"]), LANRERIAConvert.ToString(dr["SubPartyName"]));

                mstInfo.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                mstInfo.CommonInfo.Code.Display(dr);
                mstInfo.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                mstInfo.PrintName = LANRERIAConvert.ToString(dr["PrintName"]);

                mstInfo.Address.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                mstInfo.Address.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                mstInfo.Address.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                mstInfo.Address.City.id = LANRERIAConvert.ToString(dr["CityID"]);
                mstInfo.Address.PIN = LANRERIAConvert.ToString(dr["PIN"]);
                mstInfo.Address.State.id = LANRERIAConvert.ToString(dr["StateID"]);
                mstInfo.Address.Country.id = LANRERIAConvert.ToString(dr["CountryID"]);
                mstInfo.Address.Phone = LANRERIAConvert.ToString(dr["PhoneNo"]);
                mstInfo.Address.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                mstInfo.Address.Fax = LANRERIAConvert.ToString(dr["FaxNo"]);
                mstInfo.Address.Email = LANRERIAConvert.ToString(dr["Email"]);
                mstInfo.Address.Longitude = LANRERIAConvert.ToString(dr["Longitude"]);
                mstInfo.Address.Latitude = LANRERIAConvert.ToString(dr["Latitude"]);

                mstInfo.HomePage = LANRERIAConvert.ToString(dr["HomePage"]);

                mstInfo.EstCode = LANRERIAConvert.ToString(dr["EstCode"]);
                mstInfo.ESINo = LANRERIAConvert.ToString(dr["ESINo"]);
                mstInfo.PFNo = LANRERIAConvert.ToString(dr["PFNo"]);

                mstInfo.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);

                mstInfo.Attribute.Attribute1.id = LANRERIAConvert.ToString(dr["UDFID1"]);
                mstInfo.Attribute.Attribute2.id = LANRERIAConvert.ToString(dr["UDFID2"]);
                mstInfo.Attribute.Attribute3.id = LANRERIAConvert.ToString(dr["UDFID3"]);
                mstInfo.Attribute.Attribute4.id = LANRERIAConvert.ToString(dr["UDFID4"]);
                mstInfo.Attribute.Attribute5.id = LANRERIAConvert.ToString(dr["UDFID5"]);
                mstInfo.Attribute.Attribute6.id = LANRERIAConvert.ToString(dr["UDFID6"]);
                mstInfo.Attribute.Attribute7.id = LANRERIAConvert.ToString(dr["UDFID7"]);
                mstInfo.Attribute.Attribute8.id = LANRERIAConvert.ToString(dr["UDFID8"]);
                mstInfo.Attribute.Attribute9.id = LANRERIAConvert.ToString(dr["UDFID9"]);
                mstInfo.Attribute.Attribute10.id = LANRERIAConvert.ToString(dr["UDFID10"]);


                // Which mappings are read follows the save path: a branch reads only
                // BranchVsDivision, anything else reads WarehouseVsDivision and WarehouseVsBranch.
                if (mstInfo.CommonInfo.MasterType == LANRERIAMenuMaster.BranchMaster)
                    mstInfo.UnderDivisionIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.BranchVsDivision, out strErrorInfo);
                else
                {
                    mstInfo.UnderDivisionIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.WarehouseVsDivision, out strErrorInfo);
                    mstInfo.UnderBranchIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.WarehouseVsBranch, out strErrorInfo);
                }

                if (mstInfo.CommonInfo.MasterType == LANRERIAMenuMaster.BranchMaster)
                {
                    // GSTIN rows are read only for a branch. GSTINMapping is assigned only when
                    // rows come back, and otherwise keeps whatever the new info object started
                    // with.
                    DataSet dsGstin = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayBranchGSTIN, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return null;

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsGstin))
                    {
                        mstInfo.GSTINMapping = new List<LANRERIAWebDivisionGSTInfo>();
                        foreach (DataRow drGstin in dsGstin.Tables[0].Rows)
                        {
                            LANRERIAWebDivisionGSTInfo divInfo = new LANRERIAWebDivisionGSTInfo();
                            divInfo.DivisionID = (LANRERIAConvert.ToString(drGstin["DivisionID"]));
                            divInfo.GSTIN = (LANRERIAConvert.ToString(drGstin["GSTIN"]));
                            divInfo.EWayUserName = (LANRERIAConvert.ToString(drGstin["EWayUserName"]));
                            divInfo.EWayPassword = (LANRERIAConvert.ToString(drGstin["EWayPassword"]));
                            divInfo.GSTNUserName = (LANRERIAConvert.ToString(drGstin["GSTNUserName"]));
                            divInfo.EInvUserName = (LANRERIAConvert.ToString(drGstin["EInvUserName"]));
                            divInfo.EInvPassword = (LANRERIAConvert.ToString(drGstin["EInvPassword"]));
                            mstInfo.GSTINMapping.Add(divInfo);
                        }
                    }
                }

                // All user access rows for this master are fetched in one query. The filter is
                // clause text holding the ID converted to a Guid, and the rows are split by Type
                // in memory below.
                ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.selectMapUserData, apiData.db_name, new object[] { " And MapMasterID='" + LANRERIAConvert.ToGuid(ID) + "'" }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Empty);
                // DataTable.Select with "Type=N" picks the rows whose Type matches the access type
                // the save path wrote: Branch for a branch, Warehouse otherwise.
                DataRow[] drsUserId = ds.Tables[0].Select("Type=" +
                    (mstInfo.CommonInfo.MasterType == LANRERIAMenuMaster.BranchMaster ?
                    LANRERIAUserVsAllowedMaster.Branch.GetHashCode()
                    : LANRERIAUserVsAllowedMaster.Warehouse.GetHashCode()));

                if (drsUserId != null && drsUserId.Length > 0)
                {
                    foreach (DataRow drInner in drsUserId)
                        sb.Append(drInner["UserID"] + ",");
                    // Each ID is followed by a comma, so two users give "A,B,". The save path
                    // skips the blank piece after the last comma when it splits the string.
                    mstInfo.UserIDs = sb.ToString();
                }

                if (mstInfo.CommonInfo.MasterType == LANRERIAMenuMaster.BranchMaster)
                {
                    sb = new System.Text.StringBuilder(string.Empty);
                    // For a branch, the BranchInReports rows are gathered the same way into
                    // UserIDsForReport. When none exist, the field keeps its starting value.
                    drsUserId = ds.Tables[0].Select("Type=" + LANRERIAUserVsAllowedMaster.BranchInReports.GetHashCode());
                    if (drsUserId != null && drsUserId.Length > 0)
                    {
                        foreach (DataRow drInner in drsUserId)
                            sb.Append(drInner["UserID"] + ",");
                        mstInfo.UserIDsForReport = sb.ToString();
                    }
                }

                // DisplayMasterCommon runs last. If it reports an error, null is returned even
                // though every other field was read.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, mstInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return mstInfo;
            }
            catch { return null; }
        }
        #endregion
    }
}
