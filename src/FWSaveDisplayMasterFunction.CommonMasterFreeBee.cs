/*
 * Each method takes a master or mapping payload from an API call, checks it, and turns it into one
 * or more SetDataInfo parameterised queries. Those queries go either straight to
 * LANRERIAWebDataUtility.SetData or to LANRERIAWebSaveDisplayCommonFunction.SaveMaster, and the
 * outcome comes back as a LANRERIAServiceRetObject. Several methods first load the company
 * division setup; its MultiLanguageApplicable flag decides whether the foreign-language name is
 * stored or blanked. Methods that take a list of rows save or delete one row at a time and stop at
 * the first failed row. Most paths wrap their result with FWUtilityFunction.ReturnWithQuery and
 * turn any exception into an Error result carrying the exception message.
 */
using LANRERIAIntUtility;
using System;
using System.Text;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        #region SAVE

        /// <summary>
        /// Saves a distribution list and its contacts with a single query against the Company
        /// database rather than the Master one. The detail rows are not sent as separate queries;
        /// they are packed into one delimited string parameter.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_DistributionList(APIExtendedData apiData, LANRERIADistributionListInfo info)
        {
            #region VALIDATION
            // A null payload returns InvalidInput directly, without the ReturnWithQuery wrapping
            // used on the other exit paths.
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            string query = string.Empty;
            #endregion

            try
            {
                // A failed validation result is returned exactly as the validator produced it, so
                // the caller sees the validator's own code and message.
                result = LANRERIAWebDocumentValidation.ValidateDistributionList(apiData, info);
                if (result.ReturnCode != LANRERIAServiceError.Success) { return result; }

                LANRERIAWebMasterCommonInfo mstComm = new LANRERIAWebMasterCommonInfo();
                mstComm.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                StringBuilder sbDetail = new StringBuilder(string.Empty);
                foreach (LANRERIADistributionListDetail row in info.Detail)
                {
                    // Each contact becomes six '|'-separated fields ended by '#': name, phone,
                    // email, an empty field, Guid.Empty and the integer value of the Unknown
                    // send-to option. For example, Name "A", Phone "1" and Email "a@b" give
                    // "A|1|a@b||00000000-0000-0000-0000-000000000000|n#", where n is that integer.
                    // An empty Detail list yields an empty string.
                    sbDetail.Append(row.Name + "|" + row.Phone + "|" + row.Email + "|" + "|" + Guid.Empty + "|" + LANRERIAWebEmailSMSSendTo.Unknown.GetHashCode() + "#");
                }
                // The list ID, its description and the packed detail string are the only three
                // parameters of the SaveDistributionList query.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData,
                                                        new SetDataInfo(DatabaseType.Company, FCADBQueries.LANRERIASetQuerySubType.SaveDistributionList,
                                                            new QueryParamML(ParamTypeML.Guid, info.ID),
                                                            new QueryParamML(ParamTypeML.Str, info.Description),
                                                            new QueryParamML(ParamTypeML.Str, sbDetail.ToString())
                                                        )));
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message)); }
        }

        /// <summary>
        /// Saves a single-line common master and returns Success only after SaveMaster succeeds.
        /// The steps run in a fixed order: company setup, validation, number assignment,
        /// authorization requirement, JSON snapshot, query building, and finally SaveMaster. Any
        /// step that fails ends the method with that step's result.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CommonMaster(APIExtendedData apiData, LANRERIAWebSingleLineMasterInfo info)
        {
            #region VALIDATION
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            LANRERIAIntUtility.FCANCompanyDivisionSetup dbInfo_CompSetup;
            System.Collections.Generic.List<SetDataInfo> lstSetData = new System.Collections.Generic.List<SetDataInfo>();

            string msg = string.Empty;
            #endregion

            try
            {

                // Any non-empty msg counts as a failure, even when a setup object is returned
                // alongside it.
                dbInfo_CompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg);
                if (!string.IsNullOrWhiteSpace(msg)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, msg)); }

                // A failed validation result is returned as is, without the ReturnWithQuery
                // wrapping.
                result = LANRERIAWebDocumentValidation.ValidateCommonMaster(apiData, info);
                if (result.ReturnCode != LANRERIAServiceError.Success) { return result; }

                // Number assignment runs before the query parameters are built, because those
                // parameters read Code.CombineVoucherNumber, Code.Prefix and Code.Num.
                result = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (result.ReturnCode != LANRERIAServiceError.Success) { return result; }

                // mstInfo is filled here by SetMasterAuthRequirement and later passed to
                // SaveMaster together with the query list.
                LANRERIAWebVoucherAuthorizationInfo mstInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, mstInfo, info.CommonInfo, out msg);
                if (!string.IsNullOrWhiteSpace(msg)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, msg)); }

                // The JSON snapshot is taken after numbering and authorization, so it reflects any
                // changes those calls made to info.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // FLName is stored only when MultiLanguageApplicable is Yes; in every other case
                // an empty string is saved. Inactive is stored as 1 or 0, and MasterType as its
                // enum integer. The last parameter is the UnderID reference.
                lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveMstCommon,
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Str, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Str, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Str, dbInfo_CompSetup.General.MultiLanguageApplicable != LANRERIAYesNo.Yes ? string.Empty : info.CommonInfo.FLName),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                        new QueryParamML(ParamTypeML.Int, info.SubType),
                        new QueryParamML(ParamTypeML.Str, info.SubTypeName),
                        new QueryParamML(ParamTypeML.Str, info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.Str, info.Misc1),
                        new QueryParamML(ParamTypeML.Guid, info.UnderID.id)
                    ));

                // For a Territory, an extra BranchTerritory mapping from the territory ID to its
                // UnderID is added to the same list, so SaveMaster receives it in the same call as
                // the master row.
                if (info.CommonInfo.MasterType == LANRERIAMenuMaster.Territory)
                {
                    SaveMapping(LANRERIAMappingType.BranchTerritory, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.UnderID.id, lstSetData);
                }

                // A failure from SaveMaster is returned unwrapped; success falls through to the
                // Success result below.
                result = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, mstInfo, lstSetData);
                if (result.ReturnCode != LANRERIAServiceError.Success) { return result; }
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message)); }

            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));
        }

        /// <summary>
        /// Replaces the set of voucher types linked to each listed item, sending all the queries in
        /// one SetData call. The MasterType argument is not read.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_InactiveItem(APIExtendedData apiData, LANRERIAMenuMaster MasterType, System.Collections.Generic.List<LANRERIAWebInactiveItemInfo> info_list)
        {
            #region VALIDATION
            if (info_list == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            System.Collections.Generic.List<SetDataInfo> lstSetData = new System.Collections.Generic.List<SetDataInfo>();

            string msg = string.Empty;
            #endregion

            try
            {
                // For each item, a delete query is queued before its inserts, so the stored rows
                // end up matching VoucherTypes exactly. For example, an item with two voucher
                // types queues three entries: one delete and two saves. An item with an empty
                // VoucherTypes list only has its rows deleted.
                foreach (LANRERIAWebInactiveItemInfo info in info_list)
                {
                    lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.DeleteInactiveItem,
                                                        new QueryParamML(ParamTypeML.Guid, info.ItemID)
                        ));
                    foreach (LANRERIAMenuMaster MstType in info.VoucherTypes)
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveInactiveItem,
                                                        new QueryParamML(ParamTypeML.Guid, info.ItemID),
                                                        new QueryParamML(ParamTypeML.Int, MstType.GetHashCode())
                            ));
                    }
                }
                // An empty info_list still reaches SetData, just with an empty query list.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));


            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message)); }
        }

        /// <summary>
        /// Applies per-row changes to party priority masters. New or Edited rows are saved, Deleted
        /// rows are deleted, and rows with any other status are skipped. Each row is its own
        /// SaveMaster or delete call, so rows processed before a failure stay saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PartyPriorityMaster(APIExtendedData apiData, LANRERIAMenuMaster MasterType, System.Collections.Generic.List<LANRERIAWebPartyPriorityMasterInfo> info_list)
        {
            
            #region VALIDATION
            if (info_list == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            // result keeps this initial Error value if no row is saved or deleted, for example
            // when info_list is empty or holds only unchanged rows.
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            LANRERIAIntUtility.FCANCompanyDivisionSetup dbInfo_CompSetup;
            System.Collections.Generic.List<SetDataInfo> lstSetData = new System.Collections.Generic.List<SetDataInfo>();

            string msg = string.Empty;
            #endregion

            try
            {
                // Only msg is checked here; the setup object is needed later for the
                // MultiLanguageApplicable flag.
                dbInfo_CompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg);
                if (!string.IsNullOrWhiteSpace(msg)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, msg)); }

                foreach (LANRERIAWebPartyPriorityMasterInfo info in info_list)
                {
                    if (info.RowStatus == LANRERIARowStatus.New || info.RowStatus == LANRERIARowStatus.Edited)
                    {
                        // The row is cleaned before any of its values are read into the query
                        // parameters.
                        info.SetDefaultValuesAndCleanData();
                        // This reuses the SaveMstCommon layout with the MasterType argument rather
                        // than the row's own type. The sub type slot is 0 and its name is empty.
                        // Level goes in the slot that SaveUpdate_CommonMaster uses for Misc1, and
                        // the parent reference is null.
                        lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveMstCommon,
                                                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                                                            new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode()),
                                                            new QueryParamML(ParamTypeML.Str, info.CommonInfo.Name),
                                                            new QueryParamML(ParamTypeML.Str, info.CommonInfo.Code.CombineVoucherNumber),
                                                            new QueryParamML(ParamTypeML.Str, dbInfo_CompSetup.General.MultiLanguageApplicable != LANRERIAYesNo.Yes ? string.Empty : info.CommonInfo.FLName),
                                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                                                            new QueryParamML(ParamTypeML.Other, 0),
                                                            new QueryParamML(ParamTypeML.Str, string.Empty),
                                                            new QueryParamML(ParamTypeML.Str, info.CommonInfo.Code.Prefix),
                                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                                                            new QueryParamML(ParamTypeML.Str, info.Level),
                                                            new QueryParamML(ParamTypeML.Guid, null)
                            ));

                        // NewMode is true only for New rows, which tells SaveMaster to insert
                        // rather than update.
                        info.CommonInfo.NewMode = info.RowStatus == LANRERIARowStatus.New;
                        result = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lstSetData);
                        // The list is cleared before the result check so the next row does not
                        // resend this row's query. On failure the method returns anyway.
                        lstSetData.Clear();
                        if (result.ReturnCode != LANRERIAServiceError.Success) { return result; }
                    }
                    else if (info.RowStatus == LANRERIARowStatus.Deleted)
                    {
                        // Deletion is stamped with the current local time, formatted by
                        // LANRERIAConvert.ToDateTimeString, and an empty final argument.
                        result = FWDataFunctions.Delete_Document(apiData, MasterType, info.CommonInfo.ID, LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                        if (result.ReturnCode != LANRERIAServiceError.Success) { return result; }
                    }
                }



                // The result returned is the one from the last save or delete call in the loop.
                return result;
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message)); }
        }

        /// <summary>
        /// Rebuilds a free-item promotion in one SaveMaster call. The queued queries run in this
        /// order: delete old details, save the header, add the branch, party category, party and
        /// price category mappings, then the promoted and free item rows. There is no null check on
        /// CommonInfo or on the detail lists, so a null there throws and comes back as an Error
        /// result.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_FreeBeePromotion(APIExtendedData apiData, LANRERIAWebFreeBeePromotionInfo info)
        {
            #region VALIDATION
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            LANRERIAIntUtility.FCANCompanyDivisionSetup dbInfo_CompSetup;
            System.Collections.Generic.List<SetDataInfo> lstSetData = new System.Collections.Generic.List<SetDataInfo>();

            string msg = string.Empty;
            #endregion

            try
            {
                // The setup object is not read later in this method; only a non-empty msg stops
                // the save.
                dbInfo_CompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg);
                if (!string.IsNullOrWhiteSpace(msg)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, msg)); }

                // The existing detail rows are deleted first because every detail row gets a fresh
                // Guid.NewGuid below. Without this delete, saving again would add a duplicate set
                // of details instead of replacing them.
                lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.DeleteFreeBeePromotionDetail,
                                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    ));

                // Inactive is a bool, and GetHashCode on it gives 1 for true and 0 for false. The
                // specific flags and MasterType are stored as their integer values, and
                // PromotionQty is sent with type Other.
                lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveFreeBeePromotion,
                                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                                        new QueryParamML(ParamTypeML.Str, info.Description),
                                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive.GetHashCode()),
                                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),

                                        new QueryParamML(ParamTypeML.Date, info.EffectiveFrom),
                                        new QueryParamML(ParamTypeML.Date, info.ValidUpTo),
                                        new QueryParamML(ParamTypeML.Int, info.PartyCategorySpecific.GetHashCode()),
                                        new QueryParamML(ParamTypeML.Int, info.PriceCategorySpecific.GetHashCode()),
                                        new QueryParamML(ParamTypeML.Int, info.BranchSpecific.GetHashCode()),
                                        new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.PromotionType)),
                                        new QueryParamML(ParamTypeML.Other, info.PromotionQty),
                                        new QueryParamML(ParamTypeML.Int, info.PartySpecific.GetHashCode())
                    ));

                if (!string.IsNullOrWhiteSpace(info.BranchIDs))
                {
                    // The IDs are split on commas only, and empty or blank pieces are skipped. For
                    // example, "a,,b" produces two mappings. The remaining three ID lists below
                    // follow the same pattern.
                    string[] arr = info.BranchIDs.Split(",".ToCharArray());
                    foreach (string val in arr)
                    {
                        if (string.IsNullOrWhiteSpace(val)) { continue; }
                        // The trailing 0 and 0d arguments are the same for all four mapping kinds
                        // in this method.
                        SaveMapping(LANRERIAMappingType.FreeBeePromotion_Branch, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(val), lstSetData, 0, 0d, 0d, 0d);
                    }
                }

                if (!string.IsNullOrWhiteSpace(info.PartyCategoryIDs))
                {
                    string[] arr = info.PartyCategoryIDs.Split(",".ToCharArray());
                    foreach (string val in arr)
                    {
                        if (string.IsNullOrWhiteSpace(val)) { continue; }
                        SaveMapping(LANRERIAMappingType.FreeBeePromotion_PartyCategory, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(val), lstSetData, 0, 0d, 0d, 0d);
                    }
                }

                if (!string.IsNullOrWhiteSpace(info.PartyIDs))
                {
                    string[] arr = info.PartyIDs.Split(",".ToCharArray());
                    foreach (string val in arr)
                    {
                        if (string.IsNullOrWhiteSpace(val)) { continue; }
                        SaveMapping(LANRERIAMappingType.FreeBeePromotion_Party, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(val), lstSetData, 0, 0d, 0d, 0d);
                    }
                }

                if (!string.IsNullOrWhiteSpace(info.PriceCategoryIDs))
                {
                    string[] arr = info.PriceCategoryIDs.Split(",".ToCharArray());
                    foreach (string val in arr)
                    {
                        if (string.IsNullOrWhiteSpace(val)) { continue; }
                        SaveMapping(LANRERIAMappingType.FreeBeePromotion_PriceCategory, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(val), lstSetData, 0, 0d, 0d, 0d);
                    }
                }

                //PROMOTED ITEM
                foreach (LANRERIAWebDocItemDetail row in info.PromotedItemDetail)
                {
                    // Promoted rows always carry quantity 0. The quantity slot matters only for
                    // free rows, which pass StkQty.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveFreeBeePromotionDetail,
                            //ID
                            new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                            new QueryParamML(ParamTypeML.Int, LANRERIAFreeBeePromotionDetailType.Promoted.GetHashCode()),
                            new QueryParamML(ParamTypeML.Guid, row.Item.id),

                            new QueryParamML(ParamTypeML.Guid, row.SubItem.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute1.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute2.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute3.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute4.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute5.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute6.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute7.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute8.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute9.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute10.id),
                            new QueryParamML(ParamTypeML.Guid, row.DocUnit.id),

                            new QueryParamML(ParamTypeML.Other, 0)
                        ));
                }

                //FREE ITEM
                foreach (LANRERIAWebDocItemDetail row in info.FreeItemDetail)
                {
                    // The parameter layout is the same as for promoted rows except for the Free
                    // detail type and the quantity, which comes from StkQty.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveFreeBeePromotionDetail,
                            //ID
                            new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                            new QueryParamML(ParamTypeML.Int, LANRERIAFreeBeePromotionDetailType.Free.GetHashCode()),
                            new QueryParamML(ParamTypeML.Guid, row.Item.id),

                            new QueryParamML(ParamTypeML.Guid, row.SubItem.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute1.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute2.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute3.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute4.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute5.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute6.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute7.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute8.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute9.id),
                            new QueryParamML(ParamTypeML.Guid, row.ItemSDAttributes.Attribute10.id),
                            new QueryParamML(ParamTypeML.Guid, row.DocUnit.id),

                            new QueryParamML(ParamTypeML.Other, row.StkQty)
                        ));
                }

                // SaveMaster's result is returned directly, without ReturnWithQuery. Passing null
                // where SaveUpdate_CommonMaster passes its authorization info means no
                // authorization info reaches SaveMaster here.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lstSetData);

            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message)); }
        }

        /// <summary>
        /// Writes the product group and brand bindings for one party in a single SetData call. This
        /// method has no try/catch, so an exception reaches the caller instead of becoming an Error
        /// result, and the MasterType argument is not read.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CustomerItemGroupBrandBinding(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string PartyID, LANRERIAWebCustomerItemGroupBrandBindingInfo info)
        {

            #region VALIDATION
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string msg = string.Empty;
            System.Collections.Generic.List<SetDataInfo> lstSetData = new System.Collections.Generic.List<SetDataInfo>();

            #endregion

            // Group mappings are queued before brand mappings, both keyed by the party ID
            // converted with LANRERIAConvert.ToGuid.
            SaveMapping(LANRERIAMappingType.CustomerProductGroup, LANRERIAConvert.ToGuid(PartyID), info.ItemGroupIDs, lstSetData);
            SaveMapping(LANRERIAMappingType.CustomerProductBrand, LANRERIAConvert.ToGuid(PartyID), info.BrandIDs, lstSetData);

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));
        }

        /// <summary>
        /// Applies per-row tax code overrides for one state and override type, which every row
        /// shares. It follows the same New/Edited/Deleted pattern as
        /// SaveUpdate_PartyPriorityMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_TaxCodeOverride(APIExtendedData apiData, string StateID, int OverrideType, System.Collections.Generic.List<LANRERIAWebTaxCodeOverrideInfo> info_list)
        {

            #region VALIDATION
            if (info_list == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            System.Collections.Generic.List<SetDataInfo> lstSetData = new System.Collections.Generic.List<SetDataInfo>();

            string msg = string.Empty;
            #endregion

            try
            {
                foreach (LANRERIAWebTaxCodeOverrideInfo info in info_list)
                {
                    if (info.RowStatus == LANRERIARowStatus.New || info.RowStatus == LANRERIARowStatus.Edited)
                    {
                        // The row is cleaned before its values are copied into the parameters.
                        info.SetDefaultValuesAndCleanData();

                        // Each row carries its item, its slab range from SlabFrom to SlabTo, and
                        // seven tax code references, each sent as a Guid.
                        lstSetData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveMstTaxCodeOverride,
                                                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                                                            new QueryParamML(ParamTypeML.Guid, StateID),
                                                            new QueryParamML(ParamTypeML.Int, OverrideType),
                                                            new QueryParamML(ParamTypeML.Guid, info.Item.id),
                                                            new QueryParamML(ParamTypeML.Int, info.SlabFrom),
                                                            new QueryParamML(ParamTypeML.Int, info.SlabTo),
                                                            new QueryParamML(ParamTypeML.Guid, info.CST.id),
                                                            new QueryParamML(ParamTypeML.Guid, info.VAT.id),
                                                            new QueryParamML(ParamTypeML.Guid, info.CSTWithForm.id),
                                                            new QueryParamML(ParamTypeML.Guid, info.VATWithForm.id),
                                                            new QueryParamML(ParamTypeML.Guid, info.IBTLocal.id),
                                                            new QueryParamML(ParamTypeML.Guid, info.IBTCentral.id),
                                                            new QueryParamML(ParamTypeML.Guid, info.ImportExport.id)
                            ));

                        // NewMode is true only for New rows, and the list is cleared after each
                        // SaveMaster call so every row is saved on its own.
                        info.CommonInfo.NewMode = info.RowStatus == LANRERIARowStatus.New;
                        result = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lstSetData);
                        lstSetData.Clear();
                        if (result.ReturnCode != LANRERIAServiceError.Success) { return result; }
                    }
                    else if (info.RowStatus == LANRERIARowStatus.Deleted)
                    {
                        // Unlike SaveUpdate_PartyPriorityMaster, the delete uses the row's own
                        // CommonInfo.MasterType, because this method has no master type argument.
                        result = FWDataFunctions.Delete_Document(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                        if (result.ReturnCode != LANRERIAServiceError.Success) { return result; }
                    }
                }
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message)); }

            // This is reached when every processed row succeeded, and also when the list is empty
            // or no row had a matching status, so all of those cases return Success.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));
        }

        #endregion
    }
}
