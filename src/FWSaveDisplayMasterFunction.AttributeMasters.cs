/*
 * Builds and persists master records for barcode mappings, ledger attribute masters, branch UDF
 * masters and item attribute masters by queuing parameterised Mst-database commands as SetDataInfo
 * entries. The barcode mapping path hands its list straight to LANRERIAWebDataUtility.SetData. The
 * three master paths share one sequence: read the company division setup, validate, assign the
 * master number, set the authorization requirement, serialise the info into DisplayJSON, queue the
 * save commands, then pass the list to LANRERIAWebSaveDisplayCommonFunction.SaveMaster. Any
 * failing step returns at once, and exceptions raised inside the try blocks come back as Error
 * results carrying the exception message.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;


namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Replaces all barcode mappings for one ItemID/SubItemID pair: one delete is queued, then
        /// one insert per entry, and the whole list is submitted in a single SetData call.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemBPBarcodeMapping(APIExtendedData apiData, string ItemID, string SubItemID,
                                                                            List<LANRERIAWebItemBPBarcodeMappingInfo> info_list)
        {
            // A null list returns InvalidInput directly, without going through ReturnWithQuery as
            // the later results do.
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                // The delete is added to the list before any insert, so the new rows are not
                // removed by it within the same submission; an empty info_list queues only this
                // delete, which clears the pair's mappings.
                list.Add(new SetDataInfo(DatabaseType.Mst, LANRERIASetQuerySubType.DeleteMapItemBarcodeForItem,
                            new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.Int,  ItemID, 0),
                                new QueryParamML(ParamTypeML.Int,  SubItemID, 0),
                            }));

                foreach (LANRERIAWebItemBPBarcodeMappingInfo dt in info_list)
                {
                    // Mutates the caller's objects in place, and has to run before their fields
                    // are read into the parameters below.
                    dt.SetDefaultValuesAndCleanData();

                    // Each insert gets a fresh Guid as its key, so mappings with identical content
                    // still produce separate rows; a null Party, SubParty or ClassificationCode
                    // throws here and ends in the catch as an Error.
                    list.Add(new SetDataInfo(DatabaseType.Mst, LANRERIASetQuerySubType.SaveMapItemBarcode,
                                new QueryParamML[]
                                {
                                    new QueryParamML(ParamTypeML.Int,  Guid.NewGuid(), 0),
                                    new QueryParamML(ParamTypeML.Int,  ItemID, 0),
                                    new QueryParamML(ParamTypeML.Varchar,  dt.Barcode, 0),
                                    new QueryParamML(ParamTypeML.Int,  SubItemID, 0),
                                    new QueryParamML(ParamTypeML.Int,  dt.Party.id, 0),
                                    new QueryParamML(ParamTypeML.Int,  dt.SubParty.id, 0),
                                    new QueryParamML(ParamTypeML.Int,  dt.ClassificationCode.id, 0),
                                    new QueryParamML(ParamTypeML.Varchar,  dt.CollectionText, 0),
                                    new QueryParamML(ParamTypeML.Varchar,  dt.PackingInstruction, 0),
                                    new QueryParamML(ParamTypeML.Varchar,  dt.BPProductCode, 0),
                                })); 
                }

                // The SetData result, success or failure, is passed through ReturnWithQuery
                // unchanged in meaning.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, list));
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves a ledger attribute master and, alongside it, one item attribute row for each
        /// attribute property row returned by SelectItemSubDetAttibProperty.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GLAttributeMaster(APIExtendedData apiData, LANRERIAWebGLAttributeMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string error = string.Empty;
            // Read before the try block, so an exception thrown by this call is not turned into an
            // Error result by this method's catch.
            FCANCompanyDivisionSetup cds = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error);
            if (!string.IsNullOrWhiteSpace(error))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

            try
            {
                ret_obj = LANRERIAWebDocumentValidation.ValidateGLAttributeMaster(apiData, info);
                // Validation reports success with VoucherNumberSuccessfullyGenerated, so that
                // code, not DataSavedSuccessfully, is the one that lets the save continue.
                if (ret_obj.ReturnCode != LANRERIAServiceError.VoucherNumberSuccessfullyGenerated)
                    return ret_obj;

                // Receives info.CommonInfo.Code, whose CombineVoucherNumber, Prefix and Num are
                // read when the parameters are built below, so numbering has to come first.
                ret_obj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret_obj.ReturnCode != LANRERIAServiceError.VoucherNumberSuccessfullyGenerated)
                    return ret_obj;

                LANRERIAWebVoucherAuthorizationInfo vai = info.InputFor_VoucherAuthorizationInfo();
                // Failure is reported only through the error out-parameter; a non-blank error
                // stops the save.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vai, info.CommonInfo, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                // Serialised after numbering and the authorization step, so the JSON reflects info
                // as it stands at this point; changes made later are not included.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The ledger attribute row is queued first, ahead of the item attribute rows added
                // below.
                list.Add(new SetDataInfo(DatabaseType.Mst, LANRERIASetQuerySubType.SaveMstLedgerAttribute,
                            new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.Int,  info.CommonInfo.ID, 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Name, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.Sequence.GetHashCode() - 1, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.CommonInfo.MasterType.GetHashCode(), 0),
                                new QueryParamML(ParamTypeML.Int,  info.Ledger.id, 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Code.CombineVoucherNumber, 0),
                                new QueryParamML(ParamTypeML.Varchar,  (cds.General.MultiLanguageApplicable != LANRERIAYesNo.Yes  ? string.Empty : info.CommonInfo.FLName), 0),
                                new QueryParamML(ParamTypeML.TinyInt,  (info.CommonInfo.Inactive ? 1 : 0), 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Code.Prefix, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.CommonInfo.Code.Num, 0),
                                new QueryParamML(ParamTypeML.SmallInt, null, 0),
                                new QueryParamML(ParamTypeML.Int,  info.SpecificDivision.id, 0),
                            }));

                // The filter text is built from the numeric values of ItemAttrib1 and ItemAttrib10
                // and bounds DocumentType inclusively, so every document type between them is
                // selected.
                DataSet result = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectItemSubDetAttibProperty, apiData.db_name, new object[]
                                                    {
                                                        " And DocumentType >= " + LANRERIADocumentBased.ItemAttrib1.GetHashCode() + 
                                                        " And DocumentType <= " + LANRERIADocumentBased.ItemAttrib10.GetHashCode() + ""
                                                    }, false, out error, true);

                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                // When the data set is not valid, for example with no rows, only the ledger
                // attribute row is saved.
                if (!LANRERIAValidateData.IsNotValidDataSet(result))
                {
                    // Each property row yields an item attribute entry that shares the master's
                    // ID, name, code and inactive flag but takes Sequence and GroupID from the
                    // row, with the item id passed as null.
                    foreach (DataRow dt in result.Tables[0].Rows)
                        list.Add(new SetDataInfo(DatabaseType.Mst, LANRERIASetQuerySubType.SaveItemAttibuteMaster,
                            new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.Int,  info.CommonInfo.ID, 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Name, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  dt["Sequence"], 0),
                                new QueryParamML(ParamTypeML.SmallInt,  LANRERIAMenuMaster.ItemAttributeMaster.GetHashCode(), 0),
                                new QueryParamML(ParamTypeML.Int,  dt["GroupID"], 0),
                                new QueryParamML(ParamTypeML.Int, null, 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Code.CombineVoucherNumber, 0),
                                new QueryParamML(ParamTypeML.Varchar,  (cds.General.MultiLanguageApplicable != LANRERIAYesNo.Yes  ? string.Empty : info.CommonInfo.FLName), 0),
                                new QueryParamML(ParamTypeML.SmallInt,  (info.CommonInfo.Inactive ? 1 : 0), 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Code.Prefix, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.CommonInfo.Code.Num, 0),
                                new QueryParamML(ParamTypeML.SmallInt, null, 0),
                                new QueryParamML(ParamTypeML.Int, null, 0),
                            }));
                }

                // A failed SaveMaster result is returned as it is; only success is rebuilt below
                // with an empty message.
                ret_obj = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vai, list);
                if (ret_obj.ReturnCode != LANRERIAServiceError.DataSavedSuccessfully)
                {
                    return ret_obj;
                }

                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataSavedSuccessfully, ""));
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves a branch UDF master through the same validate, number, authorize and SaveMaster
        /// sequence, queuing a single SaveMstBranchUDF command.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BranchUDFMaster(APIExtendedData apiData, LANRERIAWebBranchUDFMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Unlike the attribute master paths, defaults and cleanup are applied to info before
            // validation, so the validator sees the cleaned data.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string error = string.Empty;
            try
            {
                // Fetched inside the try block here, so an exception from it becomes an Error
                // result.
                FCANCompanyDivisionSetup cds = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                ret_obj = LANRERIAWebDocumentValidation.ValidateBranchUDFMaster(apiData, info);
                // As in the other masters, VoucherNumberSuccessfullyGenerated is the success code
                // that validation returns.
                if (ret_obj.ReturnCode != LANRERIAServiceError.VoucherNumberSuccessfullyGenerated)
                    return ret_obj;

                ret_obj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret_obj.ReturnCode != LANRERIAServiceError.VoucherNumberSuccessfullyGenerated)
                    return ret_obj;

                LANRERIAWebVoucherAuthorizationInfo vai = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vai, info.CommonInfo, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                // DisplayJSON holds the cleaned, numbered state of info because it is produced
                // after those steps.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // This command carries no ledger, group or division id, and sends only nine
                // parameters compared with the attribute masters' longer lists.
                list.Add(new SetDataInfo(DatabaseType.Mst, LANRERIASetQuerySubType.SaveMstBranchUDF,
                            new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.Int,  info.CommonInfo.ID, 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Name, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.Sequence.GetHashCode() - 1, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.CommonInfo.MasterType.GetHashCode(), 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Code.CombineVoucherNumber, 0),
                                new QueryParamML(ParamTypeML.Varchar,  (cds.General.MultiLanguageApplicable != LANRERIAYesNo.Yes  ? string.Empty : info.CommonInfo.FLName), 0),
                                new QueryParamML(ParamTypeML.SmallInt,  (info.CommonInfo.Inactive ? 1 : 0), 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Code.Prefix, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.CommonInfo.Code.Num, 0),
                            }));

                // SaveMaster receives the common info, the authorization info and the queued
                // commands together; a non-success result is returned unchanged.
                ret_obj = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vai, list);
                if (ret_obj.ReturnCode != LANRERIAServiceError.DataSavedSuccessfully)
                {
                    return ret_obj;
                }

                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataSavedSuccessfully, ""));
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Saves one item attribute master, recording its group, item and parent ids, with a single
        /// SaveItemAttibuteMaster command passed to SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemAttributeMaster(APIExtendedData apiData, LANRERIAWebItemAttributeMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> list = new List<SetDataInfo>();
            string error = string.Empty;
            try
            {
                FCANCompanyDivisionSetup cds = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                // Validation has to report VoucherNumberSuccessfullyGenerated before numbering is
                // attempted.
                ret_obj = LANRERIAWebDocumentValidation.ValidateItemAttributeMaster(apiData, info);
                if (ret_obj.ReturnCode != LANRERIAServiceError.VoucherNumberSuccessfullyGenerated)
                    return ret_obj;

                // Supplies the code fields that become the CombineVoucherNumber, Prefix and Num
                // parameters further down.
                ret_obj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret_obj.ReturnCode != LANRERIAServiceError.VoucherNumberSuccessfullyGenerated)
                    return ret_obj;

                LANRERIAWebVoucherAuthorizationInfo vai = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vai, info.CommonInfo, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Uses the same query subtype that the ledger attribute save uses for its per-row
                // entries, but here the group, item and parent ids come from info itself.
                list.Add(new SetDataInfo(DatabaseType.Mst, LANRERIASetQuerySubType.SaveItemAttibuteMaster,
                            new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.Int,  info.CommonInfo.ID, 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Name, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.Sequence.GetHashCode() - 1, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.CommonInfo.MasterType.GetHashCode(), 0),
                                new QueryParamML(ParamTypeML.Int,  info.Group.id, 0),
                                new QueryParamML(ParamTypeML.Int,  info.Item.id, 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Code.CombineVoucherNumber, 0),
                                new QueryParamML(ParamTypeML.Varchar,  (cds.General.MultiLanguageApplicable != LANRERIAYesNo.Yes  ? string.Empty : info.CommonInfo.FLName), 0),
                                new QueryParamML(ParamTypeML.SmallInt,  (info.CommonInfo.Inactive ? 1 : 0), 0),
                                new QueryParamML(ParamTypeML.Varchar,  info.CommonInfo.Code.Prefix, 0),
                                new QueryParamML(ParamTypeML.SmallInt,  info.CommonInfo.Code.Num, 0),
                                new QueryParamML(ParamTypeML.SmallInt, null, 0),
                                new QueryParamML(ParamTypeML.Int,  info.UnderParent.id, 0),
                            }));

                // Any non-success result from SaveMaster is returned as it is; success is rebuilt
                // with an empty message and passed through ReturnWithQuery.
                ret_obj = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vai, list);
                if (ret_obj.ReturnCode != LANRERIAServiceError.DataSavedSuccessfully)
                {
                    return ret_obj;
                }

                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataSavedSuccessfully, ""));
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
    }
}
