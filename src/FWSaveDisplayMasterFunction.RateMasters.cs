/*
 * Saves rate-type master data. Each SaveUpdate method checks its input, gathers a list of
 * SetDataInfo database commands, and hands the whole list to one save call at its end.
 * SaveUpdate_RateMaster is the longest path. It fills currency defaults from the company division
 * setup, validates, and sets the master number and authorisation. It then queues the master row, a
 * branch/party mapping script, a filtered delete of old detail rows and per-item detail calls. The
 * other SaveUpdate methods queue one command per input entry, most of them after a delete keyed on
 * the same effective date or currency.
 */
using LANRERIAIntUtility;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Saves a rate master from info. Currency defaults are applied before validation, and the
        /// master number and authorisation are set before the master row and DisplayJSON are built
        /// from info. Every command is only queued in list until SaveMaster receives it together
        /// with voucherAuthInfo. A failure in validation, numbering, authorisation, mapping ids or
        /// lookups returns early with that error, and an exception becomes an Error result carrying
        /// its message.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_RateMaster(APIExtendedData apiData, LANRERIAWebRateMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            // Runs before any check, so validation and the queued parameters see the defaulted,
            // cleaned values.
            info.SetDefaultValuesAndCleanData();
            // Starts as a generic Error and is overwritten by each step's result; a non-success
            // result is returned unchanged.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string errorString = string.Empty;
            try
            {
                #region Validations
                // The setup supplies the currency policy and the inward/outward rate item levels
                // used later to expand the details.
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorString);
                if (!string.IsNullOrWhiteSpace(errorString)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorString)); }
                // If multiple currency is off, or no usable currency id was sent, the base
                // currency id and name overwrite both fields; this happens before
                // ValidateRateMaster so validation sees the final currency.
                if (setup.General.MultipleCurrency == LANRERIAYesNo.No || !LANRERIAValidateData.IsValidString(info.Currency.id)) { info.Currency.id = setup.General.BaseCurrencyID; info.Currency.name = setup.General.BaseCurrencyName; }
                retObj = LANRERIAWebDocumentValidation.ValidateRateMaster(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }
                #endregion

                #region Voucher Number
                // The master number is set from the inputs that info prepares, and its result is
                // returned as is when it is not Success.
                retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }
                // Kept for the final SaveMaster call as well as for setting the authorisation
                // requirement here.
                LANRERIAWebVoucherAuthorizationInfo voucherAuthInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, voucherAuthInfo, info.CommonInfo, out errorString);
                if (!string.IsNullOrWhiteSpace(errorString)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorString)); }
                #endregion

                #region Save Master
                // The JSON snapshot is taken after numbering and authorisation, so it captures
                // info as those steps left it.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // Parameters are positional and must stay in the order SaveMstRate expects. The
                // price category goes as null for party-wise masters, and the number is sent both
                // combined and as its prefix and numeric parts.
                list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMstRate,
                    new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.MasterType),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.MasterType.ToString()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.GUID, info.MappingInfo.PartyWise ? null : info.PriceCategory.id),
                    new QueryParamML(ParamTypeML.DateTime, info.EffectiveFrom),
                    new QueryParamML(ParamTypeML.DateTime, info.ValidUpto),
                    new QueryParamML(ParamTypeML.Int, (int)info.RateOption),
                    new QueryParamML(ParamTypeML.Int, (int)info.ItemLevel),
                    new QueryParamML(ParamTypeML.Decimal, info.MappingInfo.BranchWise),
                    new QueryParamML(ParamTypeML.Decimal, info.MappingInfo.PartyWise),
                    new QueryParamML(ParamTypeML.GUID, info.Currency.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.GUID, apiData.division_id),
                    new QueryParamML(ParamTypeML.String, string.Empty)
                    ));
                //Save Branch Wise or Party wise
                if ((info.CommonInfo.MasterType == LANRERIAMenuMaster.RateInPurchase) || (info.CommonInfo.MasterType == LANRERIAMenuMaster.RateOutwardPH) ||
                    (info.CommonInfo.MasterType == LANRERIAMenuMaster.RateOutwardPO) || info.CommonInfo.MasterType == LANRERIAMenuMaster.ProcessRate || info.CommonInfo.MasterType == LANRERIAMenuMaster.Rate)
                {
                    // Mapping rows apply only to these master types; RateOutwardSO is not among
                    // them. A side that is not in use, or whose list is blank, becomes the single
                    // token NULL, so the cross product below still makes one pass on that side.
                    string PartyIDs = info.MappingInfo.PartyIDs;

                    if (info.MappingInfo.PartyWise && !string.IsNullOrWhiteSpace(PartyIDs))
                    {
                    }
                    else
                    {
                        PartyIDs = "NULL";
                    }

                    string BranchIDs = info.MappingInfo.BranchIDs;
                    if (info.MappingInfo.BranchWise && !string.IsNullOrWhiteSpace(BranchIDs))
                    {
                    }
                    else
                    {
                        BranchIDs = "NULL";
                    }

                    // Example: PartyWise with "a,b" and BranchWise off give arrParty [a, b] and
                    // arrBranch [NULL], so two mapping rows are queued, (NULL, a) and (NULL, b).
                    string[] arrParty = PartyIDs.Split(",".ToCharArray());
                    string[] arrBranch = BranchIDs.Split(",".ToCharArray());

                    // Ids are rewritten in place to Guid text before being placed in the script;
                    // one unparseable id rejects the whole save with InvalidInput.
                    if (!NormalizeMappingIDs(arrParty))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: PartyIDs");
                    }
                    if (!NormalizeMappingIDs(arrBranch))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: BranchIDs");
                    }

                    StringBuilder query = new StringBuilder();
                    object[] param;
                    // The script first deletes this master's existing mappings, so each save
                    // replaces them rather than adding to them.
                    query.Append(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.DeleteMstRateMapping, info.CommonInfo.ID) + ";" + Environment.NewLine);
                    foreach (string BranchID in arrBranch)
                    {
                        foreach (string PartyID in arrParty)
                        {
                            // The NULL/NULL pair is skipped, so when neither side is active the
                            // script holds only the delete.
                            if (BranchID == "NULL" && PartyID == "NULL")
                                continue;

                            // Each mapping row gets a new id; the order is row id, master id,
                            // branch, party.
                            param = new object[] { Guid.NewGuid(), info.CommonInfo.ID, BranchID, PartyID };
                            query.Append(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.SaveMstRateMapping, param) + ";" + Environment.NewLine);
                        }
                    }

                    // All mapping statements travel as one query text in a single SaveMiscQuery
                    // command.
                    list.Add(new SetDataInfo(DatabaseType.MasterSQL,
                        FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery,
                        new QueryParamML(ParamTypeML.Query, query.ToString())
                    ));
                }
                #endregion

                #region Save Details
                // sbWhere narrows which existing detail rows DeleteMstRateDetail removes, so only
                // rows for the rate option, currency and item range being saved are cleared.
                StringBuilder sbWhere = new StringBuilder(string.Empty);
                string ValidRateOption = string.Empty;

                // Both maps to the list 0,1, and any other option to its integer value; for
                // example, an option with value 1 gives RateOthers IN (1).
                if (info.RateOption == RateOthers.Both)
                    ValidRateOption = "0,1";
                else
                    ValidRateOption = ((int)info.RateOption).ToString();

                sbWhere.Append(" And RateOthers IN (" + ValidRateOption + ")");
                if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
                    sbWhere.Append(" And CurrencyID = '" + info.Currency.id + "'");

                // Only one item filter is applied, by priority: explicit items, else sub-groups,
                // else groups. Each list has its quotes removed and is then wrapped, so a,b
                // becomes 'a','b'.
                string itemIDs = info.FilterInfo.ItemIDs, subGroupIDs = info.FilterInfo.SubGroupIDs, groupIDs = info.FilterInfo.GroupIDs;
                if (!string.IsNullOrWhiteSpace(itemIDs))
                {
                    itemIDs = itemIDs.Replace("'", "");
                    itemIDs = "'" + itemIDs.Replace(",", "','") + "'";
                    sbWhere.Append(" And ItemID IN (" + itemIDs + ")");
                }
                else if (!string.IsNullOrWhiteSpace(subGroupIDs))
                {
                    subGroupIDs = subGroupIDs.Replace("'", "");
                    subGroupIDs = "'" + subGroupIDs.Replace(",", "','") + "'";
                    sbWhere.Append(" And ItemID IN (Select ID From MstItem Where SubGroupID IN(" + subGroupIDs + "))");
                }
                else if (!string.IsNullOrWhiteSpace(groupIDs))
                {
                    groupIDs = groupIDs.Replace("'", "");
                    groupIDs = "'" + groupIDs.Replace(",", "','") + "'";
                    sbWhere.Append(" And ItemID IN (Select ID From MstItem Where SubGroupID IN(Select ID From MstItemSubGroup Where GroupID IN(" + groupIDs + ")))");
                }

                // Brand and item-type filters are added independently of the item filter and of
                // each other, each as its own ItemID IN subquery.
                string BrandIDs = info.FilterInfo.BrandIDs;
                string ItemTypeIDs = info.FilterInfo.ItemTypeIDs;
                if (!string.IsNullOrWhiteSpace(BrandIDs))
                {
                    BrandIDs = BrandIDs.Replace("'", "");
                    BrandIDs = "'" + BrandIDs.Replace(",", "','") + "'";
                    sbWhere.Append(" And ItemID IN ( select ID from MstItem where BrandID in (" + BrandIDs + ") )");
                }
                if (!string.IsNullOrWhiteSpace(ItemTypeIDs))
                {
                    ItemTypeIDs = ItemTypeIDs.Replace("'", "");
                    ItemTypeIDs = "'" + ItemTypeIDs.Replace(",", "','") + "'";
                    sbWhere.Append(" And ItemID IN ( select ID from MstItem where ItemTypeID in (" + ItemTypeIDs + ") )");
                }

                // Queued after the master and mapping commands and before any detail call, so
                // matching old details come before the new ones in the list.
                list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.DeleteMstRateDetail,
                    new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Query, sbWhere.ToString())
                    ));

                // Holds one entry for a single option, or "0" and "1" for Both; it is passed to
                // every SaveForItem call.
                string[] arrValidRateOption = ValidRateOption.Split(",".ToCharArray());

                // riLevelOn is the level at which rates are stored. Outward master types take it
                // from the outward setting and inward types from the inward setting; any other
                // master type keeps Item.
                LANRERIARateItemLevelOn riLevelOn = LANRERIARateItemLevelOn.Item;
                DataSet dsI = null, dsUG = null, dsUP = null;
                DataRow[] drs = null;
                if ((info.CommonInfo.MasterType == LANRERIAMenuMaster.RateOutwardPH) ||
                    (info.CommonInfo.MasterType == LANRERIAMenuMaster.RateOutwardPO) || (info.CommonInfo.MasterType == LANRERIAMenuMaster.RateOutwardSO) || info.CommonInfo.MasterType == LANRERIAMenuMaster.ProcessRate)
                {
                    riLevelOn = setup.Inventory.OutwardRateItemLevel;
                }
                else if ((info.CommonInfo.MasterType == LANRERIAMenuMaster.RateInPurchase) || (info.CommonInfo.MasterType == LANRERIAMenuMaster.Rate))
                {
                    riLevelOn = setup.Inventory.InwardRateItemLevel;
                }

                // Lookup tables are loaded only when entries must be expanded to the storage
                // level. The item master is loaded for SubItem or Group entries stored per item.
                // All sub-items, or all UPCs with non-null ids, are loaded for Item, SubItem or
                // Group entries stored per sub-item or UPC.
                if (riLevelOn == LANRERIARateItemLevelOn.Item)
                {
                    if (info.ItemLevel == LANRERIAItemLevel.SubItem || info.ItemLevel == LANRERIAItemLevel.Group)
                    {
                        dsI = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemMaster, apiData.db_name, new object[] { }, false, out errorString, true);
                        if (!string.IsNullOrWhiteSpace(errorString)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorString)); }
                    }
                }
                else if (riLevelOn == LANRERIARateItemLevelOn.SubItem)
                {
                    if (info.ItemLevel == LANRERIAItemLevel.Item || info.ItemLevel == LANRERIAItemLevel.SubItem || info.ItemLevel == LANRERIAItemLevel.Group)
                    {
                        dsUG = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectSubItemAll, apiData.db_name, new object[] { string.Empty }, false, out errorString, true);
                        if (!string.IsNullOrWhiteSpace(errorString)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorString)); }
                    }
                }
                else if (riLevelOn == LANRERIARateItemLevelOn.UPC)
                {
                    if (info.ItemLevel == LANRERIAItemLevel.Item || info.ItemLevel == LANRERIAItemLevel.SubItem || info.ItemLevel == LANRERIAItemLevel.Group)
                    {
                        dsUP = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectUPCAll, apiData.db_name, new object[] { " And MstItemUPC.ID is NOT NULL " }, false, out errorString, true);
                        if (!string.IsNullOrWhiteSpace(errorString)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorString)); }
                    }
                }
                // Each detail becomes zero or more SaveForItem calls carrying item, sub-item and
                // UPC ids. Guid.Empty text fills the slot of any level that does not apply.
                foreach (var rateDetail in info.RateDetail)
                {
                    if (info.ItemLevel == LANRERIAItemLevel.Item)
                    {
                        if (riLevelOn == LANRERIARateItemLevelOn.Item)
                        {
                            SaveForItem(list, info, rateDetail.Item.id, Guid.Empty.ToString(), Guid.Empty.ToString(), rateDetail, arrValidRateOption);
                        }
                        else if (riLevelOn == LANRERIARateItemLevelOn.SubItem)
                        {
                            // An Item entry stored per sub-item makes one call per sub-item row of
                            // that item, so an item with no sub-item rows gets no calls.
                            drs = dsUG.Tables[0].Select("ItemID = '" + rateDetail.Item.id + "'");
                            foreach (DataRow dr in drs)
                                SaveForItem(list, info, rateDetail.Item.id, LANRERIAConvert.ToString(dr["ID"]), Guid.Empty.ToString(), rateDetail, arrValidRateOption);
                        }
                        else if (riLevelOn == LANRERIARateItemLevelOn.UPC)
                        {
                            // Same as the sub-item case, but each matching UPC row's ID goes in
                            // the UPC slot and the sub-item slot stays empty.
                            drs = dsUP.Tables[0].Select("ItemID = '" + rateDetail.Item.id + "'");
                            foreach (DataRow dr in drs)
                                SaveForItem(list, info, rateDetail.Item.id, Guid.Empty.ToString(), LANRERIAConvert.ToString(dr["ID"]), rateDetail, arrValidRateOption);
                        }
                    }
                    else if (info.ItemLevel == LANRERIAItemLevel.SubItem)
                    {
                        if (riLevelOn == LANRERIARateItemLevelOn.Item)
                        {
                            // Example: a SubItem-level entry whose SubGroup matches three
                            // item-master rows makes three calls, each with that row's ID as the
                            // item and empty sub-item and UPC ids.
                            drs = dsI.Tables[0].Select("SubGroupID = '" + rateDetail.SubGroup.id + "'");
                            foreach (DataRow dr in drs)
                                SaveForItem(list, info, LANRERIAConvert.ToString(dr["ID"]), Guid.Empty.ToString(), Guid.Empty.ToString(), rateDetail, arrValidRateOption);
                        }
                        else if (riLevelOn == LANRERIARateItemLevelOn.SubItem)
                        {
                            // Here the item id comes from each row's ItemID column and the row's
                            // own ID fills the sub-item slot.
                            drs = dsUG.Tables[0].Select("SubGroupID = '" + rateDetail.SubGroup.id + "'");
                            foreach (DataRow dr in drs)
                                SaveForItem(list, info, LANRERIAConvert.ToString(dr["ItemID"]), LANRERIAConvert.ToString(dr["ID"]), Guid.Empty.ToString(), rateDetail, arrValidRateOption);
                        }
                        else if (riLevelOn == LANRERIARateItemLevelOn.UPC)
                        {
                            drs = dsUP.Tables[0].Select("SubGroupID = '" + rateDetail.SubGroup.id + "'");
                            foreach (DataRow dr in drs)
                                SaveForItem(list, info, LANRERIAConvert.ToString(dr["ItemID"]), Guid.Empty.ToString(), LANRERIAConvert.ToString(dr["ID"]), rateDetail, arrValidRateOption);
                        }
                    }
                    else if (info.ItemLevel == LANRERIAItemLevel.Group)
                    {
                        if (riLevelOn == LANRERIARateItemLevelOn.Item)
                        {
                            // Group entries stored per item match item-master rows on the GroupId
                            // column and use each row's ID as the item.
                            drs = dsI.Tables[0].Select("GroupId = '" + rateDetail.Group.id + "'");
                            foreach (DataRow dr in drs)
                                SaveForItem(list, info, LANRERIAConvert.ToString(dr["ID"]), Guid.Empty.ToString(), Guid.Empty.ToString(), rateDetail, arrValidRateOption);
                        }
                        else if (riLevelOn == LANRERIARateItemLevelOn.SubItem)
                        {
                            // Group entries stored per sub-item or UPC take the item from each
                            // matched row's ItemID and the row's own ID as the sub-item or UPC id.
                            drs = dsUG.Tables[0].Select("GroupID = '" + rateDetail.Group.id + "'");
                            foreach (DataRow dr in drs)
                                SaveForItem(list, info, LANRERIAConvert.ToString(dr["ItemID"]), LANRERIAConvert.ToString(dr["ID"]), Guid.Empty.ToString(), rateDetail, arrValidRateOption);
                        }
                        else if (riLevelOn == LANRERIARateItemLevelOn.UPC)
                        {
                            drs = dsUP.Tables[0].Select("GroupID = '" + rateDetail.Group.id + "'");
                            foreach (DataRow dr in drs)
                                SaveForItem(list, info, LANRERIAConvert.ToString(dr["ItemID"]), Guid.Empty.ToString(), LANRERIAConvert.ToString(dr["ID"]), rateDetail, arrValidRateOption);
                        }
                    }
                    else if (info.ItemLevel == LANRERIAItemLevel.LotNumber)
                    {
                        // LotNumber and BarCode entries are passed on directly with the ids on the
                        // detail, without lookup expansion.
                        SaveForItem(list, info, rateDetail.Item.id, rateDetail.SubItem.id, Guid.Empty.ToString(), rateDetail, arrValidRateOption);
                    }
                    else if (info.ItemLevel == LANRERIAItemLevel.BarCode)
                    {
                        SaveForItem(list, info, rateDetail.Item.id, Guid.Empty.ToString(), rateDetail.UPC.id, rateDetail, arrValidRateOption);
                    }
                }

                // The common info, authorisation data and full command list go to the shared
                // master save, and its result is returned.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, voucherAuthInfo, list);
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including a lookup on a dataset that was not
                // loaded, comes back as an Error result with its message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Checks each id and rewrites it in place to Guid's default hyphenated text, leaving the
        /// token NULL untouched. Returns false at the first entry that does not parse, with earlier
        /// entries already rewritten; an empty array returns true.
        /// </summary>
        private static bool NormalizeMappingIDs(string[] ids)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                if (ids[i] == "NULL")
                    continue;
                Guid id;
                if (!Guid.TryParse(ids[i], out id))
                    return false;
                ids[i] = id.ToString();
            }
            return true;
        }

        /// <summary>
        /// Saves process rates for one effective date and operation. A delete for that pair is
        /// queued first, then one row per entry with the party, rate and consumable flag, a new id
        /// and fixed zeros in the other numeric slots. An empty list therefore queues only the
        /// delete.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ProcessRateMaster(APIExtendedData apiData, string EffectiveFrom, string OperationID, List<LANRERIAWebProcessRateDetailInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string errorString = string.Empty;

            #region Details
            // Queued before the try and ahead of the inserts, so it is the first command in the
            // list SaveMaster receives.
            list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.DeleteProcessRateMaster,
                new QueryParamML(ParamTypeML.DateTime, EffectiveFrom),
                new QueryParamML(ParamTypeML.GUID, OperationID)
                ));

            try
            {
                foreach (LANRERIAWebProcessRateDetailInfo info in info_list)
                {
                    //save detail
                    list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.SaveProcessRateMaster,
                        new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.DateTime, EffectiveFrom),
                        new QueryParamML(ParamTypeML.GUID, info.Party.id),
                        new QueryParamML(ParamTypeML.GUID, null),
                        new QueryParamML(ParamTypeML.Decimal, info.Rate),
                        new QueryParamML(ParamTypeML.Decimal, 0),
                        new QueryParamML(ParamTypeML.Decimal, 0),
                        new QueryParamML(ParamTypeML.Decimal, 0),
                        new QueryParamML(ParamTypeML.Decimal, 0),
                        new QueryParamML(ParamTypeML.Decimal, 0),
                        new QueryParamML(ParamTypeML.Int, info.ConsumableInclusive ? 1 : 0),
                        new QueryParamML(ParamTypeML.GUID, OperationID)
                        ));
                }
                // A fresh common info with NewMode set, and null authorisation data, are what this
                // detail-only save passes to the shared SaveMaster.
                LANRERIAWebMasterCommonInfo newCommonInfo = new LANRERIAWebMasterCommonInfo();
                newCommonInfo.NewMode = true;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, newCommonInfo, null, list);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
            #endregion
        }

        /// <summary>
        /// Saves conversion rates from CurrencyID for one date after a delete for that currency and
        /// date. Unlike the other methods here, it writes the list through SetData instead of
        /// SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CurrencyConversionRate(APIExtendedData apiData, string EffectiveFrom, string CurrencyID, List<LANRERIAWebCurrencyConversionRateInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string errorString = string.Empty;

            #region Details
            list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.DeleteMstCurrencyRate,
                new QueryParamML(ParamTypeML.GUID, CurrencyID),
                new QueryParamML(ParamTypeML.DateTime, EffectiveFrom)
                ));

            try
            {
                foreach (LANRERIAWebCurrencyConversionRateInfo info in info_list)
                {
                    // Entries with an unusable target currency id or a zero rate are skipped, so
                    // the delete above removes them and nothing re-adds them.
                    if (!LANRERIAValidateData.IsValidGUID(info.Currency.id) || info.Rate == 0) { continue; }
                    //save detail
                    list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMstCurrencyRateMaster,
                        new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.GUID, CurrencyID),
                        new QueryParamML(ParamTypeML.GUID, info.Currency.id),
                        new QueryParamML(ParamTypeML.Decimal, info.Rate),
                        new QueryParamML(ParamTypeML.DateTime, EffectiveFrom)
                        ));
                }
                // The SetData result is passed through ReturnWithQuery, the same wrapper used for
                // the error results.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, list));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
            #endregion
        }

        /// <summary>
        /// Saves ledger-based depreciation rates for one effective date: it deletes that date's
        /// rows, then queues one row per usable entry with four rate values.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_LedgerBasedDepreciationRate(APIExtendedData apiData, string EffectiveFrom, List<LANRERIAWebDepreciationRateDetailInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string errorString = string.Empty;

            #region Details
            list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.DeleteMstDepreciationRate,
                new QueryParamML(ParamTypeML.DateTime, EffectiveFrom)
                ));

            try
            {
                foreach (LANRERIAWebDepreciationRateDetailInfo info in info_list)
                {
                    // An entry is kept only if its GL id is valid and any of its four rates is
                    // non-zero. For example, IT_SLM 0, IT_WDM 15, CA_SLM 0 and CA_WDM 0 is saved,
                    // while all zeros is skipped.
                    if (!LANRERIAValidateData.IsValidGUID(info.GL.id) || (info.IT_SLM == 0 && info.IT_WDM == 0 && info.CA_SLM == 0 && info.CA_WDM == 0)) { continue; }
                    //save detail
                    list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMstDepreciationRate,
                        new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.GUID, info.GL.id),
                        new QueryParamML(ParamTypeML.Decimal, info.IT_SLM),
                        new QueryParamML(ParamTypeML.Decimal, info.IT_WDM),
                        new QueryParamML(ParamTypeML.Decimal, info.CA_SLM),
                        new QueryParamML(ParamTypeML.Decimal, info.CA_WDM),
                        new QueryParamML(ParamTypeML.DateTime, EffectiveFrom)
                        ));
                }
                LANRERIAWebMasterCommonInfo newCommonInfo = new LANRERIAWebMasterCommonInfo();
                newCommonInfo.NewMode = true;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, newCommonInfo, null, list);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
            #endregion
        }

        /// <summary>
        /// Queues one daily sales limit row per party for the date, with no preceding delete and no
        /// filtering of entries. An empty list reaches SaveMaster with no commands.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PartyDailySalesLimit(APIExtendedData apiData, string EffectiveFrom, List<LANRERIAWebPartyDailySalesLimitDetailInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string errorString = string.Empty;

            #region Details
            try
            {
                foreach (LANRERIAWebPartyDailySalesLimitDetailInfo info in info_list)
                {
                    list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.SavePartyDailySalesLimit,
                        new QueryParamML(ParamTypeML.DateTime, EffectiveFrom),
                        new QueryParamML(ParamTypeML.GUID, info.Party.id),
                        new QueryParamML(ParamTypeML.Decimal, info.Sales)
                        ));
                }

                LANRERIAWebMasterCommonInfo newCommonInfo = new LANRERIAWebMasterCommonInfo();
                newCommonInfo.NewMode = true;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, newCommonInfo, null, list);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
            #endregion
        }

        /// <summary>
        /// Queues one UpdatePressRate command per listed press and passes the rate as an Int
        /// parameter. It saves through the same new-mode common info as the other detail methods.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PrintingPressCartageRate(APIExtendedData apiData, List<LANRERIAWebPrintingPressCartageRateDetailInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string errorString = string.Empty;

            #region Details
            try
            {
                foreach (LANRERIAWebPrintingPressCartageRateDetailInfo info in info_list)
                {
                    list.Add(new SetDataInfo(DatabaseType.MasterSQL, FCADBQueries.LANRERIASetQuerySubType.UpdatePressRate,
                        new QueryParamML(ParamTypeML.GUID, info.Press.id),
                        new QueryParamML(ParamTypeML.Int, info.Rate)
                        ));
                }

                LANRERIAWebMasterCommonInfo newCommonInfo = new LANRERIAWebMasterCommonInfo();
                newCommonInfo.NewMode = true;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, newCommonInfo, null, list);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
            #endregion
        }
    }
}
