/*
 * Saves several production masters and their detail tables by turning each incoming info object
 * into an ordered list of parameterised database statements and handing that list to a single
 * write call. The single-record masters share one pipeline: read the company division setup,
 * validate, assign the code number, work out authorization, store a JSON snapshot of the input in
 * CommonInfo.DisplayJSON, build the statements, then call SaveMaster. The process-flow and
 * correction-rate saves skip that pipeline and pass their list straight to SetData. The activity
 * save loops over grid rows and calls SaveMaster once for each added or changed row. Where a
 * detail table is rewritten here, its delete statement is queued ahead of its inserts, and every
 * method catches exceptions and returns their message as an Error result.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    #region Save Master

    internal static partial class FWSaveDisplayMasterFunction
    {
        #region Save Functions

        /// <summary>
        /// Saves a warehouse group master together with its branch list. It returns SaveMaster's
        /// result on success, or the result of the first step that fails.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_WarehouseGroupMaster(APIExtendedData apiData, LANRERIAWebWarehouseGroupMasterInfo info)
        {
            // This check sits outside the try, so a null info returns InvalidInput directly
            // without passing through ReturnWithQuery.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Placeholder only: result is overwritten by the validation call before it is ever
            // read, so this "Error" text never reaches the caller.
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // Statements are added in the order they must run, and SaveMaster receives the whole
            // list at the end.
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            // dfltMessage is the error channel for the out-parameter calls below: any
            // non-whitespace text means that step failed.
            string dfltMessage = string.Empty;

            try
            {
                // In this method the setup is used only for the MultiLanguageApplicable flag that
                // decides whether FLName is stored.
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out dfltMessage);
                // Setup and authorization failures are wrapped in ReturnWithQuery, while
                // validation and numbering failures below are returned as they came back.
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));


                // Any result other than OperationCompletedSuccessfully ends the save here, so
                // numbering and authorization run only for input that passed validation.
                result = LANRERIAWebDocumentValidation.ValidateWarehouseGroupMaster(apiData, info);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #region Set Voucher Number

                // SetMasterNumber receives the same Code object whose CombineVoucherNumber, Prefix
                // and Num are read later for the statement, so it must run before the parameters
                // are built.
                result = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #endregion

                #region Voucher Authorization

                // One vAuthInfo object is passed both to SetMasterAuthRequirement and later to
                // SaveMaster.
                LANRERIAWebVoucherAuthorizationInfo vAuthInfo = info.InputFor_VoucherAuthorizationInfo();
                // A message written to dfltMessage stops the save before DisplayJSON is set or any
                // statement is queued.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vAuthInfo, info.CommonInfo, out dfltMessage);
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));

                #endregion

                // Serialised after numbering and authorization, so the snapshot holds the info
                // object as it stands at this point; it must be set before SaveMaster receives
                // CommonInfo.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // SaveMstCommon takes twelve positional values that must stay in this order. Here
                // slot two is the fixed WarehouseGroupMaster menu value (an enum's GetHashCode
                // yields its numeric value for an int-backed enum). Slot seven carries
                // SkipGateOutForSame as Int 1 or 0, and slot eleven carries SkipGateInForSame as
                // the string "1" or "0". FLName is sent only when multi-language is enabled,
                // otherwise an empty string.
                dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveMstCommon, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Int, LANRERIAMenuMaster.WarehouseGroupMaster.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.String, setup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.Int, info.SkipGateOutForSame ? 1 : 0),
                    new QueryParamML(ParamTypeML.String, ""),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.String, info.SkipGateInForSame ? "1": "0"),
                    new QueryParamML(ParamTypeML.Guid, "")
                    }));

                //Warehouse Group
                SaveMapping(LANRERIAMappingType.WarehouseGroupToBranchs, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.UnderBranchIDs, dataList);

                // SaveMaster receives the common info, the authorization info and the master row
                // plus the mapping statements; its result is returned unchanged.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vAuthInfo, dataList);
            }
            catch (Exception e)
            {
                // Any exception thrown above, such as one from a null CommonInfo or Code, becomes
                // an Error result that carries the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves a production routing master and its operation list through the same setup,
        /// validation, numbering and authorization pipeline as the warehouse group save.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ProductionRoutingMaster(APIExtendedData apiData, LANRERIAWebProductionRoutingMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string dfltMessage = string.Empty;

            try
            {
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out dfltMessage);
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));

                // Routing-specific validation; it must pass before a number is assigned.
                result = LANRERIAWebDocumentValidation.ValidateProductionRoutingMaster(apiData, info);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #region Set Voucher Number

                result = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #endregion

                #region Voucher Authorization

                LANRERIAWebVoucherAuthorizationInfo vAuthInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vAuthInfo, info.CommonInfo, out dfltMessage);
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));

                #endregion

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // Same twelve-slot layout, but slot two comes from CommonInfo.MasterType. Slot
                // seven is Decimal 0 and slot eleven an empty string, where the warehouse group
                // save sends its gate flags.
                dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveMstCommon, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.String, setup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.Decimal, 0),
                    new QueryParamML(ParamTypeML.String, ""),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.String, ""),
                    new QueryParamML(ParamTypeML.Guid, "")
                    }));

                //Production Routing
                SaveMapping(LANRERIAMappingType.ProductionRoutingToOperations, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.OperationIDs, dataList);

                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vAuthInfo, dataList);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves a production line master. No mapping statements are queued, so the list holds only
        /// the common row.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ProductionLineMaster(APIExtendedData apiData, LANRERIAWebProductionLineMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string dfltMessage = string.Empty;

            try
            {
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out dfltMessage);
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));

                // Line-specific validation guards the numbering and authorization steps that
                // follow.
                result = LANRERIAWebDocumentValidation.ValidateProductionLineMaster(apiData, info);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #region Set Voucher Number

                result = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #endregion

                #region Voucher Authorization

                LANRERIAWebVoucherAuthorizationInfo vAuthInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vAuthInfo, info.CommonInfo, out dfltMessage);
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));

                #endregion

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // LineType is stored twice: its numeric value in slot seven and its enum name in
                // slot eight. A member named X with value 2, for example, gives 2 and "X". The
                // last slot carries the production floor ID instead of an empty Guid, and a null
                // ProductionFloor throws and is reported by the catch.
                dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveMstCommon, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.String, setup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.Int, info.LineType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.LineType.ToString()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.String, ""),
                    new QueryParamML(ParamTypeML.Guid, info.ProductionFloor.id)
                    }));

                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vAuthInfo, dataList);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves the finish-production process flow for one item and sub-item, as one row per
        /// output and, under each output, one row per input. It skips setup, numbering and
        /// authorization, and writes through SetData rather than SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_FinishProductionProcessFlowMaster(APIExtendedData apiData, LANRERIAWebFinishProductionProcessFlowMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string dfltMessage = string.Empty;

            try
            {

                // Validation is the only guard before statements are built.
                result = LANRERIAWebDocumentValidation.ValidateFinishProductionProcessFlowMaster(apiData, info);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                // For an existing flow (info.NewMode false), a DeleteFinProdProcessFlow keyed on
                // info.ID is queued ahead of every insert. A new flow queues no delete.
                if (!info.NewMode)
                {
                    dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.DeleteFinProdProcessFlow, new QueryParamML[]
                        {
                    new QueryParamML(ParamTypeML.Guid, info.ID)
                        }));
                }

                // srNo numbers output rows only, starting at 1, and input rows do not advance it.
                // For example, outputs A (two inputs) and B (no inputs) give A srNo 1, B srNo 2,
                // and two input rows linked to A through outputInfo.ID.
                int srNo = 1;
                // A null OutputDetail throws here and is returned as an Error by the catch. An
                // empty one queues no insert, which leaves only the delete for an existing flow.
                foreach (LANRERIAWebFinishProductionProcessFlowOutputDetail outputInfo in info.OutputDetail)
                {
                    // Each output row repeats the header's item, sub-item and EffectiveFrom
                    // alongside its own operation, item, sub-item, unit, quantity, remark and
                    // sequence number.
                    dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveFinProdProcessFlow, new QueryParamML[]
                        {
                    new QueryParamML(ParamTypeML.Guid, info.ID),
                    new QueryParamML(ParamTypeML.Guid, outputInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.Item.id),
                    new QueryParamML(ParamTypeML.Guid, info.SubItem.id),
                    new QueryParamML(ParamTypeML.Guid, outputInfo.Operation.id),
                    new QueryParamML(ParamTypeML.Guid, outputInfo.Item.id),
                    new QueryParamML(ParamTypeML.Guid, outputInfo.SubItem.id),
                    new QueryParamML(ParamTypeML.Guid, outputInfo.Unit.id),
                    new QueryParamML(ParamTypeML.Decimal, outputInfo.Qty),
                    new QueryParamML(ParamTypeML.String, outputInfo.Remark),
                    new QueryParamML(ParamTypeML.Int, srNo),
                    new QueryParamML(ParamTypeML.Date, info.EffectiveFrom)
                        }));

                    srNo++;
                    // An output with no input list is still saved; only its input loop is skipped.
                    if (outputInfo.InputDetail == null)
                        continue;

                    foreach (LANRERIAWebFinishProductionProcessFlowInputDetail inputInfo in outputInfo.InputDetail)
                    {
                        // Each input row gets a fresh Guid on every save, so input-row IDs change
                        // between saves. The row links to the flow through info.ID and to its
                        // output through outputInfo.ID, and ProcurementType is sent as its numeric
                        // enum value.
                        dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveFinProdProcessFlowInputDetail, new QueryParamML[]
                            {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, info.ID),
                        new QueryParamML(ParamTypeML.Guid, outputInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, inputInfo.Item.id),
                        new QueryParamML(ParamTypeML.Guid, inputInfo.SubItem.id),
                        new QueryParamML(ParamTypeML.Guid, inputInfo.Unit.id),
                        new QueryParamML(ParamTypeML.Int, inputInfo.ProcurementType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Decimal, inputInfo.UnitQty),
                        new QueryParamML(ParamTypeML.Decimal, inputInfo.Qty),
                        new QueryParamML(ParamTypeML.String, inputInfo.Remark),
                            }));
                    }
                }

                // SetData receives the statements directly, and its result is wrapped by
                // ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, dataList));
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves a grid of activity masters of the given MasterType row by row, following each
        /// row's RowStatus. Added and Changed rows are saved, Deleted rows are removed, and any
        /// other status is skipped. A null list is rejected, while an empty list returns success
        /// with nothing written.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ActivityMaster(APIExtendedData apiData, LANRERIAMenuMaster MasterType, List<LANRERIAWebActivityMasterInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string dfltMessage = string.Empty;

            try
            {
                // The setup is read once and shared by all rows.
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out dfltMessage);
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));

                foreach (LANRERIAWebActivityMasterInfo info in info_list)
                {
                    // Added and Changed rows go straight to statement building. This branch makes
                    // no validation, numbering or authorization call, so the code values are those
                    // on the row after SetDefaultValuesAndCleanData.
                    if (info.RowStatus == LANRERIARowStatus.Added || info.RowStatus == LANRERIARowStatus.Changed)
                    {
                        // Runs before any parameter is read, so the statement uses the values this
                        // call leaves on the row.
                        info.SetDefaultValuesAndCleanData();

                        dataList = new List<SetDataInfo>();
                        // Same twelve-slot layout as the routing save, but slot two comes from the
                        // MasterType argument rather than from the row.
                        dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveMstCommon, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode()),
                            new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                            new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                            new QueryParamML(ParamTypeML.String, setup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                            new QueryParamML(ParamTypeML.Decimal, 0),
                            new QueryParamML(ParamTypeML.String, ""),
                            new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                            new QueryParamML(ParamTypeML.String, ""),
                            new QueryParamML(ParamTypeML.Guid, "")
                        }));

                        SaveMapping(LANRERIAMappingType.UnderFunctionIDs, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.UnderFunctionIDs, dataList);

                        // NewMode is set from RowStatus (true only for Added) just before
                        // SaveMaster reads CommonInfo. These rows pass no authorization info.
                        info.CommonInfo.NewMode = info.RowStatus == LANRERIARowStatus.Added;
                        // dataList is started afresh for each row, so each SaveMaster call receives
                        // only the statements of the current row.
                        result = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, dataList);
                        // The first row that fails stops the loop and its result is returned.
                        // Earlier rows have already gone through SaveMaster, and later rows are
                        // not reached.
                        if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                            return result;
                    }
                    else if (info.RowStatus == LANRERIARowStatus.Deleted)
                    {

                        // Deleted rows bypass SaveMaster and go to Delete_Document with the row ID
                        // and the current local time as a formatted string.
                        FWDataFunctions.Delete_Document(apiData, MasterType, info.CommonInfo.ID, LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                    }
                }

                // Reached once every row has been handled without a SaveMaster failure.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OperationCompletedSuccessfully, ""));
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Rewrites the correction rates for one effective date. It queues a delete keyed on
        /// EffectiveFrom, then one insert per detail, and sends them all in a single SetData call,
        /// so an empty list queues only the delete.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemPropertyCorrectionRateMaster(APIExtendedData apiData, string EffectiveFrom, List<LANRERIAWebItemPropertyCorrectionRateDetailInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();

            try
            {
                // The delete is queued ahead of the inserts, and both pass the same EffectiveFrom
                // string as a Date parameter.
                dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemPropertyCorrectionRate, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Date, EffectiveFrom)
                    }));

                foreach (LANRERIAWebItemPropertyCorrectionRateDetailInfo info in info_list)
                {
                    // Each rate row gets a new Guid on every save and carries the correction
                    // factor ID and the rate. A null CorrectionFactor throws and is reported by
                    // the catch.
                    dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveMstItemPropertyCorrectionRateMaster, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.Date, EffectiveFrom),
                            new QueryParamML(ParamTypeML.Guid, info.CorrectionFactor.id),
                            new QueryParamML(ParamTypeML.Decimal, info.Rate),
                        }));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, dataList));
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves a machine master with its operation mapping and maintenance plan lines. It uses
        /// the same setup, validation, numbering and authorization pipeline as the other single
        /// masters, but with its own SaveMstMachine statement.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MachineMaster(APIExtendedData apiData, LANRERIAWebMachineMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string dfltMessage = string.Empty;

            try
            {
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out dfltMessage);
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));

                // Machine-specific validation must pass before the number and authorization are
                // set.
                result = LANRERIAWebDocumentValidation.ValidateMachineMaster(apiData, info);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #region Set Voucher Number

                result = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #endregion

                #region Voucher Authorization

                LANRERIAWebVoucherAuthorizationInfo vAuthInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vAuthInfo, info.CommonInfo, out dfltMessage);
                if (!string.IsNullOrWhiteSpace(dfltMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, dfltMessage));

                #endregion

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // SaveMstMachine has its own positional order, with Prefix and Num placed right
                // after the combined code and before FLName, unlike SaveMstCommon.
                // MachineCondition is sent as its numeric enum value, and SoldDate and
                // PurchaseDate as Date parameters.
                dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveMstMachine, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.String, setup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Guid, info.MachineType.id),
                    new QueryParamML(ParamTypeML.String, info.Machine_AssetNo),
                    new QueryParamML(ParamTypeML.Decimal, info.Capacity),
                    new QueryParamML(ParamTypeML.Int, info.MachineCondition.GetHashCode()),
                    new QueryParamML(ParamTypeML.Date, info.SoldDate),
                    new QueryParamML(ParamTypeML.Date, info.PurchaseDate)
                    }));

                // The delete for this machine ID and the MachineMasterToOperations mapping type is
                // queued ahead of the statements SaveMapping adds for the same ID and type.
                dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapCommon, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Int, LANRERIAMappingType.MachineMasterToOperations.GetHashCode())
                    }));

                SaveMapping(LANRERIAMappingType.MachineMasterToOperations, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.OperationIDs, dataList);

                //Machine Master Plan
                dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstMachineMaintenancePlan, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    }));

                // The plan delete above is queued in every case, so a null PlandDetail leaves that
                // delete with no inserts after it.
                if (info.PlandDetail != null)
                {
                    foreach (LANRERIAWebMachineMasterMaintenenanceDetail plan in info.PlandDetail)
                    {
                        // Each plan line gets a new Guid, the machine ID, the plan ID and the
                        // frequency as its numeric enum value.
                        dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveMstMachineMaintenancePlan,
                            new QueryParamML[]
                        {
                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, plan.Plan.id),
                    new QueryParamML(ParamTypeML.Int, plan.Frequency.GetHashCode())
                        }));

                    }
                }

                // SaveMaster receives the statements in this order: master row, mapping delete and
                // mapping inserts, then plan delete and plan inserts.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vAuthInfo, dataList);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves a machine maintenance plan as one guideline row per activity. It makes no setup,
        /// numbering or SetMasterAuthRequirement call, and the authorization info is built only to
        /// pass to SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MachineMaintenancePlanMaster(APIExtendedData apiData, LANRERIAWebMachineMaintenancePlanMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string dfltMessage = string.Empty;

            try
            {
                result = LANRERIAWebDocumentValidation.ValidateMachineMaintenancePlanMaster(apiData, info);
                if (result.ReturnCode != LANRERIAServiceError.OperationCompletedSuccessfully)
                    return result;

                #region Voucher Authorization

                LANRERIAWebVoucherAuthorizationInfo vAuthInfo = info.InputFor_VoucherAuthorizationInfo();

                #endregion

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // In edit mode, the existing guideline rows for this ID are queued for deletion
                // ahead of the inserts. In new mode no delete is queued.
                if (!info.CommonInfo.NewMode)
                {
                    dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstStandardOperatingGuideline, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    }));
                }

                // srNo records activity order starting at 1; three activities, for example, give
                // 1, 2 and 3. A null ActivityList throws and is caught, and an empty one queues no
                // inserts.
                int srNo = 1;
                foreach (string activityID in info.ActivityList)
                {
                    // Each row repeats the master type, name, code and Inactive flag, so those
                    // values are stored once per activity. The activityID is sent as a String
                    // parameter, not a Guid.
                    dataList.Add(new SetDataInfo(DatabaseType.ActiveDB, FCADBQueries.LANRERIASetQuerySubType.SaveMstStandardOperatingGuideline, new QueryParamML[]
                        {
                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.String, activityID),
                    new QueryParamML(ParamTypeML.Int, srNo),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0)
                        }));

                    srNo++;
                }

                // SaveMaster receives the optional delete followed by the guideline inserts.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vAuthInfo, dataList);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        #endregion
    }

    #endregion
}
