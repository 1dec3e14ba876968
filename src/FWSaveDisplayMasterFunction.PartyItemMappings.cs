/*
 * Builds batched database write requests for the master mapping screens: key ratios,
 * sales/purchase GL mappings per item, party-brand salesman or agent mappings, item stock-level
 * mappings, item tax codes, brand-wise credit limits, delivery addresses and unit conversions.
 * Each method returns InvalidInput when its main argument is null, then collects SetDataInfo
 * entries in one list. In most of them a delete scoped by a criteria string comes first, followed
 * by one save entry per input row. The finished list goes either to SaveMaster or to SetData,
 * whose result is wrapped by ReturnWithQuery. Comma-separated ID strings become quoted IN lists
 * through EscapeSqlLiteral, and group or subgroup selections are expanded into single items by
 * querying MstItem before the save entries are built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LANRERIAIntUtility;
using Newtonsoft.Json;
using Integration;
using static LANRERIAIntUtility.LANRERIAWebRootFunctions;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Transactions;
using LANRERIAIntUserControl;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Saves one key ratio as a single SaveKeyRatio entry. The entry holds the ratio's ID,
        /// name, alias, type ID and calculation, plus the KeyRatioMaster menu value as an integer.
        /// No delete step is added. A null info returns InvalidInput before any database work, and
        /// any exception while building or saving becomes an Undefined result that carries the
        /// exception text.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_KeyRatioMaster(APIExtendedData apiData, LANRERIAWebKeyRatioMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // This runs before any property is read, so every parameter below gets the defaulted,
            // cleaned values rather than the raw input.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Error"); List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveKeyRatio,
                    new QueryParamML(ParamTypeML.UniqueIdentifier, info.ID),
                    new QueryParamML(ParamTypeML.String, info.Name),
                    new QueryParamML(ParamTypeML.String, info.Alias),
                    new QueryParamML(ParamTypeML.UniqueIdentifier, info.KeyRatioTypeID),
                    new QueryParamML(ParamTypeML.String, info.Calculation),
                    new QueryParamML(ParamTypeML.Int32, (int)LANRERIAMenuMaster.KeyRatioMaster)));

                // SaveMaster receives the ratio's own ID with NewMode set to true. The mapping
                // methods further down pass an empty or unassigned ID with NewMode false.
                LANRERIAWebMasterCommonInfo mci = new LANRERIAWebMasterCommonInfo(); mci.ID = info.ID; mci.NewMode = true;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, mci, null, setDataInfoList);
            }
            catch (Exception ex)
            {
                // The exception message becomes the error text of an Undefined result, and that
                // result is passed through ReturnWithQuery like a normal SetData result.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, ex.Message));
            }
        }

        /// <summary>
        /// Replaces sales/purchase GL mappings. A delete scoped by the filter is queued first, and
        /// then SaveItemGL rows are queued per item. Filter.ItemLevel decides whether each input
        /// row's Item.id names a group, a subgroup or a single item. Group and subgroup rows are
        /// expanded into one save per member item, so one input row can produce many saves.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_SalesPurchaseGLMappingMaster(APIExtendedData apiData, 
            LANRERIAWebSPGLMappingInfoWithFilter info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Error"); List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                // The criteria string built from the filter limits the delete. That delete is
                // queued ahead of every save entry.
                string itemCriteria = GetCritForSPGLSetting(info.Filter);
                setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.DeleteMapItemGLMapNew,
                    new QueryParamML(ParamTypeML.Criteria, itemCriteria)));

                // At group level, every item whose subgroup belongs to the group gets the same map
                // master, GL, SL, return GL, return SL and mapping type. For example, a group of 3
                // items spread over 2 subgroups produces 3 SaveItemGL entries for that input row.
                if (info.Filter.ItemLevel == LANRERIAItemLevel.Group)
                {
                    foreach (LANRERIAWebSPGLMappingInfo item_info in info.info_list)
                    {
                        // The WHERE clause tests a column of the outer-joined MstItemSubGroup. An
                        // item with no subgroup therefore has a null GroupID and never matches.
                        // The group ID is escaped before it is placed inside the quotes.
                        DataSet ds_items = FWDataFunctions.GetMiscData("select MstItem.ID " +
                    " From MstItem " +
                    " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                    " Where MstItemSubGroup.GroupID = '" + EscapeSqlLiteral(item_info.Item.id) + "' ", apiData.db_name, out error, true);
                        // A group whose lookup does not give a valid data set adds no entries, and
                        // the loop moves on to the next input row instead of stopping.
                        if (LANRERIAValidateData.IsNotValidDataSet(ds_items))
                            continue;

                        foreach (DataRow dr_item in ds_items.Tables[0].Rows)
                        {
                            setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveItemGL,
                                new QueryParamML(ParamTypeML.UniqueIdentifier, dr_item["ID"]),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.MapMaster.id),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.GL.id),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.SL.id),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.ReturnGL.id),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.ReturnSL.id),
                                new QueryParamML(ParamTypeML.Int32, (int)item_info.GLMappingType),
                                new QueryParamML(ParamTypeML.String, item_info.GLMappingTypeName)));
                        }
                    }
                }
                else if (info.Filter.ItemLevel == LANRERIAItemLevel.SubGroup)
                {
                    // At subgroup level, items are matched directly on MstItem.SubGroupID, so no
                    // join is needed.
                    foreach (LANRERIAWebSPGLMappingInfo item_info in info.info_list)
                    {
                        DataSet ds_items = FWDataFunctions.GetMiscData("select MstItem.ID " +
                    " From MstItem " +
                    " Where MstItem.SubGroupID = '" + EscapeSqlLiteral(item_info.Item.id) + "' ", apiData.db_name, out error, true);
                        // A subgroup with no valid result set is skipped in the same way as an
                        // empty group.
                        if (LANRERIAValidateData.IsNotValidDataSet(ds_items))
                            continue;

                        foreach (DataRow dr_item in ds_items.Tables[0].Rows)
                        {
                            setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveItemGL,
                                new QueryParamML(ParamTypeML.UniqueIdentifier, dr_item["ID"]),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.MapMaster.id),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.GL.id),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.SL.id),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.ReturnGL.id),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.ReturnSL.id),
                                new QueryParamML(ParamTypeML.Int32, (int)item_info.GLMappingType),
                                new QueryParamML(ParamTypeML.String, item_info.GLMappingTypeName)));
                        }
                    }
                }
                else
                {
                    // For any other item level, Item.id is used as the item ID with no lookup, so
                    // each input row gives exactly one save entry.
                    foreach (LANRERIAWebSPGLMappingInfo item_info in info.info_list)
                    {
                        setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveItemGL,
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.Item.id),
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.MapMaster.id),
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.GL.id),
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.SL.id),
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.ReturnGL.id),
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.ReturnSL.id),
                            new QueryParamML(ParamTypeML.Int32, (int)(item_info.GLMappingType)),
                            new QueryParamML(ParamTypeML.String, item_info.GLMappingTypeName)));
                    }
                }

                // The delete and all saves are sent in one SetData call, in the order they were
                // added.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setDataInfoList));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, ex.Message));
            }
        }

        /// <summary>
        /// Replaces party-brand salesman or agent mappings. It deletes the rows that match the
        /// mapping kind and the optional party and brand filters, then queues one
        /// SavePartyBrandSalesmanMapping entry per row. The batch is saved through SaveMaster. An
        /// empty info_list still queues the delete, so the matched mappings are removed and none
        /// are added.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PartyBrandSalesman_AgentMapping(APIExtendedData apiData, 
            LANRERIAMenuMaster MasterType, int partySubParty, string PartyIDs, string SubPartyIDs, string BrandIDs, 
            PartyBrandMappingWith mappingWith, List<LANRERIAWebPartySalesmanMappingInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Error"); List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                // The salesman mapping screen always uses the Salesman kind, whatever value the
                // caller passed. The override applies to both the delete criterion and every saved
                // row.
                if (MasterType == LANRERIAMenuMaster.BPSalesmanMapping)
                    mappingWith = PartyBrandMappingWith.Salesman;
                
                // For an int-backed enum, GetHashCode returns the underlying value, so this
                // matches the (int)mappingWith stored below. ISNULL makes rows with a null
                // SalesmanAgent count as 0.
                string crit = " And ISNULL(SalesmanAgent, 0) = " + mappingWith.GetHashCode();

                string str = string.Empty;
                // A partySubParty of 0 selects PartyIDs, and any other value selects SubPartyIDs.
                if (partySubParty == 0) // Party
                    str = PartyIDs;
                else
                    str = SubPartyIDs;
                // For example, "p1,p2" becomes " And PartyID IN ('p1','p2')". Quotes are doubled
                // before the commas are replaced, so the quotes added around each element are not
                // doubled themselves. "a'b,c" turns into 'a''b','c'.
                if (!string.IsNullOrWhiteSpace(str))
                    crit += " And PartyID IN ('" + EscapeSqlLiteral(str).Replace(",", "','") + "')";

                // A blank BrandIDs adds no brand condition, so the delete covers all brands for
                // the selected parties and mapping kind.
                str = BrandIDs;
                if (!string.IsNullOrWhiteSpace(str))
                    crit += " And BrandID IN ('" + EscapeSqlLiteral(str).Replace(",", "','") + "')";

                setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.DeletePartyBrandSalesmanMapping,
                    new QueryParamML(ParamTypeML.Criteria, crit)));

                foreach (LANRERIAWebPartySalesmanMappingInfo item_info in info_list)
                {
                    // Each row stores its party or sub-party ID, brand, salesman or agent ID, and
                    // the kind value used in the delete criterion.
                    setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SavePartyBrandSalesmanMapping,
                    new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.PartySubPartyID),
                    new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.BrandID),
                    new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.SalesmanAgent.id),
                    new QueryParamML(ParamTypeML.Int32, (int)mappingWith)));
                }

                // SaveMaster receives an empty ID with NewMode false, because this batch does not
                // belong to one master record.
                LANRERIAWebMasterCommonInfo mci = new LANRERIAWebMasterCommonInfo(); mci.ID = ""; mci.NewMode = false;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, mci, null, setDataInfoList);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, ex.Message));
            }
        }

        /// <summary>
        /// Replaces item minimum and reorder level mappings. It builds an item criterion from the
        /// filter, adds a branch or warehouse condition when company settings call for one, and
        /// queues the delete. Save entries then follow, expanded by Filter.ItemLevel like the GL
        /// mapping method. All entries go through SetData in one call.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemLevelMapping(APIExtendedData apiData, LANRERIAWebInputForItemLevelMapping filter, 
            List<LANRERIAWebItemLevelMappingInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Error"); List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();
            string error = string.Empty;

            // The division setup is read before the try block, so any exception here is not turned
            // into a result by this method's catch. A non-blank error text returns an Undefined
            // result and adds no entries.
            var companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error);
            if (!string.IsNullOrWhiteSpace(error))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, error));

            try
            {
                // Only the first non-blank ID list is used, in the order item IDs, then subgroup
                // IDs, then group IDs. If all three are blank, the criterion stays empty at this
                // point.
                string crit = string.Empty;
                string ids = string.Empty;
                // For Update
                if (!string.IsNullOrWhiteSpace(filter.ItemIDs))
                {
                    ids = filter.ItemIDs;
                    if (!string.IsNullOrWhiteSpace(ids))
                        crit = " And ItemID IN ('" + EscapeSqlLiteral(ids).Replace(",", "','") + "')";
                }
                else if (!string.IsNullOrWhiteSpace(filter.ItemSubGroupIDs))
                {
                    // Subgroup IDs are turned into a subquery over the items in those subgroups,
                    // so the delete still filters on ItemID.
                    ids = filter.ItemSubGroupIDs;
                    if (!string.IsNullOrWhiteSpace(ids))
                        crit = " And ItemID IN (Select MstItem.ID From MstItem LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID Where MstItemSubGroup.ID IN ('" +
                            EscapeSqlLiteral(ids).Replace(",", "','") + "')) ";

                }
                else if (!string.IsNullOrWhiteSpace(filter.ItemGroupIDs))
                {
                    // Group IDs go through the same join as the GL group expansion, so items
                    // without a subgroup are not matched.
                    ids = filter.ItemGroupIDs;
                    if (!string.IsNullOrWhiteSpace(ids))
                        crit = " And ItemID IN (Select MstItem.ID From MstItem LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID Where MstItemSubGroup.GroupID IN ('" +
                            EscapeSqlLiteral(ids).Replace(",", "','") + "')) ";
                }

                // The company's reorder location level decides whether the delete is also limited
                // to a branch or warehouse.
                var worningSettingLevel = companyDivisionSetup.Inventory.MinimunReorderLocationLevel;
                switch (worningSettingLevel)
                {
                    // At branch and warehouse level, the comma-separated BranchWarehouseID is
                    // added as a MapMasterID IN list. If it is blank, nothing is added.
                    case LANRERIAMinimumReOrderLevel.BranchLevel:
                    case LANRERIAMinimumReOrderLevel.WarehouseLevel:
                        ids = filter.BranchWarehouseID;
                        if (!string.IsNullOrWhiteSpace(ids))
                            crit += " And MapMasterID IN ('" + EscapeSqlLiteral(ids).Replace(",", "','") + "')";
                        break;
                    // At sub-item and company level the criterion is left as it is. Any level not
                    // listed also falls out of the switch without a condition.
                    case LANRERIAMinimumReOrderLevel.SubItemLevel:
                    case LANRERIAMinimumReOrderLevel.CompanyLevel:
                        break;
                }

                setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.DeleteMapItemStockLevelMapping,
                    new QueryParamML(ParamTypeML.Criteria, crit)));

                // For Save
                if (filter.ItemLevel == LANRERIAItemLevel.Group)
                {
                    // Each group row is expanded to its member items, and every item gets the
                    // row's map master, minimum level, reorder level and sub-item. The fourth and
                    // fifth parameters are always 0 and an empty string.
                    foreach (LANRERIAWebItemLevelMappingInfo item_info in info_list)
                    {
                        DataSet ds = FWDataFunctions.GetMiscData("Select MstItem.ID" +
                        " From MstItem " +
                        " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                        " Where MstItemSubGroup.GroupID = '" + EscapeSqlLiteral(item_info.Group.id) + "'", apiData.db_name, out error, true);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveItemLevelMapping,
                                new QueryParamML(ParamTypeML.UniqueIdentifier, dr["ID"]),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.MapMaster.id),
                                new QueryParamML(ParamTypeML.Double, item_info.MinimumLevel),
                                new QueryParamML(ParamTypeML.Double, item_info.ReOrderLevel),
                                new QueryParamML(ParamTypeML.Int32, 0),
                                new QueryParamML(ParamTypeML.String, ""),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.SubItem.id)));
                        }
                    }
                }
                else if (filter.ItemLevel == LANRERIAItemLevel.SubGroup)
                {
                    foreach (LANRERIAWebItemLevelMappingInfo item_info in info_list)
                    {
                        // Subgroup rows are matched directly on MstItem.SubGroupID. The same fixed
                        // 0 and empty string are stored.
                        DataSet ds = FWDataFunctions.GetMiscData("Select ID From MstItem Where SubGroupID = '" + EscapeSqlLiteral(item_info.SubGroup.id) + "'", apiData.db_name, out error, true);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveItemLevelMapping,
                                new QueryParamML(ParamTypeML.UniqueIdentifier, dr["ID"]),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.MapMaster.id),
                                new QueryParamML(ParamTypeML.Double, item_info.MinimumLevel),
                                new QueryParamML(ParamTypeML.Double, item_info.ReOrderLevel),
                                new QueryParamML(ParamTypeML.Int32, 0),
                                new QueryParamML(ParamTypeML.String, ""),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.SubItem.id)));
                        }
                    }
                }
                else
                {
                    // For any other level, Item.id is used directly, giving one save per input
                    // row.
                    foreach (LANRERIAWebItemLevelMappingInfo item_info in info_list)
                    {
                        setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveItemLevelMapping,
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.Item.id),
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.MapMaster.id),
                            new QueryParamML(ParamTypeML.Double, item_info.MinimumLevel),
                            new QueryParamML(ParamTypeML.Double, item_info.ReOrderLevel),
                            new QueryParamML(ParamTypeML.Int32, 0),
                            new QueryParamML(ParamTypeML.String, ""),
                            new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.SubItem.id)));
                    }
                }

                // The delete and all stock-level saves are submitted together through SetData.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setDataInfoList));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, ex.Message));
            }
        }

        /// <summary>
        /// Queues one SaveItemTaxCode entry per row, holding the VAT, CST, with-form, inter-branch
        /// local and central, and import/export tax code IDs. It also adds a DeleteItemTaxCode
        /// entry with no parameters, and the batch goes to SaveMaster with an empty ID and NewMode
        /// false.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemTaxCodeBranchMapping(APIExtendedData apiData, List<LANRERIAWebItemTaxcodeMappingInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Error"); List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                foreach (LANRERIAWebItemTaxcodeMappingInfo item_info in info_list)
                {
                    // Type is stored twice, once as its hash code in an Int32 parameter and once
                    // as its string form.
                    setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveItemTaxCode,
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.ItemID),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.MapMasterID),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.TaxCodeIDVat),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.TaxCodeIDCST),
                        new QueryParamML(ParamTypeML.Int32, item_info.Type.GetHashCode()),
                        new QueryParamML(ParamTypeML.String, item_info.Type.ToString()),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.TaxCodeIDVatWithForm),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.TaxCodeIDCSTWithForm),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.TaxCodeIBTLocalID),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.TaxCodeIBTCentralID),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.TaxCodeImportExportID)));
                }

                setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.DeleteItemTaxCode));

                LANRERIAWebMasterCommonInfo mci = new LANRERIAWebMasterCommonInfo(); mci.ID = ""; mci.NewMode = false;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, mci, null, setDataInfoList);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, ex.Message));
            }
        }

        /// <summary>
        /// Replaces brand-wise credit limits. It deletes rows that match the party or sub-party
        /// filter and the optional brand filter, then queues one SaveBPBrandCreditLimit entry per
        /// row. The batch is saved through SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BPBrandWiseCreditLimit(APIExtendedData apiData, LANRERIAMenuMaster MasterType, int partySubParty, string PartyIDs, string SubPartyIDs,
            string BrandIDs, List<LANRERIAWebBPBrandWiseCreditLimitInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Error"); List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                string crit = string.Empty;

                string ids = string.Empty;
                // A partySubParty of 0 filters the PartyID column by PartyIDs. Any other value
                // filters the SubPartyID column by SubPartyIDs.
                if (partySubParty == 0) // Party
                {
                    ids = PartyIDs;
                    if (!string.IsNullOrWhiteSpace(ids))
                        crit += " And PartyID IN ('" + EscapeSqlLiteral(ids).Replace(",", "','") + "')";
                }
                else
                {
                    ids = SubPartyIDs;
                    if (!string.IsNullOrWhiteSpace(ids))
                        crit += " And SubPartyID IN ('" + EscapeSqlLiteral(ids).Replace(",", "','") + "')";
                }

                ids = BrandIDs;
                if (!string.IsNullOrWhiteSpace(ids))
                    crit += " And BrandID IN ('" + EscapeSqlLiteral(ids).Replace(",", "','") + "')";

                // If every ID list is blank, the criterion is empty and the delete is queued with
                // no extra condition.
                setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.DeletePartyBrandCreditLimit,
                    new QueryParamML(ParamTypeML.Criteria, crit)));

                foreach (LANRERIAWebBPBrandWiseCreditLimitInfo item_info in info_list)
                {
                    // Each row gets a new Guid, so saved rows take fresh IDs on every save. Limits
                    // are passed as Double and the credit and grace days as Int32.
                    setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveBPBrandCreditLimit,
                        new QueryParamML(ParamTypeML.UniqueIdentifier, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.PartyID),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.SubPartyID),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.BrandID),
                        new QueryParamML(ParamTypeML.Double, item_info.CreditLimit),
                        new QueryParamML(ParamTypeML.Double, item_info.MaxLimit),
                        new QueryParamML(ParamTypeML.Int32, item_info.CreditDays),
                        new QueryParamML(ParamTypeML.Int32, item_info.GraceDays)));
                }

                LANRERIAWebMasterCommonInfo mci = new LANRERIAWebMasterCommonInfo(); mci.ID = ""; mci.NewMode = false;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, mci, null, setDataInfoList);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, ex.Message));
            }
        }

        /// <summary>
        /// Replaces party-brand delivery addresses. It deletes by the party or sub-party list and
        /// the brand list, then queues one save per row with a new Guid. The batch is saved through
        /// SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PartyBrandDeliveryAddressMapping(APIExtendedData apiData, LANRERIAMenuMaster MasterType, int partySubParty, string PartyIDs, string SubPartyIDs,
            string BrandIDs, List<LANRERIAWebPartyBrandDeliveryAddressMappingInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Error"); List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                string crit = string.Empty;

                string ids = string.Empty;
                // A partySubParty of 0 selects PartyIDs, and any other value selects SubPartyIDs.
                // The chosen list is matched against PartyID below.
                if (partySubParty == 0) // Party
                    ids = PartyIDs;
                else
                    ids = SubPartyIDs;
                if (!string.IsNullOrWhiteSpace(ids))
                    crit += " And PartyID IN ('" + EscapeSqlLiteral(ids).Replace(",", "','") + "')";

                ids = BrandIDs;
                if (!string.IsNullOrWhiteSpace(ids))
                    crit += " And BrandID IN ('" + EscapeSqlLiteral(ids).Replace(",", "','") + "')";

                setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.DeletePartyBrandDeliveryAddressMapping,
                    new QueryParamML(ParamTypeML.Criteria, crit)));

                foreach (LANRERIAWebPartyBrandDeliveryAddressMappingInfo item_info in info_list)
                {
                    // The address is stored as a plain string next to the party and brand IDs of
                    // that row.
                    setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SavePartyBrandDeliveryAddressMapping,
                        new QueryParamML(ParamTypeML.UniqueIdentifier, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.PartyID),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.BrandID),
                        new QueryParamML(ParamTypeML.String, item_info.DeliveryAddress)));
                }

                // Only NewMode is set here, so ID keeps whatever value the constructor gives it.
                LANRERIAWebMasterCommonInfo mci = new LANRERIAWebMasterCommonInfo(); mci.NewMode = false;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, mci, null, setDataInfoList);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, ex.Message));
            }
        }

        /// <summary>
        /// Replaces item unit conversions. A DeleteMstItemUnitConversionNew entry with no criteria
        /// is queued first, then one save per row with its two unit IDs and conversion factor. The
        /// batch goes through SetData.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UnitConversion(APIExtendedData apiData, List<LANRERIAWebUnitConversionInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Error"); List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                // For Save
                setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemUnitConversionNew));
                foreach (LANRERIAWebUnitConversionInfo item_info in info_list)
                {
                    // Each row is cleaned just before its parameters are read. This changes the
                    // caller's objects in place.
                    item_info.SetDefaultValuesAndCleanData();
                    setDataInfoList.Add(new SetDataInfo(DatabaseType.FWMasterDb, FCADBQueries.LANRERIASetQuerySubType.SaveMstItemUnitConversionNew,
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.ID),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.Unit1.id),
                        new QueryParamML(ParamTypeML.UniqueIdentifier, item_info.Unit2.id),
                        new QueryParamML(ParamTypeML.Double, item_info.ConvFactor)));
                }

                // An empty info_list still sends the parameterless delete on its own.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setDataInfoList));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, ex.Message));
            }
        }

        /// <summary>
        /// Prepares a value for use inside a single-quoted SQL literal. It converts the value to a
        /// string, which gives an empty string for null, and doubles every single quote. For
        /// example, O'Neil becomes O''Neil. Callers must add the surrounding quotes themselves, and
        /// they must split comma lists only after calling this.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
