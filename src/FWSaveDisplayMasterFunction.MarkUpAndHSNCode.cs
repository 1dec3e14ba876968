/*
 * Turns posted master records (markup/markdown, operation specification templates, value-based QC
 * parameters, trading promotions, HSN codes, ledger groups and narrations) into ordered lists of
 * SetDataInfo query entries and sends each list in a single call. Every method rejects a null
 * input first, then adds the header entry before its detail or mapping entries, because the
 * delete-then-insert patterns below depend on the list order. Most lists end in
 * LANRERIAWebSaveDisplayCommonFunction.SaveMaster with the record's CommonInfo; the operation
 * specification and QC parameter lists go straight to LANRERIAWebDataUtility.SetData. Enum fields
 * are sent as their underlying numbers through GetHashCode, and booleans as 1 or 0. Any exception
 * is turned into an Error result carrying its message through FWUtilityFunction.ReturnWithQuery.
 */
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        #region POSMarkUpMarkDownMaster
        /// <summary>
        /// Saves a markup or markdown header together with its changed detail rows through
        /// SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_POSMarkUpMarkDownMaster(APIExtendedData apiData, LANRERIAWebPOSMarkUpMarkDownMasterInfo info)
        {
            // A null info returns InvalidInput directly, before cleanup or any query is built, and
            // this result does not pass through ReturnWithQuery as the catch path does.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            // Defaults and cleanup run before any field is read into query parameters.
            info.SetDefaultValuesAndCleanData();

            // Entries are added in the order they should run: the header first, then one entry for
            // each changed detail row. SaveMaster receives the whole list at the end.
            List<SetDataInfo> SaveDataList = new List<SetDataInfo>();
            LANRERIAServiceRetObject retData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string errStr = string.Empty;
            try
            {
                // Parameters are positional, so their order must match SaveMarkUpMarkDown.
                // Inactive becomes 1 or 0 and MasterType becomes its enum number. The division
                // comes from the request's apiData, not from info, so a client cannot pick a
                // division through the posted body.
                SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMarkUpMarkDown,
                                        new QueryParamML[] {
                                            new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Name),
                                            new QueryParamML(ParamTypeML.Int, (info.CommonInfo.Inactive ? 1 : 0)),
                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Code.CombineVoucherNumber),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Code.Prefix),
                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                                            new QueryParamML(ParamTypeML.DateTime, info.Date),
                                            new QueryParamML(ParamTypeML.CHAR, info.BranchID),
                                            new QueryParamML(ParamTypeML.CHAR, apiData.division_id),
                                            new QueryParamML(ParamTypeML.DateTime, info.ValidFrom),
                                            new QueryParamML(ParamTypeML.DateTime, info.ValidUpto),
                                            new QueryParamML(ParamTypeML.CHAR, info.BrandID)
                                })
                            );

                // Only detail rows marked New, Modified or Deleted produce a query; other statuses
                // add nothing.
                foreach (var dt in info.Detail)
                {
                    // Each row's status decides which query subtype it gets. The three query kinds
                    // share the same nine-parameter layout, so the positions must stay the same in
                    // all of them.
                    switch (dt.RowStatus)
                    {
                        // Unchanged rows are skipped so they are not written again.
                        case LANRERIARowStatus.Neutral:
                            continue;

                        // A modified row keeps its own ID so the update targets the existing
                        // detail record.
                        case LANRERIARowStatus.Modified:
                            // dt.ID is the first parameter here, where the New case puts a new
                            // Guid, so UpdateMarkUpMarkDownDetail can find the stored row. The
                            // header ID comes second and ties the row to this markup.
                            SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.UpdateMarkUpMarkDownDetail,
                                new QueryParamML[] {
                                        new QueryParamML(ParamTypeML.CHAR, dt.ID),
                                        new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                        new QueryParamML(ParamTypeML.CHAR, dt.Item.id),
                                        new QueryParamML(ParamTypeML.CHAR, dt.SubItem.id),
                                        new QueryParamML(ParamTypeML.CHAR, dt.UPC.id),
                                        new QueryParamML(ParamTypeML.Number, dt.SalesRate),
                                        new QueryParamML(ParamTypeML.Int, dt.Defective.GetHashCode()),
                                        new QueryParamML(ParamTypeML.Nvarchar, dt.Remark),
                                        new QueryParamML(ParamTypeML.Nvarchar, dt.IDMark1)
                                    }
                            ));
                            // Breaks out of the switch only; the foreach goes on to the next
                            // detail row.
                            break;

                        // A new row gets a freshly generated ID here; any ID sent by the client
                        // for a new row is not used.
                        case LANRERIARowStatus.New:
                            // Each New row gets its own Guid. Two new rows for the same item and
                            // UPC therefore become two separate detail records, because nothing
                            // here checks for duplicates.
                            SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMarkUpMarkDownDetail,
                                new QueryParamML[] {
                                        new QueryParamML(ParamTypeML.CHAR, Guid.NewGuid()),
                                        new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                        new QueryParamML(ParamTypeML.CHAR, dt.Item.id),
                                        new QueryParamML(ParamTypeML.CHAR, dt.SubItem.id),
                                        new QueryParamML(ParamTypeML.CHAR, dt.UPC.id),
                                        new QueryParamML(ParamTypeML.Number, dt.SalesRate),
                                        new QueryParamML(ParamTypeML.Int, dt.Defective.GetHashCode()),
                                        new QueryParamML(ParamTypeML.Nvarchar, dt.Remark),
                                        new QueryParamML(ParamTypeML.Nvarchar, dt.IDMark1)
                                    }
                        ));
                        break;

                        // A Deleted row queues DeleteMarkUpMarkDownDetail with the header ID and
                        // the row's item, sub item, UPC, rate, defective flag and remarks, in the
                        // same positions as the other two cases.
                        case LANRERIARowStatus.Deleted:
                            SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.DeleteMarkUpMarkDownDetail,
                                new QueryParamML[] {
                                        new QueryParamML(ParamTypeML.CHAR, Guid.NewGuid()),
                                        new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                        new QueryParamML(ParamTypeML.CHAR, dt.Item.id),
                                        new QueryParamML(ParamTypeML.CHAR, dt.SubItem.id),
                                        new QueryParamML(ParamTypeML.CHAR, dt.UPC.id),
                                        new QueryParamML(ParamTypeML.Number, dt.SalesRate),
                                        new QueryParamML(ParamTypeML.Int, dt.Defective.GetHashCode()),
                                        new QueryParamML(ParamTypeML.Nvarchar, dt.Remark),
                                        new QueryParamML(ParamTypeML.Nvarchar, dt.IDMark1)
                                    }
                        ));
                        break;
                        // Any status other than New, Modified, Deleted or Neutral adds no entry
                        // either, so such a row is left untouched in storage.
                        default:
                            break;
                    }
                }

                // No authorization info is passed for this master.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, SaveDataList);
            }
            catch (Exception ex)
            {
                // Any exception raised inside the try, including one thrown by SaveMaster, becomes
                // an Error result with only the exception message. If it is thrown while the list
                // is being built, SaveMaster is never called.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

        }
        #endregion

        #region OperationSpecificationTemplate
        /// <summary>
        /// Rebuilds the control and dependency definitions of one operation from the posted lists,
        /// keyed by OperationID. The record has no CommonInfo, so the list goes straight to
        /// SetData.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_OperationSpecificationTemplate(APIExtendedData apiData, LANRERIAWebOperationSpecificationMasterInfo info)
        {
            // Null input returns InvalidInput before anything is queued, so no delete runs for the
            // operation.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            // Cleanup runs before the delete and the insert entries read OperationID and the
            // detail lists.
            info.SetDefaultValuesAndCleanData();

            List<SetDataInfo> SaveDataList = new List<SetDataInfo>();
            LANRERIAServiceRetObject retData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string errStr = string.Empty;
            try
            {
                // The delete is queued before the inserts, so the existing control rows for this
                // operation are replaced in full; moving it after the loop would also wipe the
                // newly added rows.
                SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.DeleteMstOperationSpecification,
                            new QueryParamML[] {
                                new QueryParamML(ParamTypeML.CHAR, info.OperationID)
                            }));
                // Serial numbers advance only for rows that are kept, so blank rows leave no gaps:
                // descriptions "A", "", "B" are saved as 1 and 2.
                var sNo = 1;
                // Rows are handled in list order, and that order fixes the serial numbers they
                // receive.
                foreach (var dt in info.ControlDetail)
                {
                    // A row with no valid description is dropped and is not saved.
                    if (!LANRERIAValidateData.IsValidString(dt.Description))
                        continue;
                    // ColSpan below 1 is raised to 1, so 0 or -2 is saved as 1 and 3 stays 3. Each
                    // control row gets a new Guid because all old rows were deleted above.
                    SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMstOperationSpecification,
                            new QueryParamML[] {
                                    new QueryParamML(ParamTypeML.CHAR, Guid.NewGuid()),
                                    new QueryParamML(ParamTypeML.CHAR, info.OperationID),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.Group),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.Description),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.Name),
                                    new QueryParamML(ParamTypeML.Int, sNo++),
                                    new QueryParamML(ParamTypeML.Int, dt.InputType.GetHashCode()),
                                    new QueryParamML(ParamTypeML.Int, dt.MaxLength),
                                    new QueryParamML(ParamTypeML.Int, dt.DecimalPoints),
                                    new QueryParamML(ParamTypeML.Int, dt.ListType.GetHashCode()),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.ComboItems),
                                    new QueryParamML(ParamTypeML.Int, (dt.ColSpan < 1 ? 1 : dt.ColSpan))
                                }));
                }
                // Dependencies are cleared and rebuilt the same way as the controls, delete first
                // then insert.
                SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.DeleteMstOperationSpecificationDependancy,
                            new QueryParamML[] {
                                new QueryParamML(ParamTypeML.CHAR, info.OperationID)
                            }));
                // Dependency rows have no description check, so every posted row is inserted. An
                // empty list leaves the operation with no dependencies after the delete.
                foreach (var dt in info.DependancyDetail)
                {
                    // OperationID is the last parameter here, where it is the second in the
                    // control insert. The positions must match
                    // SaveMstOperationSpecificationDependancy.
                    SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMstOperationSpecificationDependancy,
                            new QueryParamML[] {
                                    new QueryParamML(ParamTypeML.CHAR, Guid.NewGuid()),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.ParentCombo),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.Value),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.ChildControl),
                                    new QueryParamML(ParamTypeML.Int, dt.ControlState.GetHashCode()),
                                    new QueryParamML(ParamTypeML.CHAR, info.OperationID)
                                }));
                }
                // This master is written straight through SetData, without the SaveMaster step
                // that the other masters use.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, SaveDataList));
            }
            catch (Exception ex)
            {
                // An exception while the list is being built means SetData is never called, so
                // neither the deletes nor the inserts are sent.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion



        #region ValueBasedQCParameter
        /// <summary>
        /// Replaces the full set of quality parameters for one item, keyed by ItemID, and sends it
        /// through SetData without SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ValueBasedQCParameter(APIExtendedData apiData, LANRERIAWebValueBasedQCParameterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            // Cleanup runs before ItemID and DetailList are read into parameters.
            info.SetDefaultValuesAndCleanData();

            List<SetDataInfo> SaveDataList = new List<SetDataInfo>();
            LANRERIAServiceRetObject retData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string errStr = string.Empty;
            try
            {
                // All quality parameters of the item are deleted first and the posted list is
                // saved in their place, so a row left out of the request is removed.
                SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.DeleteMstItemQualityParameter,
                            new QueryParamML[] {
                                new QueryParamML(ParamTypeML.CHAR, info.ItemID)
                            }));
                // Numbering counts only rows with a description; skipped rows take no number.
                var sNo = 1;
                // Rows are taken in posted order, which decides the serial numbers: descriptions
                // "Temp", "", "pH" are saved with numbers 1 and 2.
                foreach (var dt in info.DetailList)
                {
                    // Rows with no valid description are neither saved nor numbered.
                    if (!LANRERIAValidateData.IsValidString(dt.Description))
                        continue;
                    // MinValue and MaxValue are sent as Nvarchar text, and no numeric check on
                    // them happens in this method.
                    SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMstItemQualityParameter,
                            new QueryParamML[] {
                                    new QueryParamML(ParamTypeML.CHAR, Guid.NewGuid()),
                                    new QueryParamML(ParamTypeML.CHAR, info.ItemID),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.Description),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.MinValue),
                                    new QueryParamML(ParamTypeML.Nvarchar, dt.MaxValue),
                                    new QueryParamML(ParamTypeML.Int, sNo++)
                                }));
                }
                // The SetData result is passed back through ReturnWithQuery, whether it reports
                // success or failure.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, SaveDataList));
            }
            catch (Exception ex)
            {
                // The caller gets only the exception message as an Error result.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion

        #region TradingPromotionMaster
        /// <summary>
        /// Saves a trading promotion: header, area, party type, branch and division mappings, then
        /// its slab rows, all in one list for SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_TradingPromotionMaster(APIExtendedData apiData, LANRERIAWebTradingPromotionMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            // Cleanup runs before the header, mapping and slab parameters are read.
            info.SetDefaultValuesAndCleanData();
            LANRERIAServiceRetObject retData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> SaveDataList = new List<SetDataInfo>();
            string errStr = string.Empty;
            try
            {
                // The header is queued first, before the mappings and detail rows that refer to
                // its ID.
                SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMstTradingPromtion,
                                        new QueryParamML[] {
                                            new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.Name),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Code.CombineVoucherNumber),
                                            new QueryParamML(ParamTypeML.Int, 0),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Code.Prefix),
                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                                            new QueryParamML(ParamTypeML.DateTime, info.Date),
                                            new QueryParamML(ParamTypeML.Int, info.PromotionFor.GetHashCode()),
                                            new QueryParamML(ParamTypeML.DateTime, info.PeriodFrom),
                                            new QueryParamML(ParamTypeML.DateTime, info.PeriodTo),
                                            new QueryParamML(ParamTypeML.CHAR, info.ItemSetID),
                                            new QueryParamML(ParamTypeML.Int, info.PromotionType.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Int, info.IncentiveTerms.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Int, info.AmountType.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Int, info.QuantityType.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Int, (info.ConsiderReturn ? 1 : 0)),
                                            new QueryParamML(ParamTypeML.Int, (info.ConsiderShortSupply ? 1 : 0)),
                                            new QueryParamML(ParamTypeML.Int, info.ReduceBillDiscount.GetHashCode()),
                                            new QueryParamML(ParamTypeML.CHAR, info.SchemeItem.id)
                                }));
                // Area, party type, branch and division mappings are each saved for the
                // promotion's ID after the header.
                SaveMapping(LANRERIAMappingType.TPARA, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.AreaIDs, SaveDataList);
                // All mapping helpers receive the same SaveDataList, so their entries join the
                // same batch as the header.
                SaveMapping(LANRERIAMappingType.TPPTY, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.PartyTypeIDs, SaveDataList);
                SaveMapping(LANRERIAMappingType.TPBRC, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.BranchIDs, SaveDataList);
                // The division helper also takes apiData, and its argument order differs from
                // SaveMapping: the promotion ID comes before the mapping type.
                SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.TPDIV, info.DivisionIDs, SaveDataList);

                // Slab rows are replaced in full: the old rows are deleted, then every posted slab
                // is inserted again.
                SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.DeleteMstTradingPromtionDetail,
                    new QueryParamML[] {
                            new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID)
                    }));
                // Every posted slab is inserted with no filter. The first amount parameter is
                // always 0 and only UptoAmount and Incentive come from the row, so slabs up to
                // 1000 and up to 5000 both store 0 in that position.
                foreach (var dt in info.Detail)
                {
                    SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMstTradingPromtionDetail,
                            new QueryParamML[] {
                                    new QueryParamML(ParamTypeML.CHAR, Guid.NewGuid()),
                                    new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                    new QueryParamML(ParamTypeML.Number, 0),
                                    new QueryParamML(ParamTypeML.Number, dt.UptoAmount),
                                    new QueryParamML(ParamTypeML.Number, dt.Incentive)
                                }));
                }

                // No authorization info is passed for promotions, so SaveMaster gets null for it.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, SaveDataList);
            }
            catch (Exception ex)
            {
                // Any exception raised inside the try, including one thrown by SaveMaster, is
                // returned as an Error result with its message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

        }
        #endregion

        #region HSNCodeMaster
        /// <summary>
        /// Runs the fullest save sequence in this document: validate, assign the master number, set
        /// the authorization requirement, take the JSON snapshot, queue the header and tax rows,
        /// then call SaveMaster. Unlike the methods above, it does not call
        /// SetDefaultValuesAndCleanData.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_HSNCode(APIExtendedData apiData, LANRERIAWebHSNCodeMasterInfo info)
        {
            // Null input is rejected before validation, so ValidateHSNCodeMaster always receives
            // an object.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            LANRERIAServiceRetObject retData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> SaveDataList = new List<SetDataInfo>();
            string errStr = string.Empty;
            try
            {
                // Any validation result other than OK is returned unchanged. In that case no
                // number is assigned and nothing is queued.
                retData = LANRERIAWebDocumentValidation.ValidateHSNCodeMaster(apiData, info);
                if (retData.ReturnCode != LANRERIAServiceError.OK)
                    return retData;

                // Numbering runs only after validation passes, and it fills info.CommonInfo.Code,
                // which the header parameters and the JSON snapshot below both read.
                retData = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                // If numbering fails, its result is returned as is, and the authorization step and
                // save do not run.
                if (retData.ReturnCode != LANRERIAServiceError.OK)
                    return retData;

                // The same authInfo is handed to SaveMaster, so the requirement set here travels
                // with the save.
                var authInfo = info.InputFor_VoucherAuthorizationInfo();

                // Failure is signalled only through errStr: a non-blank string stops the save with
                // an Error result carrying that text.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out errStr);
                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));
                // Serialized after numbering and the authorization step so the snapshot holds the
                // final code and authorization state.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Parameters are positional for SaveMstCommon. The fifth is always an empty string
                // and the last is always null. GSTType is sent twice, as its number and as its
                // enum name from ToString.
                SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMstCommon,
                                        new QueryParamML[] {
                                            new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Name),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Code.CombineVoucherNumber),
                                            new QueryParamML(ParamTypeML.Nvarchar, string.Empty),
                                            new QueryParamML(ParamTypeML.Int, (info.CommonInfo.Inactive ? 1 : 0)),
                                            new QueryParamML(ParamTypeML.Int, info.GSTType.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.GSTType.ToString()),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Code.Prefix),
                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.IDName),
                                            new QueryParamML(ParamTypeML.CHAR, null)

                                }));
                // Each tax row is inserted with a new ID under this HSN code.
                foreach (var dt in info.TaxDetail)
                {
                    // Each tax row gets a new Guid, tax code id, cess rate and effective date
                    // under this HSN code's ID. An empty TaxDetail leaves the header as the only
                    // entry.
                    SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMstMstHSNCodeDetail,
                            new QueryParamML[] {
                                    new QueryParamML(ParamTypeML.CHAR, Guid.NewGuid()),
                                    new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                    new QueryParamML(ParamTypeML.CHAR, dt.Taxcode.id),
                                    new QueryParamML(ParamTypeML.Number, dt.CessRate),
                                    new QueryParamML(ParamTypeML.DateTime, dt.EffectiveFrom)
                                }));
                }


                // authInfo is the same object that SetMasterAuthRequirement worked on, so
                // SaveMaster receives the requirement set above.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, SaveDataList);
            }
            catch (Exception ex)
            {
                // Exceptions from validation, numbering, serialization or the save all end up here
                // as an Error result with the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion

        #region LedgerGroupMaster

        /// <summary>
        /// Saves a whole list of ledger groups in one call, handling each item according to its row
        /// status.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GeneralLedgerGroup(APIExtendedData apiData, List<LANRERIAWebGeneralLedgerGroupInfo> info_list)
        {
            // Only a null list is rejected. An empty list passes through the loop untouched and
            // returns OK without saving anything.
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            LANRERIAServiceRetObject retData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> SaveDataList = new List<SetDataInfo>();
            string errStr = string.Empty;
            // The division setup is read once, before any item is handled; if it fails, nothing in
            // the list is validated or saved.
            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errStr);
            // A non-blank errStr from the setup lookup stops the whole call before the try block,
            // so every item in the list is left unsaved.
            if (!string.IsNullOrWhiteSpace(errStr))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

            try
            {
                // Each item is validated and saved on its own through SaveMaster, so an item that
                // fails returns at once and leaves the items before it already saved.
                foreach (var info in info_list)
                {
                    // Each item's RowStatus decides its path. The items in the list do not share
                    // state apart from SaveDataList and errStr.
                    switch (info.RowStatus)
                    {
                        // New and Modified fall through to the same validate, authorize and save
                        // path; only NewMode tells them apart.
                        case LANRERIARowStatus.New:
                        case LANRERIARowStatus.Modified:
                            // One invalid item stops the loop, and its validation result is
                            // returned as is. Items after it are not looked at.
                            retData = LANRERIAWebDocumentValidation.ValidateLedgerGroupMaster(apiData, info);
                            if (retData.ReturnCode != LANRERIAServiceError.OK)
                                return retData;

                            // NewMode follows the row status so that validation-dependent steps
                            // below and SaveMaster see a New row as an insert and a Modified row
                            // as an update.
                            info.CommonInfo.NewMode = (info.RowStatus == LANRERIARowStatus.New);

                            // authInfo is built again for each item, so one item's authorization
                            // requirement never carries into the next item.
                            var authInfo = info.InputFor_VoucherAuthorizationInfo();

                            LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out errStr);
                            if (!string.IsNullOrWhiteSpace(errStr))
                                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));
                            // The display snapshot is taken after the authorization requirement is
                            // set on CommonInfo, so the stored JSON carries that state.
                            info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);



                            // Stays 0 when the group has no valid parent id or the parent row is
                            // not found; otherwise it takes the parent's MainGroupType.
                            var principalGroupType = 0;
                            // The parent lookup runs only when UnderGroup.id is a valid GUID. A
                            // top-level group with no parent keeps principalGroupType at 0.
                            if (LANRERIAValidateData.IsValidGUID(info.UnderGroup.id))
                            {
                                // The query reads MainGroupType of the parent row from the
                                // request's database. errStr is reused here, so a non-blank value
                                // after this call means the lookup failed.
                                DataSet dsTemp = FWDataFunctions.GetMiscData("Select MainGroupType From MstLedgerGroup Where ID = '" + LANRERIAConvert.ToGuid(info.UnderGroup.id) + "'", apiData.db_name, out errStr);
                                if (!string.IsNullOrWhiteSpace(errStr))
                                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));
                                // Only the first row of the first table is read, and its
                                // MainGroupType is converted to an int. For example, a parent with
                                // MainGroupType 3 gives the child 3.
                                if (!LANRERIAValidateData.IsNotValidDataSet(dsTemp))
                                    principalGroupType = LANRERIAConvert.ToInt32(dsTemp.Tables[0].Rows[0]["MainGroupType"]);
                            }

                            // The list is shared by all items in the loop. Without this Clear, the
                            // second item's SaveMaster would also resend the first item's header
                            // entry.
                            SaveDataList.Clear();
                            // FLName is saved only when the company setup has
                            // MultiLanguageApplicable set to Yes; otherwise an empty string is
                            // stored. NatureType is sent both as its number and as its enum name.
                            SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveMstLedgerGroup,
                                                        new QueryParamML[] {
                                                            new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Name),
                                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Code.CombineVoucherNumber),
                                                            new QueryParamML(ParamTypeML.Nvarchar, companyDivisionSetup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                                            
                                                            new QueryParamML(ParamTypeML.CHAR, info.UnderGroup.id),
                                                            new QueryParamML(ParamTypeML.Int, info.NatureType.GetHashCode()),
                                                            new QueryParamML(ParamTypeML.Nvarchar, info.NatureType.ToString()),
                                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Code.Prefix),
                                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                                                            new QueryParamML(ParamTypeML.Int, info.OrderSeq),
                                                            new QueryParamML(ParamTypeML.Nvarchar, info.LevelSeq),
                                                            new QueryParamML(ParamTypeML.Int, principalGroupType)
                                            }));

                            // NewMode is set again just before SaveMaster so the save sees the
                            // value for this row's status.
                            info.CommonInfo.NewMode = (info.RowStatus == LANRERIARowStatus.New);
                            // Each item is saved with its own SaveMaster call. A result other than
                            // OK stops the loop, while the items already saved stay saved.
                            retData = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, SaveDataList);
                            if (retData.ReturnCode != LANRERIAServiceError.OK)
                                return retData;
                            // Breaks out of the switch; the foreach goes on to the next item.
                            break;

                        case LANRERIARowStatus.Deleted:
                            // Deleted rows skip validation and numbering; the deletion is stamped
                            // with the current local time.
                            FWDataFunctions.Delete_Document(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                            // The delete uses the item's master type and ID. The loop then goes on
                            // to the next item.
                            break;

                        // Neutral and any other status are skipped, with no validation, save or
                        // delete.
                        default:
                            break;
                    }

                }


            }
            catch (Exception ex)
            {
                // An exception stops the loop at the current item, and the items handled before it
                // are not rolled back by this method.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
            // OK is returned only after every item in the list has been handled without an early
            // return.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
        }

        #endregion

        #region NarrationMaster
        /// <summary>
        /// Saves a narration header only; it has no detail rows and no authorization info.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Narration(APIExtendedData apiData, LANRERIAWebNarrationMasterInfo info)
        {
            // Null input returns InvalidInput. No cleanup, validation or numbering step runs
            // before the header is built.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            LANRERIAServiceRetObject retData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> SaveDataList = new List<SetDataInfo>();
            string errStr = string.Empty;
            try
            {
                // The narration's ObjectType is sent as its enum number and Inactive as 1 or 0, in
                // the positions SaveNarration expects.
                SaveDataList.Add(new SetDataInfo(DatabaseType.TradeMaster, LANRERIASetQuerySubType.SaveNarration,
                                        new QueryParamML[] {
                                            new QueryParamML(ParamTypeML.CHAR, info.CommonInfo.ID),
                                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                                            new QueryParamML(ParamTypeML.Nvarchar, info.CommonInfo.Name),
                                            new QueryParamML(ParamTypeML.Int, (info.CommonInfo.Inactive ? 1 : 0)),
                                            new QueryParamML(ParamTypeML.Int, info.ObjectType.GetHashCode())

                                }));
                // SaveMaster receives null authorization info and a list that holds only the
                // narration header entry.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, SaveDataList);
            }
            catch (Exception ex)
            {
                // Any exception raised inside the try, including one thrown by SaveMaster, becomes
                // an Error result with only its message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

        }
        #endregion
    }
}
