/*
 * Saves item-related masters: item groups, item sub-groups, sub-items, item tariffs and item
 * units. Most methods follow one path: reject null info, read the division setup, validate, assign
 * a master number, set the authorization requirement, store a JSON snapshot in
 * CommonInfo.DisplayJSON, and pass the collected SetDataInfo list to
 * LANRERIAWebSaveDisplayCommonFunction.SaveMaster. The item group save also rebuilds the rows that
 * map users to the master. The sub-item save runs this sequence once per detail and then writes
 * rate-list updates through LANRERIAWebDataUtility.SetData. Any exception raised inside a method's
 * try block becomes an Operation result that carries the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using LANRERIAIntUtility;

namespace SyreZa
{
    //Master

    internal static partial class FWSaveDisplayMasterFunction
    {
        #region ItemGroup

        /// <summary>
        /// Saves an item group master together with its division and user mappings. The steps stop
        /// at the first failure and return that step's result. The collected queries reach
        /// SaveMaster only at the end, so an early return passes nothing to SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemGroup(APIExtendedData apiData, 
                                                                 LANRERIAWebItemGroup_SubGroupMasterInfo info)
        {
            // A null info returns InvalidInput at once. This happens before the try block, so the
            // result is not wrapped by ReturnWithQuery.
            if (info==null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            var returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, "Error");

            // Queries are kept in the order they are added. SaveMaster receives the whole list in
            // a single call at the end.
            var query = new List<SetDataInfo>();

            // The same variable is the out parameter of several lookups. Each value is checked
            // right after its call, because the next call overwrites it.
            var serviceError = string.Empty;

            try
            {
                // The division setup supplies MultiLanguageApplicable, which decides whether
                // FLName is stored or replaced by an empty string.
                var divisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out serviceError);

                if (!string.IsNullOrWhiteSpace(serviceError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation,
                                                                                     serviceError));
                }

                // Company info is used only for DivisionApplicable, which decides whether the
                // user-mapping delete is limited to the current division's users.
                var companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out serviceError);

                if (!string.IsNullOrWhiteSpace(serviceError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation,
                                                                                     serviceError));
                }

                // A validation result other than NoError is returned as it is, without the
                // ReturnWithQuery wrapping that the lookup failures get.
                returnObject = LANRERIAWebDocumentValidation.ValidateItemGroupMaster(apiData, info);

                if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                // Numbering works on info.CommonInfo.Code. Its CombineVoucherNumber, Prefix and
                // Num values are then written into the save query.
                returnObject = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, 
                                                                            info.InputFor_GetMasterNumber(), 
                                                                            info.CommonInfo.Code);

                if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                // authInfo is kept in a variable because both SetMasterAuthRequirement and the
                // final SaveMaster call use it.
                var authInfo = info.InputFor_VoucherAuthorizationInfo();

                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, 
                                                             authInfo, 
                                                             info.CommonInfo, 
                                                             out serviceError);
                // An authorization failure is reported with the Error code, not the Operation code
                // that the lookup failures use.
                if (!string.IsNullOrWhiteSpace(serviceError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, serviceError)); }

                // The snapshot is taken after validation, numbering and authorization have run, so
                // the JSON shows info as it stands at that point. UserIDs is changed later, when
                // the super admin is appended, and that change is not in the snapshot.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // These are the values passed to SaveItemGroupMaster, in this order. Several slots
                // get fixed values (0, an empty string, false, an empty Guid string) instead of
                // fields of info. FLName is sent only when multi-language is on. Category and
                // ValuationMethod are each sent twice, as their integer value and as their name.
                // The image is decoded from Base64: an empty string gives an empty byte array, and
                // text that is not valid Base64 throws and ends in the catch block.
                query.Add(new SetDataInfo(DatabaseType.Main,

                                          FCADBQueries.LANRERIASetQuerySubType.SaveItemGroupMaster,

                                          new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Name),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Code.CombineVoucherNumber),

                                          new QueryParamML(ParamTypeML.String_50, divisionSetup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),

                                          new QueryParamML(ParamTypeML.Guid, info.MainGroup.id),

                                          new QueryParamML(ParamTypeML.Integer, 0),

                                          new QueryParamML(ParamTypeML.String_50, string.Empty),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.Category),

                                          new QueryParamML(ParamTypeML.String_50, info.CarryToItem.Category.ToString()),

                                          new QueryParamML(ParamTypeML.Amount, false),

                                          new QueryParamML(ParamTypeML.Guid, string.Empty),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.GrandPackUnit.id),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.PackUnit.id),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.SalesUnit.id),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.PurchaseUnit.id),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.InventoryUnit.id),

                                          new QueryParamML(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.MasterType),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.ValuationMethod),

                                          new QueryParamML(ParamTypeML.String_50, info.CarryToItem.ValuationMethod.ToString()),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.Quantity),

                                          new QueryParamML(ParamTypeML.Amount, info.CarryToItem.DefaultLeadTime),

                                          new QueryParamML(ParamTypeML.Amount, info.CarryToItem.OrderMultiple),

                                          new QueryParamML(ParamTypeML.Amount, info.CarryToItem.RateFactor),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.RateUnit.id),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Code.Prefix),

                                          new QueryParamML(ParamTypeML.Integer, info.CommonInfo.Code.Num),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.Brand.id),

                                          new QueryParamML(ParamTypeML.Integer, 0),

                                          new QueryParamML(ParamTypeML.String_50, ""),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.SubItemLevel),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.GarmentItemType),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.ItemDescAttributeBased),

                                          new QueryParamML(ParamTypeML.Integer, info.CarryToItem.SubItemApplicable),
                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.FinishAttribInBOMMatrix),
                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.BillOfMaterial),
                                          new QueryParamML(ParamTypeML.Integer, (int)info.SubItemBasedOn),
                                          new QueryParamML(ParamTypeML.Object, Convert.FromBase64String(LANRERIAConvert.ToString(info.GroupImage)))));



                // Only for a new group, the default super admin is mapped to it as an allowed
                // master menu. The user loop below also adds the super admin on every save.
                if (info.CommonInfo.NewMode)
                {
                    query.Add(new SetDataInfo(DatabaseType.Main,

                                              FCADBQueries.LANRERIASetQuerySubType.SaveMapUserData,

                                              new QueryParamML(ParamTypeML.Guid, LANRERIAGuidConstants.DefSuperAdminID),

                                              new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),

                                              new QueryParamML(ParamTypeML.Integer, (int)LANRERIAUserVsAllowedMaster.MasterMenus)));
                }

                // Division mapping rows go into the same query list, so SaveMaster receives them
                // together with the group row.
                SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.User_ItemGroup_Menus, info.UnderDivisionIDs, query);

                // While this stays empty, the delete below is not limited to any set of users.
                var queryStringWhere = string.Empty;

                // The filter applies only when the company uses divisions and the current division
                // is not the combined one. The check compares strings, using the combined
                // division's Guid in ToString form. In the combined division, the delete covers
                // all users.
                if (companyInfo.DivisionApplicable && apiData.division_id!=LANRERIAGuidConstants.DefCombinedDivisionID.ToString())
                {
                    // The user IDs from GetUserIDForDivision are placed inside an IN clause. The
                    // clause is passed as a Query-type parameter, which limits the delete to users
                    // of the current division.
                    queryStringWhere = " And UserID IN (" + GetUserIDForDivision(apiData) + ") ";
                }

                // Removes this group's current MasterMenus user mappings. It is queued before the
                // per-user inserts below, so those inserts rebuild the mapping from UserIDs.
                query.Add(new SetDataInfo(DatabaseType.Main,

                                          FCADBQueries.LANRERIASetQuerySubType.DeleteMapData,

                                          new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),

                                          new QueryParamML(ParamTypeML.Integer, (int)LANRERIAUserVsAllowedMaster.MasterMenus),
                                          new QueryParamML(ParamTypeML.Query, queryStringWhere)));


                // This is a substring check: the super admin ID is appended unless its text
                // already appears somewhere in UserIDs. A null UserIDs throws here and is reported
                // through the catch block.
                if (!info.UserIDs.Contains(LANRERIAGuidConstants.DefSuperAdminID.ToString()))
                {
                    info.UserIDs = info.UserIDs + ", " + LANRERIAGuidConstants.DefSuperAdminID;
                }


                // Example: an empty UserIDs becomes ", " followed by the super admin ID. Splitting
                // on the comma gives an empty entry, which is skipped below, and the super admin
                // ID with a leading space, because Split does not trim.
                var userIDs = info.UserIDs.Split(",".ToCharArray());

                foreach (var userID in userIDs)
                {
                    // Skips the empty pieces left by leading, trailing or doubled commas.
                    if (string.IsNullOrWhiteSpace(userID)) { continue; }

                    query.Add(new SetDataInfo(DatabaseType.Main,

                                              FCADBQueries.LANRERIASetQuerySubType.SaveMapUserData,

                                              new QueryParamML(ParamTypeML.Guid, userID),

                                              new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),

                                              new QueryParamML(ParamTypeML.Integer, (int)LANRERIAUserVsAllowedMaster.MasterMenus)));
                }

                // The SaveMaster result is the method's result. The group row, the division
                // mappings, the delete and all user inserts go in this one call.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, 
                                                                  info.CommonInfo, 
                                                                  authInfo, 
                                                                  query);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, e.Message));
            }
        }

        #endregion

        #region ItemSubGroup

        /// <summary>
        /// Saves an item sub-group master the same way as an item group, with two differences: it
        /// reads no company info and writes no user mappings. Only the division mapping is added.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemSubGroup(APIExtendedData apiData, 
                                                                    LANRERIAWebItemGroup_SubGroupMasterInfo info)
        {
            // As in the group save, a null info returns InvalidInput before the try block.
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            var returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, "Error");

            var query = new List<SetDataInfo>();

            var serviceError = string.Empty;

            try
            {
                // Only MultiLanguageApplicable is read from this setup, to choose between FLName
                // and an empty string.
                var divisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out serviceError);

                if (!string.IsNullOrWhiteSpace(serviceError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation,
                                                                                     serviceError));
                }

                // Uses the same ValidateItemGroupMaster as the group save, because both methods
                // take LANRERIAWebItemGroup_SubGroupMasterInfo.
                returnObject = LANRERIAWebDocumentValidation.ValidateItemGroupMaster(apiData, info);

                if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                returnObject = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, 
                                                                            info.InputFor_GetMasterNumber(), 
                                                                            info.CommonInfo.Code);

                // Numbering failures are returned unwrapped, as in the group save.
                if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                var authInfo = info.InputFor_VoucherAuthorizationInfo();

                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, 
                                                             authInfo, 
                                                             info.CommonInfo, 
                                                             out serviceError);
                // An authorization failure is again reported with the Error code.
                if (!string.IsNullOrWhiteSpace(serviceError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, serviceError)); }

                // Snapshot of info after numbering and authorization, stored for display.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // This list differs from the group list in four ways. It has no SubItemLevel.
                // SubItemBasedOn comes before FinishAttribInBOMMatrix and BillOfMaterial. The
                // sixth value is an Amount 0 instead of an Integer 0. DefaultLeadTime and
                // OrderMultiple are sent as Integer instead of Amount. Keep the list in step with
                // SaveItemSubGroupMaster when editing either one.
                query.Add(new SetDataInfo(DatabaseType.Main,

                                          FCADBQueries.LANRERIASetQuerySubType.SaveItemSubGroupMaster,

                                          new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Name),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Code.CombineVoucherNumber),

                                          new QueryParamML(ParamTypeML.String_50, divisionSetup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),

                                          new QueryParamML(ParamTypeML.Guid, info.MainGroup.id),

                                          new QueryParamML(ParamTypeML.Amount, 0),

                                          new QueryParamML(ParamTypeML.String_50, string.Empty),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.Category),

                                          new QueryParamML(ParamTypeML.String_50, info.CarryToItem.Category.ToString()),

                                          new QueryParamML(ParamTypeML.Amount, false),

                                          new QueryParamML(ParamTypeML.Guid, string.Empty),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.GrandPackUnit.id),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.PackUnit.id),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.SalesUnit.id),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.PurchaseUnit.id),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.InventoryUnit.id),

                                          new QueryParamML(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.MasterType),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.ValuationMethod),

                                          new QueryParamML(ParamTypeML.String_50, info.CarryToItem.ValuationMethod.ToString()),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.Quantity),

                                          new QueryParamML(ParamTypeML.Integer, info.CarryToItem.DefaultLeadTime),

                                          new QueryParamML(ParamTypeML.Integer, info.CarryToItem.OrderMultiple),

                                          new QueryParamML(ParamTypeML.Amount, info.CarryToItem.RateFactor),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.RateUnit.id),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Code.Prefix),

                                          new QueryParamML(ParamTypeML.Integer, info.CommonInfo.Code.Num),

                                          new QueryParamML(ParamTypeML.Guid, info.CarryToItem.Brand.id),

                                          new QueryParamML(ParamTypeML.Integer, 0),

                                          new QueryParamML(ParamTypeML.String_50, ""),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.GarmentItemType),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.ItemDescAttributeBased),

                                          new QueryParamML(ParamTypeML.Integer, info.CarryToItem.SubItemApplicable),
                                          new QueryParamML(ParamTypeML.Integer, (int)info.SubItemBasedOn),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.FinishAttribInBOMMatrix),
                                          new QueryParamML(ParamTypeML.Integer, (int)info.CarryToItem.BillOfMaterial),
                                          new QueryParamML(ParamTypeML.Object, Convert.FromBase64String(LANRERIAConvert.ToString(info.GroupImage)))));



                // Uses the User_ItemSubGroup_Menus mapping type. Otherwise it works as in the
                // group save, appending to the same list passed to SaveMaster.
                SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.User_ItemSubGroup_Menus, info.UnderDivisionIDs, query);

                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, 
                                                                  info.CommonInfo, 
                                                                  authInfo, 
                                                                  query);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, e.Message));
            }
        }

        #endregion

        #region ItemSub

        /// <summary>
        /// Saves each entry of info.SubItemDetail as its own sub-item master under info.ItemID,
        /// then may update the sales and purchase rate lists for it. Each detail gets its own
        /// validation, numbering, authorization and SaveMaster call. If a later detail fails, the
        /// method returns after earlier details have already gone through SaveMaster and SetData.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemSub(APIExtendedData apiData, 
                                                               LANRERIAWebItemSubMasterInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            // If SubItemDetail is empty, the loop never runs and the method returns this Operation
            // "Error" object. Otherwise it returns the last detail's SetData result.
            var returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, "Error");

            var query = new List<SetDataInfo>();

            var serviceError = string.Empty;

            try
            {
                // The division setup is read once. It supplies the outward and inward rate item
                // levels used for every detail.
                var divisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out serviceError);

                if (!string.IsNullOrWhiteSpace(serviceError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation,
                                                                                     serviceError));
                }

                // A null SubItemDetail throws here and is reported through the catch block.
                foreach (var detail in info.SubItemDetail)
                {
                    // Each detail starts with an empty list, so queries from the previous detail
                    // are not sent again.
                    query.Clear();

                    // Validation, numbering and authorization work on the detail, not on the outer
                    // info.
                    returnObject = LANRERIAWebDocumentValidation.ValidateSubItemMaster(apiData, detail);

                    if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                    returnObject = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData,
                                                                                detail.InputFor_GetMasterNumber(),
                                                                                detail.CommonInfo.Code);

                    if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                    var authInfo = detail.InputFor_VoucherAuthorizationInfo();

                    LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData,
                                                                 authInfo,
                                                                 detail.CommonInfo,
                                                                 out serviceError);
                    if (!string.IsNullOrWhiteSpace(serviceError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, serviceError)); }

                    // The whole info, including every detail, is serialized into each detail's
                    // DisplayJSON, not just the current detail.
                    detail.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                    //needed as subitems forms are displays separately in UI level and calling separately for each fields

                    query.Add(new SetDataInfo(DatabaseType.Main,

                                              FCADBQueries.LANRERIASetQuerySubType.SaveMstItemSub,

                                              new QueryParamML(ParamTypeML.Guid, detail.CommonInfo.ID),

                                              new QueryParamML(ParamTypeML.Guid, info.ItemID),

                                              new QueryParamML(ParamTypeML.String_50, detail.CommonInfo.Name),

                                              new QueryParamML(ParamTypeML.String_50, detail.CommonInfo.Code.CombineVoucherNumber),

                                              new QueryParamML(ParamTypeML.String_50, detail.CommonInfo.FLName),
                                              new QueryParamML(ParamTypeML.Integer, (int)LANRERIAMenuMaster.Master_SubItems),

                                              new QueryParamML(ParamTypeML.Integer, detail.CommonInfo.Inactive ? 1 : 0),

                                              new QueryParamML(ParamTypeML.Guid, detail.PackUnit.id),

                                              new QueryParamML(ParamTypeML.Guid, detail.GPackUnit.id),

                                              new QueryParamML(ParamTypeML.String_50, detail.CommonInfo.Code.Prefix),

                                              new QueryParamML(ParamTypeML.Integer, detail.CommonInfo.Code.Num),

                                              new QueryParamML(ParamTypeML.String_50, detail.MappingCode),

                                              new QueryParamML(ParamTypeML.Amount, detail.Length),
                                              new QueryParamML(ParamTypeML.Amount, detail.Width),
                                              new QueryParamML(ParamTypeML.Amount, detail.Height),
                                              new QueryParamML(ParamTypeML.Amount, detail.Volume),
                                              new QueryParamML(ParamTypeML.Guid, detail.CorrectionFactor.id),
                                              new QueryParamML(ParamTypeML.Guid, detail.SubItemBasedOn.id),
                                              new QueryParamML(ParamTypeML.Amount, detail.PackVsStock),
                                              new QueryParamML(ParamTypeML.Amount, detail.GPackVsPack),

                                              new QueryParamML(ParamTypeML.Amount, detail.RequiredENCode),

                                              new QueryParamML(ParamTypeML.String_50, detail.ENCode),
                                              new QueryParamML(ParamTypeML.String_50, detail.ENCodePrefix),
                                              new QueryParamML(ParamTypeML.Integer, detail.ENCodeNo),

                                              new QueryParamML(ParamTypeML.Amount, detail.Weight),
                                              new QueryParamML(ParamTypeML.Amount, detail.WeightCBM),

                                              new QueryParamML(ParamTypeML.Guid, detail.InventoryGL.id),
                                              new QueryParamML(ParamTypeML.Guid, detail.InventorySL.id)));



                    // Saves this detail with only its SaveMstItemSub query. A result other than
                    // NoError stops the method before any rate update for this detail.
                    returnObject = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData,
                                                                              detail.CommonInfo,
                                                                              authInfo,
                                                                              query);

                    if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                    // The list is cleared so the rate updates below go through SetData on their
                    // own, separate from the master save.
                    query.Clear();


                    // Two passes: x = 1 is the outward or sales side and x = 2 is the inward or
                    // purchase side. Each pass picks its level setting, default rate list and rate
                    // from the detail.
                    for (int x = 1; x <= 2; x++)
                    {
                        var onWhatLevel = x == 1 ? divisionSetup.Inventory.OutwardRateItemLevel : divisionSetup.Inventory.InwardRateItemLevel;

                        // The Master_SubItems document setup is fetched in each pass. If the
                        // configured rate list converts to Guid.Empty, the check below skips that
                        // side.
                        var defaultRateList = x == 1 ? LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.Master_SubItems, out serviceError).SalesRateListToAutoUpdateFromSubItemMaster) 
                                                     : LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.Master_SubItems, out serviceError).PurchaseRateListToAutoUpdateFromSubItemMaster);

                        var sRate = x == 1 ? detail.SalesRate : detail.PurchaseRate;
                            


                        // A rate is written only when all three conditions hold: the level is
                        // All_Level, a default rate list is set, and the rate is not zero.
                        // Example: with the outward level at All_Level, a sales list set and
                        // SalesRate 12.5, one UpdateSubItemRate is queued for the sales list. A
                        // PurchaseRate of 0 adds nothing for the purchase side.
                        if (onWhatLevel == LANRERIARateItemLevelOn.All_Level && defaultRateList != Guid.Empty && sRate != 0)
                        {
                            query.Add(new SetDataInfo(DatabaseType.Main,

                                              FCADBQueries.LANRERIASetQuerySubType.UpdateSubItemRate,

                                              new QueryParamML(ParamTypeML.Guid, defaultRateList),

                                              new QueryParamML(ParamTypeML.Guid, info.ItemID),

                                              new QueryParamML(ParamTypeML.Guid, detail.CommonInfo.ID),

                                              new QueryParamML(ParamTypeML.Amount, sRate)));
                        }
                    }

                    // SetData runs even when neither rate was queued. Its result replaces
                    // returnObject but is not checked here, so the loop moves on to the next
                    // detail either way.
                    returnObject = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, query));

                    // Removes the static cached sub-item master info for this detail's ID once its
                    // writes are done.
                    LANRERIAWebServiceStaticData.ClearSubItemMasterInfo(detail.CommonInfo.ID.ToString());
                }
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, e.Message));
            }

            // Reached only after the loop ends. Returns the last detail's SetData result, or the
            // initial object when there were no details.
            return returnObject;
        }

        #endregion



        #region ItemTariff
        /// <summary>
        /// Saves an item tariff with a single SaveMstItemTariff query. There is no validation,
        /// numbering or authorization step, and SaveMaster receives null for the authorization
        /// info.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemTariff(APIExtendedData apiData, 
                                                                  LANRERIAWebItemTariffMasterInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            // This runs before the try block, so an exception here is not turned into a service
            // result. It also runs before any value is read into the query.
            info.SetDefaultValuesAndCleanData();

            var returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, "Error");

            var query = new List<SetDataInfo>();

            var serviceError = string.Empty;

            try
            {
                // Sends the ID, the Name, SubHeading and Description, the inactive flag as 1 or 0,
                // and the master type as its integer value.
                query.Add(new SetDataInfo(DatabaseType.Main,

                                          FCADBQueries.LANRERIASetQuerySubType.SaveMstItemTariff,

                                          new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Name),

                                          new QueryParamML(ParamTypeML.String_50, info.SubHeading),

                                          new QueryParamML(ParamTypeML.String_50, info.Description),

                                          new QueryParamML(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.MasterType)));

                // No DisplayJSON snapshot is taken for tariffs before SaveMaster.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, 
                                                                  info.CommonInfo, 
                                                                  null, 
                                                                  query);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, e.Message));
            }
        }

        #endregion

        #region ItemUnit

        /// <summary>
        /// Saves an item unit master through the same validation, numbering, authorization and
        /// SaveMaster path, using one SaveItemUnit query.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemUnit(APIExtendedData apiData, 
                                                                LANRERIAWebItemUnitMasterInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            var returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, "Error");

            var query = new List<SetDataInfo>();

            var serviceError = string.Empty;

            try
            {
                // The division setup decides whether FLName is stored or sent as an empty string.
                var divisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out serviceError);

                if (!string.IsNullOrWhiteSpace(serviceError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation,
                                                                                     serviceError));
                }


                // Unit-specific validation. A failing result is returned unwrapped.
                returnObject = LANRERIAWebDocumentValidation.ValidateItemUnitMaster(apiData, info);

                if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                returnObject = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, 
                                                                            info.InputFor_GetMasterNumber(), 
                                                                            info.CommonInfo.Code);

                // The number assigned here provides the CombineVoucherNumber, Prefix and Num
                // values written below.
                if (returnObject.ReturnCode != LANRERIAServiceError.NoError) { return returnObject; }

                var authInfo = info.InputFor_VoucherAuthorizationInfo();

                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, 
                                                             authInfo, 
                                                             info.CommonInfo, 
                                                             out serviceError);
                // As in the other saves, an authorization failure uses the Error code.
                if (!string.IsNullOrWhiteSpace(serviceError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, serviceError)); }

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // DecimalPoint is sent as an Integer. The code is stored both as its combined
                // number and as its prefix and numeric part.
                query.Add(new SetDataInfo(DatabaseType.Main,

                                          FCADBQueries.LANRERIASetQuerySubType.SaveItemUnit,

                                          new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Name),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Code.CombineVoucherNumber),

                                          new QueryParamML(ParamTypeML.Integer, info.DecimalPoint),

                                          new QueryParamML(ParamTypeML.String_50, divisionSetup.General.MultiLanguageApplicable==LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),

                                          new QueryParamML(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0),

                                          new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.MasterType),

                                          new QueryParamML(ParamTypeML.String_50, info.CommonInfo.Code.Prefix),
                                          new QueryParamML(ParamTypeML.Integer, info.CommonInfo.Code.Num)));

                // The SaveMaster result is returned unchanged.
                returnObject = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, 
                                                                          info.CommonInfo, 
                                                                          authInfo, 
                                                                          query);

                return returnObject;
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Operation, e.Message));
            }
        }
        #endregion
    }
}
