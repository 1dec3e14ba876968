/*
 * Builds and runs the database writes behind several master screens: item UPC records with
 * optional EAN barcode generation, party credit limits, sales team membership, party-wise cartons,
 * substitute item links, and divisions with their user access. Each save method collects
 * SetDataInfo entries, each naming a master-database query subtype and its ordered parameters. It
 * then hands the list to either LANRERIAWebSaveDisplayCommonFunction.SaveMaster or
 * LANRERIAWebDataUtility.SetData. The UPC and division saves follow a fixed sequence: validate,
 * assign a master number, set authorization requirements, snapshot the object as JSON, then queue
 * queries. The mapping-style saves first queue a delete of the existing rows and then re-insert
 * the supplied ones, and any exception is caught and returned as Failed with its message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    // >> MASTER ===>
    static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Saves an item UPC master. Each step returns early on a non-success result, so later
        /// steps run only when validation, numbering and authorization have all succeeded. The
        /// final SaveMaster call receives the same autoInfo object that SetMasterAuthRequirement
        /// was given.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UPCMaster(APIExtendedData apiData, LANRERIAWebItemUPCInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidObject, "InvalidInput: info");

            // Default result; each step replaces it with its own result before it is checked.
            LANRERIAServiceRetObject jSonUnknown = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");

            // Queries are collected here in the order they must run, and SaveMaster receives them
            // all at the end.
            List<SetDataInfo> listQueries = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                jSonUnknown = LANRERIAWebDocumentValidation.ValidateUPCMaster(apiData, info);
                if (jSonUnknown.ReturnCode != LANRERIAServiceError.Success)
                    return jSonUnknown;

                // Runs only after validation has passed. info.CommonInfo.Code is passed in, and
                // its Prefix, Num and CombineVoucherNumber are read afterwards for the insert
                // parameters.
                jSonUnknown = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (jSonUnknown.ReturnCode != LANRERIAServiceError.Success)
                    return jSonUnknown;

                LANRERIAWebVoucherAuthorizationInfo autoInfo = info.InputFor_VoucherAuthorizationInfo();
                // Errors from this call come back through the out string rather than a return
                // code, so an empty or whitespace message means the step succeeded.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, autoInfo, info.CommonInfo, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                // The JSON snapshot is taken after numbering but before GenerateEANCode. That
                // method updates info.EANCode in place, so a newly generated CodeNo and Code reach
                // the query parameters but not DisplayJSON.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // resInfo supplies the barcode prefix, number, generate flag and full code used as
                // the last four query parameters.
                LANRERIAWebEANCodeInfo resInfo = GenerateEANCode(apiData, info.EANCode, out error);

                // Parameter order must match the SaveMstItemUPCNew query. The combined voucher
                // number is passed twice, attributes 1 to 10 follow the item, booleans are sent as
                // 1 or 0, and the five MultiDet names come before their five ids.
                listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                    LANRERIASetQuerySubType.SaveMstItemUPCNew,
                    new QueryParamML[]
                    {
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.CommonInfo.ID),
                        new QueryParamML( ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML( ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Item.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute1.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute2.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute3.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute4.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute5.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute6.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute7.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute8.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute9.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Attribute.Attribute10.id),
                        new QueryParamML( ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.CorrectionFactor.id),
                        new QueryParamML( ParamTypeML.String, info.CommonInfo.Code.Prefix),
                        new QueryParamML( ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML( ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.SubItem.id),
                        new QueryParamML( ParamTypeML.String, info.MultiDet1.name),
                        new QueryParamML( ParamTypeML.String, info.MultiDet2.name),
                        new QueryParamML( ParamTypeML.String, info.MultiDet3.name),
                        new QueryParamML( ParamTypeML.String, info.MultiDet4.name),
                        new QueryParamML( ParamTypeML.String, info.MultiDet5.name),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.MultiDet1.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.MultiDet2.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.MultiDet3.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.MultiDet4.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.MultiDet5.id),
                        new QueryParamML( ParamTypeML.String, info.MarketPlaceCode),
                        new QueryParamML( ParamTypeML.String, resInfo.Prefix),
                        new QueryParamML( ParamTypeML.Int, resInfo.CodeNo),
                        new QueryParamML( ParamTypeML.Int, resInfo.GenerateNow ? 1 : 0),
                        new QueryParamML( ParamTypeML.String, resInfo.Code)
                    }));

                // SaveMaster receives the common info, the authorization details and the queued
                // query list, and its result is returned unchanged.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, autoInfo, listQueries);
            }
            catch (Exception ex)
            {
                // Any exception, for example from a null Attribute or MultiDet member while
                // building parameters, ends up here as Failed with the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message));
            }
        }
        /// <summary>
        /// Fills in the barcode number and full code of an EAN record and returns the same object
        /// it was given. A null input yields a new empty record, so the caller's parameter reads
        /// still have an object. A failed lookup yields null, with the error in strErrorInfo.
        /// </summary>
        static LANRERIAWebEANCodeInfo GenerateEANCode(APIExtendedData apiData, LANRERIAWebEANCodeInfo info, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            if (info == null)
                return new LANRERIAWebEANCodeInfo();

            // Generation happens only when a prefix is set, generation is requested and no code
            // exists yet. Otherwise the record is returned untouched, keeping any CodeNo and Code
            // it already holds.
            if (!string.IsNullOrWhiteSpace(info.Prefix) && info.GenerateNow && !info.AlreadyGenerated)
            {
                // The next number is the highest BarcodeNo already stored for this prefix plus
                // one. IsNull turns a prefix with no rows into 0, giving 1. Single quotes in the
                // prefix are doubled before it is placed in the SQL literal.
                DataSet ds = FWDataFunctions.GetMiscData("Select IsNull(Max(BarcodeNo),0) + 1 as BarCodeNo " +
                        " From MstItemUPC " +
                        " Where BarcodePrefix = '" + info.Prefix.Replace("'", "''") + "'", apiData.db_name, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                // An empty or missing result set also starts numbering at 1.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    info.CodeNo = 1;
                else
                    info.CodeNo = LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["BarCodeNo"]);

                // The number is zero-padded to at least five digits, so prefix "12" with CodeNo 7
                // gives "1200007". Numbers above 99999 simply make the code longer.
                string code = info.Prefix + string.Format("{0:D" + 5 + "}", info.CodeNo);

                int OddSum = 0;
                int EvenSum = 0;
                int CheckSum = 0;
                int counter = 1;

                // Positions are counted from 1 at the left; odd positions go to OddSum and even
                // ones to EvenSum. For "1200007" the odd digits 1, 0, 0, 7 sum to 8 and the even
                // digits 2, 0, 0 sum to 2.
                foreach (char ch in code)
                {
                    if (counter % 2 != 0)
                        OddSum += LANRERIAConvert.ToInt32(ch.ToString());
                    else
                        EvenSum += LANRERIAConvert.ToInt32(ch.ToString());

                    counter++;
                }

                // Even positions are weighted by three. In the example, 8 + 2 × 3 = 14, and 10 −
                // (14 % 10) = 6, so the final code is "12000076".
                CheckSum = OddSum + EvenSum * 3;
                var RoundedCheckSum = 10 - (CheckSum % 10);

                // When the weighted sum is already a multiple of ten, 10 − 0 gives 10, which must
                // become the single digit 0.
                if (RoundedCheckSum == 10)
                    RoundedCheckSum = 0;

                // Appending the check digit makes the stored code one character longer than the
                // padded base.
                info.Code = code + RoundedCheckSum;
            }

            return info;
        }
        /// <summary>
        /// Replaces all credit limit rows of a party and sub party with the given list. The delete
        /// and every insert go into one SetData call, so an empty list only deletes and leaves the
        /// party with no limits.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BPCreditLimitAlter(APIExtendedData apiData, string PartyID, string SubPartyID, List<LANRERIAWebBPCreditLimitAlterInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidObject, "InvalidInput: info");

            LANRERIAServiceRetObject jSonUnknown = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");

            List<SetDataInfo> listQueries = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                // The division setup decides below whether each row's brand is stored.
                FCANCompanyDivisionSetup divInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, error));

                // A brand id is written only when brand-wise documents are enabled. Otherwise the
                // brand column gets null, whatever the row carries.
                LANRERIAYesNo checkDivisionImplemented = divInfo.Inventory.BrandWiseDocument;

                //Delete Existing
                listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                        LANRERIASetQuerySubType.DeleteCreditLimitForParty,
                        new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.UniqueIdentifier, PartyID ), // Party id
                        new QueryParamML(ParamTypeML.UniqueIdentifier, SubPartyID ), // Sub party id
                    }));

                // Each row is normalized by SetDefaultValuesAndCleanData before its values are
                // read. Every row uses the PartyID and SubPartyID passed to the method, not values
                // of its own.
                foreach (LANRERIAWebBPCreditLimitAlterInfo info in info_list)
                {
                    info.SetDefaultValuesAndCleanData();

                    // apiData.user_id records the saving user on every inserted limit row.
                    listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                         LANRERIASetQuerySubType.SaveCreditLimit,
                         new QueryParamML[]
                     {
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.ID ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, PartyID ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, SubPartyID ),
                        new QueryParamML( ParamTypeML.Decimal, info.CreditLimit ),
                        new QueryParamML( ParamTypeML.Decimal, info.MaxLimit ),
                        new QueryParamML( ParamTypeML.Int, info.CreditDays ),
                        new QueryParamML( ParamTypeML.Int, info.GraceDays ),
                        new QueryParamML( ParamTypeML.DateTime, info.DateFrom ),
                        new QueryParamML( ParamTypeML.DateTime, info.DateTo ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, apiData.user_id ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, checkDivisionImplemented == LANRERIAYesNo.Yes ? info.Brand.id :null),
                        new QueryParamML( ParamTypeML.String, info.Remark ),
                     }));
                }

                // The queued delete precedes the inserts in the list handed to SetData, so the old
                // rows are removed before the new ones are written.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listQueries));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message));
            }
        }
        /// <summary>
        /// Rebuilds a sales team's membership. The team's existing mapping rows are deleted by team
        /// ID, then one row is inserted per salesman, each with a fresh Guid and the team name
        /// repeated. A null SalesmanList makes the foreach throw, which is caught and returned as
        /// Failed.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_SalesTeamMappingMaster(APIExtendedData apiData, LANRERIAWebSalesTeamFormation info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidObject, "InvalidInput: info");

            LANRERIAServiceRetObject jSonUnknown = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");

            List<SetDataInfo> listQueries = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                //Delete Existing
                listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                        LANRERIASetQuerySubType.DeleteSalesTeamMappingNew,
                        new QueryParamML[]
                    {
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.ID ),
                    }));

                foreach (IDName record in info.SalesmanList)
                {
                    listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                                   LANRERIASetQuerySubType.SaveSalesTeamMappingNew,
                                   new QueryParamML[]
                               {
                        new QueryParamML( ParamTypeML.UniqueIdentifier, Guid.NewGuid() ),
                        new QueryParamML( ParamTypeML.String, info.Name ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.ID ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, record.id ),
                        new QueryParamML( ParamTypeML.Int, LANRERIAMenuMaster.C_ModSalesTeamMapping.GetHashCode() ),
                               }));
                }

                // The delete and all inserts are sent together in one SetData call, with the
                // delete first in the list.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listQueries));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message));
            }
        }
        /// <summary>
        /// Saves party-wise carton rows one at a time according to each row's RowStatus. New and
        /// modified rows go through SaveMaster, deleted rows go through Delete_Document, and rows
        /// with any other status are skipped.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PartyWiseCarton(APIExtendedData apiData, string PartyID, List<LANRERIAWebPartyWiseCartonInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidObject, "InvalidInput: info");

            LANRERIAServiceRetObject jSonUnknown = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");

            List<SetDataInfo> listQueries = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                foreach (LANRERIAWebPartyWiseCartonInfo info in info_list)
                {
                    if (info.RowStatus == LANRERIARowStatus.NewRow || info.RowStatus == LANRERIARowStatus.ModifiedRow)
                    {
                        info.SetDefaultValuesAndCleanData();
                        // A fresh list for each row means each SaveMaster call carries only that
                        // row's insert.
                        listQueries = new List<SetDataInfo>();
                        listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                                LANRERIASetQuerySubType.SavePartyWiseCarton,
                                new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.UniqueIdentifier, info.ID),
                                new QueryParamML(ParamTypeML.UniqueIdentifier, PartyID ), // Party id
                                new QueryParamML(ParamTypeML.String, info.Carton ),
                                new QueryParamML(ParamTypeML.DateTime, info.Date ),
                                new QueryParamML( ParamTypeML.Int, LANRERIAMenuMaster.C_ModPartyWiseCarton.GetHashCode()),
                            }));

                        // A minimal common info holding just the row ID and whether the row is new
                        // is built for SaveMaster. No authorization info is passed here.
                        LANRERIAWebMasterCommonInfo commInfo = new LANRERIAWebMasterCommonInfo();
                        commInfo.ID = info.ID;
                        commInfo.NewMode = info.RowStatus == LANRERIARowStatus.NewRow;

                        jSonUnknown = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, commInfo, null, listQueries);
                        // The loop stops at the first row whose save fails and returns that
                        // result; rows after it are not processed.
                        if (jSonUnknown.ReturnCode != LANRERIAServiceError.Success)
                            return jSonUnknown;
                    }
                    else if (info.RowStatus == LANRERIARowStatus.DeletedRow)
                    {
                        // The deletion is stamped with the current local time and an empty final
                        // argument.
                        FWDataFunctions.Delete_Document(apiData, LANRERIAMenuMaster.C_ModPartyWiseCarton, info.ID,
                            LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                    }
                }
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message));
            }

            // Reached when every row was processed without a failed save, including when the list
            // is empty.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));
        }
        /// <summary>
        /// Saves substitute-item links for one item. A delete of every existing
        /// item-versus-substitute mapping for ItemID is queued first. Each new or modified row then
        /// adds its mapping through SaveMapping, and deleted rows go to Delete_Document under the
        /// given MasterType.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_SubstituteItemMapping(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string ItemID, List<LANRERIAWebSubstituteItemMappingInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidObject, "InvalidInput: info");

            LANRERIAServiceRetObject jSonUnknown = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");

            string error = string.Empty;

            try
            {
                List<SetDataInfo> listQueries = new List<SetDataInfo>();

                // The delete is keyed by ItemID and the item-versus-substitute mapping type, so
                // mappings of other types for the same item are untouched.
                listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                            LANRERIASetQuerySubType.DeleteMapCommon,
                            new QueryParamML[]
                        {
                        new QueryParamML( ParamTypeML.UniqueIdentifier, ItemID ),
                        new QueryParamML( ParamTypeML.Int, LANRERIAMappingType.C_ItemVsSubstituteItem.GetHashCode())
                        }));

                foreach (LANRERIAWebSubstituteItemMappingInfo info in info_list)
                {
                    if (info.RowStatus == LANRERIARowStatus.NewRow || info.RowStatus == LANRERIARowStatus.ModifiedRow)
                    {
                        info.SetDefaultValuesAndCleanData();

                        // Both ids are converted to Guid before SaveMapping is called, and
                        // SaveMapping is given the shared query list.
                        SaveMapping(LANRERIAMappingType.C_ItemVsSubstituteItem, LANRERIAConvert.ToGuid(ItemID), LANRERIAConvert.ToGuid(info.SubstituteItem.id), listQueries);

                        LANRERIAWebMasterCommonInfo commInfo = new LANRERIAWebMasterCommonInfo();
                        commInfo.ID = info.ID;
                        commInfo.NewMode = info.RowStatus == LANRERIARowStatus.NewRow;

                        // SaveMaster is called for each row with the list as it stands at that
                        // point, the queued delete included.
                        jSonUnknown = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, commInfo, null, listQueries);
                        if (jSonUnknown.ReturnCode != LANRERIAServiceError.Success)
                            return jSonUnknown;
                    }
                    else if (info.RowStatus == LANRERIARowStatus.DeletedRow)
                    {
                        FWDataFunctions.Delete_Document(apiData, MasterType, info.ID,
                            LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                    }
                }
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message));
            }

            // Reached when no row's save failed, including when the list is empty or holds only
            // deleted or unchanged rows.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));
        }
        /// <summary>
        /// Saves a division master together with the users allowed to access it. Company division
        /// setup and company info are loaded first, because the insert and the user-mapping delete
        /// depend on them. Validation, numbering and authorization follow, each returning early on
        /// failure.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Division(APIExtendedData apiData, LANRERIAWebDivisionMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidObject, "InvalidInput: info");

            LANRERIAServiceRetObject jSonUnknown = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");

            List<SetDataInfo> listQueries = new List<SetDataInfo>();
            string error = string.Empty;

            try
            {
                FCANCompanyDivisionSetup divInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, error));

                FCANCompanyInfo compInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, error));

                jSonUnknown = LANRERIAWebDocumentValidation.ValidateDivisionMaster(apiData, info);
                if (jSonUnknown.ReturnCode != LANRERIAServiceError.Success)
                    return jSonUnknown;

                jSonUnknown = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (jSonUnknown.ReturnCode != LANRERIAServiceError.Success)
                    return jSonUnknown;

                LANRERIAWebVoucherAuthorizationInfo autoInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, autoInfo, info.CommonInfo, out error);
                if (!string.IsNullOrWhiteSpace(error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                // The snapshot is taken after numbering, so DisplayJSON includes the assigned
                // code.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The foreign-language name is stored only when multi-language is enabled;
                // otherwise an empty string is written. The image is sent as bytes decoded from
                // base64, so text that is not valid base64 throws and is returned as Failed.
                listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                    LANRERIASetQuerySubType.SaveDivisionMasterNew,
                    new QueryParamML[]
                    {
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.CommonInfo.ID),
                        new QueryParamML( ParamTypeML.String, info.CommonInfo.Name),
                        new QueryParamML( ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML( ParamTypeML.String, divInfo.General.MultiLanguageApplicable != LANRERIAYesNo.Yes ? string.Empty : info.CommonInfo.FLName),
                        new QueryParamML( ParamTypeML.String, info.PrintName),
                        new QueryParamML( ParamTypeML.String, info.Address.Address1),
                        new QueryParamML( ParamTypeML.String, info.Address.Address2),
                        new QueryParamML( ParamTypeML.String, info.Address.Address3),
                        new QueryParamML( ParamTypeML.String, info.Address.PIN),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Address.City.id ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Address.State.id ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.Address.Country.id ),
                        new QueryParamML( ParamTypeML.String, info.Address.Phone),
                        new QueryParamML( ParamTypeML.String, info.Address.Cell),
                        new QueryParamML( ParamTypeML.String, info.Address.Fax),
                        new QueryParamML( ParamTypeML.String, info.Address.Email),
                        new QueryParamML( ParamTypeML.String, info.HomePage),
                        new QueryParamML( ParamTypeML.String, info.EstCode),
                        new QueryParamML( ParamTypeML.String, info.ESINo),
                        new QueryParamML( ParamTypeML.String, info.PFNo),
                        new QueryParamML( ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                        new QueryParamML( ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.PostingParty.id),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.PostingSubParty.id),
                        new QueryParamML( ParamTypeML.String, info.CommonInfo.Code.Prefix),
                        new QueryParamML( ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML( ParamTypeML.Image, Convert.FromBase64String( LANRERIAConvert.ToString(info.DivisionImage)) )
                    }));

                string divisionUserCondition = string.Empty;

                // When divisions apply and the caller works in a specific division rather than the
                // combined one, the delete is narrowed to users mapped to that division. Mappings
                // held by users of other divisions are then kept. For users A and B the condition
                // becomes " And UserID IN ('A','B') ".
                if (compInfo.DivisionApplicable && LANRERIAConvert.ToGuid(apiData.division_id) != LANRERIAGuidConstants.DefCombinedDivisionID)
                    divisionUserCondition = " And UserID IN (" + GetUserIDForDivision(apiData) + ") ";

                listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                    LANRERIASetQuerySubType.DeleteMapData,
                    new QueryParamML[]
                    {
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.CommonInfo.ID ),
                        new QueryParamML( ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode() ),
                        new QueryParamML( ParamTypeML.Condition, divisionUserCondition ),
                    }));

                // The super admin is always mapped. The check is a substring test on the
                // comma-separated text, so "A, B" becomes "A, B, " followed by the super admin id.
                if (!info.UserIDs.Contains(LANRERIAGuidConstants.DefSuperAdminID.ToString()))
                    info.UserIDs = info.UserIDs + ", " + LANRERIAGuidConstants.DefSuperAdminID;

                // Splitting on commas can leave leading spaces and empty pieces. Blank pieces are
                // skipped below, and the rest are passed exactly as split.
                string[] arr_userids = info.UserIDs.Split(",".ToCharArray());

                foreach (string id in arr_userids)
                {
                    if (string.IsNullOrWhiteSpace(id))
                        continue;

                    // Each user gets one user-versus-division row pointing at this division.
                    listQueries.Add(new SetDataInfo(DatabaseType.MasterDb,
                                   LANRERIASetQuerySubType.SaveMapUserData,
                                   new QueryParamML[]
                               {
                        new QueryParamML( ParamTypeML.UniqueIdentifier, id ),
                        new QueryParamML( ParamTypeML.UniqueIdentifier, info.CommonInfo.ID ),
                        new QueryParamML( ParamTypeML.Int, LANRERIAUserVsAllowedMaster.C_UserVsDivision.GetHashCode()),
                               }));
                }

                // Stored division info is cleared only after a successful save; a failed or null
                // result leaves it as it is.
                jSonUnknown = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, autoInfo, listQueries);
                if (jSonUnknown != null && jSonUnknown.ReturnCode == LANRERIAServiceError.Success)
                    LANRERIAWebServiceStaticData.ClearDivisionInfo(apiData);

                return jSonUnknown;
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message));
            }
        }

        /// <summary>
        /// Returns the users mapped to the caller's current division as a quoted, comma-separated
        /// list for a SQL IN clause. When no rows come back it returns the empty Guid in quotes, so
        /// the IN list is never empty.
        /// </summary>
        internal static string GetUserIDForDivision(APIExtendedData apiData)
        {
            string error = "";
            // The division id has its single quotes doubled before it is embedded in the query
            // text.
            DataSet dsUser =
                    FWDataFunctions.GetMiscData("Select UserID From MapUserData " +
                                              "Where Type = " + LANRERIAUserVsAllowedMaster.C_UserVsDivision.GetHashCode() + " " +
                                              "And MapMasterID = '" + LANRERIAConvert.ToString(apiData.division_id).Replace("'", "''") + "'"
                                              , apiData.db_name, out error, true);

            if (LANRERIAValidateData.IsNotValidDataSet(dsUser))
                return "'" + Guid.Empty + "'";

            string userIDStr = "";

            foreach (DataRow dRow in dsUser.Tables[0].Rows)
                userIDStr += "'" + dRow["UserID"] + "',";

            // Drops the trailing comma: rows A and B build "'A','B'," and end as "'A','B'".
            userIDStr = userIDStr.Remove(userIDStr.Length - 1);

            return userIDStr;
        }
    }
}
