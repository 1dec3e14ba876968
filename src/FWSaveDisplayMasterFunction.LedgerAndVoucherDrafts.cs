/*
 * Reads a ledger master into a web info object and saves sub-ledger, brand, function,
 * voucher-draft, last-voucher-number and indirect-cost-allocation data. Display_Ledger takes one
 * query row, copies its columns onto the info object, then adds the currency mapping and the
 * common master data. The master saves mostly follow one order: validate, assign the number, set
 * the authorization requirement, queue SetDataInfo commands in dataList, then run them through
 * SaveMaster or SetData. Errors come back either as the strErrorInfo out string or as a
 * LANRERIAServiceRetObject, where only DataSaveSuccessfully counts as success. The per-item loops
 * clear and refill dataList and call SaveMaster once per item, so a failing item stops the loop
 * after earlier items have already gone to SaveMaster.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Transactions;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System.Net.Mail;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        #region Display_Ledger
        /// <summary>
        /// Returns null in every failure case. When the query reports an error, or an exception is
        /// caught, the message is left in strErrorInfo. When IsNotValidDataSet rejects the result,
        /// null comes back with strErrorInfo still empty, so a caller has to check both values to
        /// tell "no data" from "failed".
        /// </summary>
        internal static LANRERIAWebLedgerMasterInfo Display_Ledger(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // ID is the only query parameter. The error text is checked before the DataSet is
                // looked at, because a failed call may still hand back a DataSet.
                DataSet dsTemp = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMstLedger, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsTemp))
                {
                    return null;
                }


                LANRERIAWebLedgerMasterInfo returnObject = new LANRERIAWebLedgerMasterInfo();
                // Only the first row of the first table is read; any further rows are ignored.
                DataRow drTemp = dsTemp.Tables[0].Rows[0];
                // The ID comes from the argument, not from the row, so the returned object keeps
                // exactly the key the caller asked for.
                returnObject.CommonInfo.ID = ID;

                // Code.Display reads its own columns from the same row, so the query has to return
                // the code columns along with the ledger columns.
                returnObject.CommonInfo.Code.Display(drTemp);
                returnObject.CommonInfo.MasterType = LANRERIAMenuMaster.LEDGER;
                returnObject.CommonInfo.Name = LANRERIAConvert.ToString(drTemp["Name"]);
                returnObject.IDName = LANRERIAConvert.ToString(drTemp["IDName"]);
                returnObject.CommonInfo.FLName = LANRERIAConvert.ToString(drTemp["FLName"]);
                returnObject.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(drTemp["Inactive"]);


                // The integer columns are cast straight to enums. In C# a number with no matching
                // member still casts without error, so an unknown Type or MainGroupType value
                // reaches the caller unchanged.
                returnObject.LedgerType = (LANRERIALedgerType)LANRERIAConvert.ToInt32(drTemp["Type"]);
                returnObject.UnderGroup.id = LANRERIAConvert.ToString(drTemp["GLGroupID"]);
                returnObject.MainGroupType = (GLMainGroupType)LANRERIAConvert.ToInt32(drTemp["MainGroupType"]);
                returnObject.LinkWithEmployee = LANRERIAConvert.ToBoolean(drTemp["LinkWithEmp"]);
                returnObject.BudgetTemplate.id = LANRERIAConvert.ToString(drTemp["BudgetTemplateID"]);

                // Each depreciation link is filled as an id plus display-name pair, both read from
                // the joined columns of the same row.
                returnObject.DepreciationGL.SetValue(LANRERIAConvert.ToString(drTemp["DepreciationGL"]), LANRERIAConvert.ToString(drTemp["DepreciationGLName"]));
                returnObject.DepreciationSL.SetValue(LANRERIAConvert.ToString(drTemp["DepreciationSL"]), LANRERIAConvert.ToString(drTemp["DepreciationSLName"]));
                returnObject.AccumulatedDepreciationGL.SetValue(LANRERIAConvert.ToString(drTemp["AccumulatedDepreciationGL"]), LANRERIAConvert.ToString(drTemp["AccumulatedDepreciationGLName"]));
                returnObject.AccumulatedDepreciationSL.SetValue(LANRERIAConvert.ToString(drTemp["AccumulatedDepreciationSL"]), LANRERIAConvert.ToString(drTemp["AccumulatedDepreciationSLName"]));
                returnObject.TDSApplicable = LANRERIAConvert.ToBoolean(drTemp["TDSapplicable"]);

                // The bank details are read for every ledger type. Columns that are empty for
                // non-bank ledgers simply convert to empty or zero values.
                returnObject.Bank.Name = LANRERIAConvert.ToString(drTemp["BranchName"]);
                returnObject.Bank.AccountNumber = LANRERIAConvert.ToString(drTemp["AccountNo"]);
                returnObject.Bank.IFSCCode = LANRERIAConvert.ToString(drTemp["IFSCCode"]);

                returnObject.Bank.Address1 = LANRERIAConvert.ToString(drTemp["Address1"]);
                returnObject.Bank.Address2 = LANRERIAConvert.ToString(drTemp["Address2"]);
                returnObject.Bank.Address3 = LANRERIAConvert.ToString(drTemp["Address3"]);

                returnObject.Bank.AccountType = (LedgerBankAccountType)LANRERIAConvert.ToInt32(drTemp["AccountType"]);
                returnObject.Bank.BankOnlinePayment = (LANRERIABankOnlinePayment)LANRERIAConvert.ToInt32(drTemp["BankOnlinePayment"]);
                returnObject.Bank.Limit = LANRERIAConvert.ToDouble(drTemp["Limit"]);
                returnObject.Bank.ROI = LANRERIAConvert.ToDouble(drTemp["ROI"]);
                returnObject.Bank.IsLoan = LANRERIAConvert.ToBoolean(drTemp["IsLoan"]);
                returnObject.Bank.ChequeFormat.id = LANRERIAConvert.ToString(drTemp["ChequeFormatID"]);

                returnObject.LedgerGroupNature = (GLNatureType)LANRERIAConvert.ToInt32(drTemp["MstLedgerGroupNature"]);
                // Income and expense natures force SubLedger to false whatever SLApplicable holds.
                // For example, an EXPENSE ledger whose row has SLApplicable = 1 still returns
                // SubLedger = false. Every other nature takes the column value.
                if (returnObject.LedgerGroupNature == GLNatureType.INCOME || returnObject.LedgerGroupNature == GLNatureType.EXPENSE)
                {
                    returnObject.SubLedger = false;
                }
                else
                {
                    returnObject.SubLedger = LANRERIAConvert.ToBoolean(drTemp["SLApplicable"]);
                }

                #region Attribute
                // Index n of AttributeApplicable holds column Attribute(n+1), so indexes 0 to 9
                // cover Attribute1 to Attribute10.
                returnObject.AttributeApplicable[0] = LANRERIAConvert.ToBoolean(drTemp["Attribute1"]);
                returnObject.AttributeApplicable[1] = LANRERIAConvert.ToBoolean(drTemp["Attribute2"]);
                returnObject.AttributeApplicable[2] = LANRERIAConvert.ToBoolean(drTemp["Attribute3"]);
                returnObject.AttributeApplicable[3] = LANRERIAConvert.ToBoolean(drTemp["Attribute4"]);
                returnObject.AttributeApplicable[4] = LANRERIAConvert.ToBoolean(drTemp["Attribute5"]);
                returnObject.AttributeApplicable[5] = LANRERIAConvert.ToBoolean(drTemp["Attribute6"]);
                returnObject.AttributeApplicable[6] = LANRERIAConvert.ToBoolean(drTemp["Attribute7"]);
                returnObject.AttributeApplicable[7] = LANRERIAConvert.ToBoolean(drTemp["Attribute8"]);
                returnObject.AttributeApplicable[8] = LANRERIAConvert.ToBoolean(drTemp["Attribute9"]);
                returnObject.AttributeApplicable[9] = LANRERIAConvert.ToBoolean(drTemp["Attribute10"]);
                #endregion

                #region MD Attribute Applicable
                // Same mapping for the MD flags: index n holds MDAttribute(n+1), for indexes 0 to
                // 4.
                returnObject.MDAttributeApplicable[0] = LANRERIAConvert.ToBoolean(drTemp["MDAttribute1"]);
                returnObject.MDAttributeApplicable[1] = LANRERIAConvert.ToBoolean(drTemp["MDAttribute2"]);
                returnObject.MDAttributeApplicable[2] = LANRERIAConvert.ToBoolean(drTemp["MDAttribute3"]);
                returnObject.MDAttributeApplicable[3] = LANRERIAConvert.ToBoolean(drTemp["MDAttribute4"]);
                returnObject.MDAttributeApplicable[4] = LANRERIAConvert.ToBoolean(drTemp["MDAttribute5"]);
                #endregion

                // This out argument is overwritten by DisplayMasterCommon on the next line, so
                // only that later error text is tested below.
                returnObject.CurrencyIDs = FWDataFunctions.GetCommonMappingString(apiData,
                    returnObject.CommonInfo.ID, LANRERIAMappingType.LEDGER_CURRENCY, out strErrorInfo);
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, returnObject.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return returnObject;
            }
            catch (Exception ex)
            {
                // An exception is turned into a null result, with the exception message as the
                // error text.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        #endregion


        #region Sub Ledger  Master

        /// <summary>
        /// Saves each row of info.lstDetail as a sub-ledger under info.LedgerID and returns on the
        /// first step that is not DataSaveSuccessfully. An empty lstDetail returns success with
        /// nothing saved. A null lstDetail throws inside the try block and comes back as
        /// CompleteError. Validation and numbering results are returned as they are, while other
        /// results pass through ReturnWithQuery.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_SubLedger(APIExtendedData apiData, LANRERIAWebSubLedgerMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            // This placeholder value is replaced by the first validation result before anything
            // reads it.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();

            string err = string.Empty;
            // The setup is loaded once, before the loop, and is shared by every row. Its
            // MultiLanguageApplicable flag decides whether FLName is stored.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out err);
            if (!string.IsNullOrWhiteSpace(err))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, err));
            }

            try
            {
                foreach (var item in info.lstDetail)
                {
                    // The list is cleared for each row, so each SaveMaster call runs only this
                    // row's insert and division-mapping commands.
                    dataList.Clear();

                    // Validation gets the parent LedgerID along with the row, so a row is checked
                    // in the context of its ledger.
                    ret = LANRERIAWebDocumentValidation.ValidateSubLedgerMaster(apiData, item, info.LedgerID);
                    if (ret.ReturnCode != LANRERIAServiceError.DataSaveSuccessfully)
                    {
                        return ret;
                    }

                    // Numbering has to run before the insert command is built, because that
                    // command reads Code.CombineVoucherNumber, Prefix and Num.
                    ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, item.InputFor_GetMasterNumber(), item.CommonInfo.Code);
                    if (ret.ReturnCode != LANRERIAServiceError.DataSaveSuccessfully)
                    {
                        return ret;
                    }

                    // The same authInfo object goes to SetMasterAuthRequirement here and to
                    // SaveMaster below, so both steps work from one authorization input.
                    LANRERIAWebVoucherAuthorizationInfo authInfo = item.InputFor_VoucherAuthorizationInfo();
                    LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, item.CommonInfo, out err);
                    if (!string.IsNullOrWhiteSpace(err)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, err)); }

                    item.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                    // The parameters are positional and must stay in the order the
                    // SaveMstSubLedger query expects. FLName is sent as an empty string unless
                    // multi-language is YES, and Inactive is sent as 1 or 0.
                    dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER,
                        LANRERIASetQuerySubType.SaveMstSubLedger, new QueryParamML(ParamTypeML.STRING, item.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.NSTRING, item.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.NSTRING, item.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.NSTRING, setup.General.MultiLanguageApplicable == LANRERIAYesNo.YES ? item.CommonInfo.FLName : string.Empty),
                        new QueryParamML(ParamTypeML.STRING, info.LedgerID),
                        new QueryParamML(ParamTypeML.INT, item.CommonInfo.Inactive ? 1 : 0),
                        new QueryParamML(ParamTypeML.INT, (int)item.CommonInfo.MasterType),
                        new QueryParamML(ParamTypeML.NSTRING, item.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.INT, item.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.NSTRING, item.IDName),
                        new QueryParamML(ParamTypeML.NSTRING, item.AccountNumber),
                        new QueryParamML(ParamTypeML.NSTRING, item.Address1),
                        new QueryParamML(ParamTypeML.NSTRING, item.Address2),
                        new QueryParamML(ParamTypeML.NSTRING, item.Address3))
                    );

                    // The division-mapping commands are appended to the same list, so SaveMaster
                    // receives them together with the sub-ledger insert.
                    SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(item.CommonInfo.ID), LANRERIAMappingType.SUB_LEDGER_DIVISION, item.UnderDivisionIDs, dataList);

                    ret = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, item.CommonInfo, authInfo, dataList);
                    if (ret.ReturnCode != LANRERIAServiceError.DataSaveSuccessfully)
                    {
                        return ret;
                    }
                }
            }
            catch (Exception ex)
            {
                // A caught exception becomes CompleteError with the exception message, wrapped by
                // ReturnWithQuery like the final success result.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, ex.Message));
            }

            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataSaveSuccessfully, ""));
        }
        #endregion

        #region Save_BrandMaster
        /// <summary>
        /// Saves one brand through the generic SaveMstCommon query and queues its division mapping.
        /// It also rebuilds the brand-to-user mapping when UserIDs is supplied. Every command goes
        /// into one dataList that a single SaveMaster call runs at the end.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BrandMaster(APIExtendedData apiData, LANRERIAWebBrandMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string err = string.Empty;

            try
            {
                // Both company lookups run before validation. Setup controls whether FLName is
                // stored, and CompanyInfo controls whether the user mapping is limited to a
                // division.
                FCANCompanyDivisionSetup Setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, err));
                }
                FCANCompanyInfo CompanyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, err));
                }

                // The steps run in this order: validation, then numbering, then authorization.
                // Each one returns early unless it succeeds, so a brand that fails validation
                // never uses up a number.
                ret = LANRERIAWebDocumentValidation.ValidateBrandMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.DataSaveSuccessfully)
                {
                    return ret;
                }

                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.DataSaveSuccessfully)
                {
                    return ret;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out err);
                if (!string.IsNullOrWhiteSpace(err)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, err)); }

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // SaveMstCommon is shared by several master types. A brand has no use for the
                // DOUBLE slot or some of the string slots, so it fills them with 0 and empty
                // strings. The positions must match the query, and the same layout is used in
                // SaveUpdate_FunctionMaster.
                dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER,
                    LANRERIASetQuerySubType.SaveMstCommon, new QueryParamML(ParamTypeML.STRING, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.INT, (int)info.CommonInfo.MasterType),
                    new QueryParamML(ParamTypeML.NSTRING, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.NSTRING, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.NSTRING, Setup.General.MultiLanguageApplicable == LANRERIAYesNo.YES ? info.CommonInfo.FLName : string.Empty),
                    new QueryParamML(ParamTypeML.INT, info.CommonInfo.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.DOUBLE, 0),
                    new QueryParamML(ParamTypeML.NSTRING, ""),
                    new QueryParamML(ParamTypeML.NSTRING, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.INT, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.NSTRING, ""),
                    new QueryParamML(ParamTypeML.STRING, ""))
                );

                // Division mappings are queued right after the master row, before any user-mapping
                // commands.
                SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.BRAND_DIVISION, info.DivisionIDs, dataList);
                // The user mapping is rebuilt whenever UserIDs is sent. The old rows within the
                // division filter are deleted and the listed users plus the super admin are
                // mapped, so an empty list leaves only the super admin. When UserIDs is null, the
                // existing user mappings are left as they are.
                if (info.UserIDs != null)
                {
                    // An empty condition leaves the delete and inserts unrestricted. When
                    // divisions apply and the request is not for the combined default division,
                    // the condition limits them to users that GetUserIDForDivision returns for the
                    // current division.
                    string whereCondition_MapData = string.Empty;
                    if (CompanyInfo.DivisionApplicable && apiData.division_id != LANRERIAGuidConstants.DefCombinedDivisionID.ToString())
                    {
                        whereCondition_MapData = " And UserID IN (" + GetUserIDForDivision(apiData) + ") ";
                    }

                    // The delete is queued ahead of the inserts, so running the list in order
                    // clears the old mapping before the new rows are added.
                    dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER, LANRERIASetQuerySubType.DeleteMapData,
                        new QueryParamML(ParamTypeML.STRING, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.INT, (int)info.CommonInfo.MasterType),
                        new QueryParamML(ParamTypeML.DATA, whereCondition_MapData)));

                    // When the super admin id is missing from the list it is appended with a
                    // comma. For example, an empty UserIDs becomes a separator followed by the
                    // super admin id. Splitting that gives a blank piece, which is skipped, and
                    // the super admin id, which is mapped.
                    string userIDs = info.UserIDs;
                    if (!userIDs.Contains(LANRERIAGuidConstants.DefSuperAdminID.ToString()))
                    {
                        userIDs = userIDs + ", " + LANRERIAGuidConstants.DefSuperAdminID;
                    }

                    if (!string.IsNullOrWhiteSpace(userIDs))
                    {
                        string[] ids = userIDs.Split(",".ToCharArray());

                        // Each non-blank id gets one SaveMapUserData command of type BRAND_MASTER.
                        // Each command carries the same division condition as the delete.
                        foreach (var itemIDs in ids)
                        {
                            if (string.IsNullOrWhiteSpace(itemIDs))
                            {
                                continue;
                            }

                            dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER, LANRERIASetQuerySubType.SaveMapUserData,
                                   new QueryParamML(ParamTypeML.STRING, itemIDs),
                                   new QueryParamML(ParamTypeML.STRING, info.CommonInfo.ID),
                                   new QueryParamML(ParamTypeML.INT, (int)LANRERIAUserVsAllowedMaster.BRAND_MASTER),
                                   new QueryParamML(ParamTypeML.DATA, whereCondition_MapData)
                               ));
                        }
                    }
                }

                // SaveMaster receives the master row, the division mapping and any user-mapping
                // commands together, along with the authInfo built earlier.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, dataList);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, ex.Message));
            }
        }
        #endregion

        #region Function Master
        /// <summary>
        /// Handles a grid of function rows by RowStatus. NEW and EDIT rows are saved one at a time,
        /// DELETE rows are deleted, and rows with any other status are ignored. A null list is
        /// InvalidInput, and an empty list returns success.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_FunctionMaster(APIExtendedData apiData, List<LANRERIAWebFunctionMasterInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string err = string.Empty;

            try
            {
                FCANCompanyDivisionSetup Setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, err));
                }

                foreach (var item in info_list)
                {
                    if (item.RowStatus == LANRERIARowStatus.NEW || item.RowStatus == LANRERIARowStatus.EDIT)
                    {
                        // The list is cleared for each row, so a SaveMaster call never repeats the
                        // commands of an earlier row.
                        dataList.Clear();
                        // Defaults and cleanup run before any field is read into the parameters,
                        // so the stored values are the cleaned ones.
                        item.SetDefaultValuesAndCleanData();
                        dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER,
                                           LANRERIASetQuerySubType.SaveMstCommon, new QueryParamML(ParamTypeML.STRING, item.CommonInfo.ID),
                                           new QueryParamML(ParamTypeML.INT, (int)item.CommonInfo.MasterType),
                                           new QueryParamML(ParamTypeML.NSTRING, item.CommonInfo.Name),
                                           new QueryParamML(ParamTypeML.NSTRING, item.CommonInfo.Code.CombineVoucherNumber),
                                           new QueryParamML(ParamTypeML.NSTRING, Setup.General.MultiLanguageApplicable == LANRERIAYesNo.YES ? item.CommonInfo.FLName : string.Empty),
                                           new QueryParamML(ParamTypeML.INT, item.CommonInfo.Inactive ? 1 : 0),
                                           new QueryParamML(ParamTypeML.DOUBLE, 0),
                                           new QueryParamML(ParamTypeML.NSTRING, ""),
                                           new QueryParamML(ParamTypeML.NSTRING, item.CommonInfo.Code.Prefix),
                                           new QueryParamML(ParamTypeML.INT, item.CommonInfo.Code.Num),
                                           new QueryParamML(ParamTypeML.NSTRING, ""),
                                           new QueryParamML(ParamTypeML.STRING, ""))
                           );

                        // The department mapping for the row is queued in the same list as its
                        // master row.
                        SaveMapping(LANRERIAMappingType.FUNCTION_DEPARTMENTS, LANRERIAConvert.ToGuid(item.CommonInfo.ID), item.UnderDepartmentIDs, dataList);

                        // NewMode is true only for NEW rows, so EDIT rows reach SaveMaster with
                        // NewMode false.
                        item.CommonInfo.NewMode = item.RowStatus == LANRERIARowStatus.NEW;
                        // No authorization info is passed. These rows also skip validation and
                        // SetMasterNumber, so the Code values are stored as the client sent them.
                        ret = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, item.CommonInfo, null, dataList);
                        if (ret.ReturnCode != LANRERIAServiceError.DataSaveSuccessfully)
                        {
                            return ret;
                        }
                    }
                    else if (item.RowStatus == LANRERIARowStatus.DELETE)
                    {
                        // A deletion runs at once through Delete_Document, outside dataList and
                        // SaveMaster. It receives the current local time as a formatted string and
                        // an empty string as its last argument.
                        FWDataFunctions.Delete_Document(apiData, item.CommonInfo.MasterType, item.CommonInfo.ID,
                            LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                    }
                }
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, ex.Message));
            }

            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataSaveSuccessfully, ""));
        }
        #endregion

        #region SAVE VOUCHER DRAFT
        /// <summary>
        /// Stores a voucher draft with a single SetData command and no validation. Any exception
        /// becomes CompleteError with its message.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_VoucherDraft(APIExtendedData apiData, LANRERIAVoucherDraftInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            try
            {
                info.SetDefaultValuesAndCleanData();

                // ApplySpecialSymbol runs first. After it, the two bracket characters are swapped
                // for fixed token strings, and the stored JSON text holds those tokens in their
                // place.
                string strJSON = LANRERIAConvert.ApplySpecialSymbol(info.JSON);
                strJSON = strJSON.Replace("[", "LANRERIA_OPEN_LARGE_BRACKET");
                strJSON = strJSON.Replace("}", "LANRERIA_CLOSE_LARGE_BRACKET");

                // The four parameters are the draft ID, the voucher type as an int, the
                // description and the converted JSON, in that order.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.APPLX_SERVER, LANRERIASetQuerySubType.SaveVoucherDraft,
                    new QueryParamML(ParamTypeML.STRING, info.ID),
                        new QueryParamML(ParamTypeML.INT, (int)info.VType),
                 new QueryParamML(ParamTypeML.NSTRING, info.Description),
                                        new QueryParamML(ParamTypeML.NSTRING, strJSON))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, ex.Message));
            }
        }
        #endregion

        #region Save_LastVoucherNoList
        /// <summary>
        /// Applies a batch of last-voucher-number changes with one SetData call. Rows marked
        /// IsDelete are deleted by ID, and every other row has its VNo and VDate updated. A null
        /// list is InvalidInput.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_LastVoucherNoList(APIExtendedData apiData, List<LANRERIALastVoucherInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string err = string.Empty;

            try
            {
                foreach (var item in info_list)
                {
                    // A delete needs only the row ID, while an update also sends the new number
                    // and the date.
                    if (item.IsDelete)
                    {
                        dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER,
                                  LANRERIASetQuerySubType.DeleteEtVoucherNumber,
                                      new QueryParamML(ParamTypeML.STRING, item.ID)
                          ));
                    }
                    else
                    {

                        dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER,
                                   LANRERIASetQuerySubType.UpdateEtVoucherNumber,
                                       new QueryParamML(ParamTypeML.STRING, item.ID),
                                       new QueryParamML(ParamTypeML.INT, item.VNo),
                                       new QueryParamML(ParamTypeML.DATETIME, item.VDate)));
                    }
                }


                // Every command for the batch goes to SetData in one call, and its result is
                // returned through ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, dataList));

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, ex.Message));
            }
        }
        #endregion

        #region Cost Allocation
        /// <summary>
        /// Replaces all indirect cost allocations for one GL attribute index. The existing rows for
        /// that index are deleted, then one row is inserted for each non-zero percentage. An empty
        /// list therefore clears every allocation for the index.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveIndirectCostAllocationOnAttribute(APIExtendedData apiData, int GLAttributeIndex, List<LANRERIAIndirectCostAllocationInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string err = string.Empty;

            try
            {

                // The delete is the first command in the list, so the new rows are inserted after
                // the old ones for this index are removed.
                dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER,
                                                           LANRERIASetQuerySubType.DeleteIndirectCostAllocationOnAttribute, new QueryParamML(ParamTypeML.STRING, GLAttributeIndex)
                           ));

                foreach (var item in info_list)
                {
                    // Zero percentages are dropped. For example, rows with 50, 0 and 50 produce
                    // two inserts. Negative values are not skipped by this check.
                    if (item.Percentage == 0)
                    {
                        continue;
                    }

                    // Each inserted row gets a new Guid, so allocation IDs change on every save.
                    // The parameters are the attribute index, the ledger id, the attribute id and
                    // the percentage.
                    dataList.Add(new SetDataInfo(DatabaseType.APPLX_SERVER,
                                                       LANRERIASetQuerySubType.SaveIndirectCostAllocationOnAttribute,
                                                           new QueryParamML(ParamTypeML.STRING, Guid.NewGuid()),
                                                        new QueryParamML(ParamTypeML.INT, GLAttributeIndex),
                                                           new QueryParamML(ParamTypeML.STRING, item.Ledger.id),
                                                           new QueryParamML(ParamTypeML.STRING, item.Attribute.id),
                                                           new QueryParamML(ParamTypeML.DOUBLE, item.Percentage)
                                       ));
                }


                // The delete and all inserts are sent to SetData together in one call.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, dataList));

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CompleteError, ex.Message));
            }
        }
        #endregion
    }
}
