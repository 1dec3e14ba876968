/*
 * Builds and submits the database writes for the territory, reference bank, country, state, city
 * and currency masters, and queues the commands that link one ID to other IDs in the mapping
 * records. The territory, country, state, city and currency saves share one chain: validate,
 * assign the master number, work out authorization, serialize the input into DisplayJSON, then
 * place one parameter array in a list and hand it to SaveMaster. The reference bank save skips
 * validation, numbering and authorization, and the currency save never reads the company/division
 * setup. Each step signals success only by RequestedResourceSaved or a blank message, and the
 * first failure is returned at once. The mapping helpers run no SQL themselves: they append
 * commands to a list owned by the caller, as query text or as SetDataInfo entries.
 * DisplayMappingTransaction reads linked IDs back as one comma-joined string in the form the
 * string overloads accept.
 */
using FCAIntUtility; using LANRERIAIntUtility;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        #region SaveUpdate Sub Setup Function

        #region SaveUpdate_Territory

        /// <summary>
        /// Saves one territory master. A null info returns InvalidInput directly, without
        /// ReturnWithQuery. A failing validation or numbering result is returned as it came. A
        /// non-blank setup or authorization message is wrapped by ReturnWithQuery. Otherwise the
        /// result of SaveMaster is returned. The setup is read before the try block, unlike the
        /// other saves here, so an exception thrown by that read reaches the caller instead of
        /// becoming an InternalServerError result.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Territory(APIExtendedData apiData, LANRERIAWebTerritoryMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            // This starting value is never returned, because ret is always reassigned by
            // validation before any path returns it.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, "Error");

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            string message = string.Empty;
            // The setup lookup reports failure only through a non-blank message, not through its
            // return value. The setup is used later for one thing: the MultiLanguageApplicable
            // flag that decides whether FLName is stored.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out message);
            if (!String.IsNullOrWhiteSpace(message))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, message));
            }

            try
            {
                // Validation signals success with RequestedResourceSaved, the same code SaveMaster
                // uses. Any other code stops the save and is passed back unchanged, with no
                // ReturnWithQuery wrapping.
                ret = LANRERIAWebDocumentValidation.ValidateTerritoryMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                // Numbering must run before the parameter array is built, because that array reads
                // CombineVoucherNumber, Prefix and Num from the same Code object passed here.
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                // The same vaInfo object goes to SetMasterAuthRequirement and later to SaveMaster,
                // so anything the first call leaves on it reaches the save.
                LANRERIAWebVoucherAuthorizationInfo vaInfo = info.InputFor_VoucherAuthorizationInfo();
                // The message written here is checked, so the save stops when it is not blank.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vaInfo, info.CommonInfo, out message);
                if (!String.IsNullOrWhiteSpace(message)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, message)); }
                // ClassToJson(info) is evaluated before the assignment, so the JSON holds the
                // state of info after numbering and authorization but before DisplayJSON itself is
                // replaced.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The parameters carry no names, so their order alone pairs them with the
                // SaveMstTerritory query. Inactive becomes 1 or 0. The enums are sent through
                // GetHashCode, which for an int-based enum gives its numeric value. FLName is sent
                // only when MultiLanguageApplicable is Yes and is an empty string otherwise. A
                // null Parent or State throws here and ends in the catch below.
                lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMstTerritory,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Guid, info.Parent.id),
                        new QueryParamML(ParamTypeML.Text, setup.General.MultiLanguageApplicable==LANRERIAYesNo.Yes?info.CommonInfo.FLName:String.Empty),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive?1:0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.Int, info.TerritoryType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, info.State.id)
                    }));

                // The list holds exactly one command. SaveMaster gets the common info and the
                // authorization info with it, and its result is returned as it is.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vaInfo, lstSetData);
            }
            catch (Exception ex2)
            {
                // Any exception in the try block becomes an InternalServerError result carrying
                // only the exception message, wrapped by ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, ex2.Message));
            }
        }

        #endregion

        #region SaveUpdate_ReferenceBank

        /// <summary>
        /// Saves one reference bank master with a shorter path than the other saves. There is no
        /// validation, no master number assignment, no authorization info and no DisplayJSON. The
        /// code parts are bound as they already stand on info.CommonInfo.Code, and SaveMaster
        /// receives null in place of vaInfo.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ReferenceBank(APIExtendedData apiData, LANRERIAWebReferenceBankMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            // Called after the null check and before any field is read, so every value bound below
            // is the one left on info after this call.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, "Error");

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            string message = string.Empty;

            try
            {
                // Unlike the territory save, this setup read sits inside the try block, so an
                // exception here also becomes an InternalServerError result.
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out message);
                if (!string.IsNullOrWhiteSpace(message))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, message));
                }

                //NO Number Generation System

                lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.SaveReferenceBank,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Text, setup.General.MultiLanguageApplicable==LANRERIAYesNo.Yes?info.CommonInfo.FLName:String.Empty),
                        new QueryParamML(ParamTypeML.Text, info.Branch),
                        new QueryParamML(ParamTypeML.Text, info.Swift),
                        new QueryParamML(ParamTypeML.Text, info.Beneficiary),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive?1:0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.Text, info.AccountNo),
                        new QueryParamML(ParamTypeML.Text, info.PhoneNo),
                        new QueryParamML(ParamTypeML.Text, info.IFSC_RTGS),
                        new QueryParamML(ParamTypeML.Text, info.MICRCode),
                        new QueryParamML(ParamTypeML.Text, info.IntermediaryBank),
                        new QueryParamML(ParamTypeML.Text, info.InterSwiftCode),
                        new QueryParamML(ParamTypeML.Text, info.BankHoldingACNo),
                        new QueryParamML(ParamTypeML.Text, info.Address)
                    }));

                // Null is passed for the authorization info, because this path never builds one.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lstSetData);
            }
            catch (Exception ex2)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, ex2.Message));
            }
        }
        #endregion

        #region SaveUpdate_Country

        /// <summary>
        /// Saves one country master with the same chain as the territory save: setup, validation,
        /// numbering, authorization, DisplayJSON, then one command for SaveMaster. Every step runs
        /// inside the try block.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Country(APIExtendedData apiData, LANRERIAWebCountryMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, "Error");

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            string message = string.Empty;

            try
            {
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out message);
                if (!string.IsNullOrWhiteSpace(message))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, message));
                }

                // Any code other than RequestedResourceSaved ends the save here, before a master
                // number is assigned.
                ret = LANRERIAWebDocumentValidation.ValidateCountryMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                LANRERIAWebVoucherAuthorizationInfo vaInfo = info.InputFor_VoucherAuthorizationInfo();
                // The out parameter reuses the message variable from the setup read. That variable
                // is blank at this point, because a non-blank value would already have returned.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vaInfo, info.CommonInfo, out message);
                if (!string.IsNullOrWhiteSpace(message)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, message)); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The country command has nine positional values and binds ISID as an integer.
                // FLName follows the same MultiLanguageApplicable rule as in the territory save.
                lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMstCountry,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Text, setup.General.MultiLanguageApplicable==LANRERIAYesNo.Yes?info.CommonInfo.FLName:String.Empty),
                        new QueryParamML(ParamTypeML.Int, info.ISID),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive?1:0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num)
                    }));
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vaInfo, lstSetData);
            }
            catch (Exception ex2)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, ex2.Message));
            }
        }

        #endregion

        #region SaveUpdate_State

        /// <summary>
        /// Saves one state master through the same chain as the country save. After a successful
        /// save it also calls ClearStateMasterInfo with the saved ID.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_State(APIExtendedData apiData, LANRERIAWebStateMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, "Error");

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            string message = string.Empty;

            try
            {
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out message);
                if (!string.IsNullOrWhiteSpace(message))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, message));
                }

                ret = LANRERIAWebDocumentValidation.ValidateStateMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                LANRERIAWebVoucherAuthorizationInfo vaInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vaInfo, info.CommonInfo, out message);
                if (!string.IsNullOrWhiteSpace(message)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, message)); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // WayBill is sent through GetHashCode as its enum value. The country link is bound
                // from CountryID directly, not through a nested object's id as the territory and
                // city saves do.
                lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMstState,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Text, setup.General.MultiLanguageApplicable==LANRERIAYesNo.Yes?info.CommonInfo.FLName:String.Empty),
                        new QueryParamML(ParamTypeML.Int, info.ISID),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive?1:0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.Int, info.WayBill.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid,info.CountryID)
                    }));
                // The result is kept rather than returned at once, so the clear step below can
                // depend on it.
                ret = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vaInfo, lstSetData);

                // The clear call runs only when the save reports RequestedResourceSaved. A failed
                // save leaves whatever the static data class holds for this ID untouched.
                if (ret.ReturnCode == LANRERIAServiceError.RequestedResourceSaved)
                {
                    LANRERIAWebServiceStaticData.ClearStateMasterInfo(info.CommonInfo.ID);
                }

                return ret;
            }
            catch (Exception ex2)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, ex2.Message));
            }
        }

        #endregion

        #region SaveUpdate_City

        /// <summary>
        /// Saves one city master through the same chain as the country save. Its command links the
        /// city to info.State.id, so a null State throws and becomes an InternalServerError result.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_City(APIExtendedData apiData, LANRERIAWebCityMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, "Error");

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            string message = string.Empty;

            try
            {
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out message);
                if (!string.IsNullOrWhiteSpace(message))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, message));
                }

                ret = LANRERIAWebDocumentValidation.ValidateCityMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                LANRERIAWebVoucherAuthorizationInfo vaInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vaInfo, info.CommonInfo, out message);
                if (!string.IsNullOrWhiteSpace(message)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, message)); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMstCity,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Text, setup.General.MultiLanguageApplicable==LANRERIAYesNo.Yes?info.CommonInfo.FLName:String.Empty),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive?1:0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.Guid,info.State.id)
                    }));
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vaInfo, lstSetData);
            }
            catch (Exception ex2)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, ex2.Message));
            }
        }

        #endregion

        #region SaveUpdate_Currency

        /// <summary>
        /// Saves one currency master. It skips the company/division setup read, so FLName is stored
        /// whatever MultiLanguageApplicable is set to. After a successful save it calls
        /// ClearCurrencyMasterInfo with the saved ID.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Currency(APIExtendedData apiData, LANRERIAWebCurrencyMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, "Error");

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            string message = string.Empty;

            try
            {
                // Validation is the first step inside the try block. No setup message check comes
                // before it, unlike the other numbered saves.
                ret = LANRERIAWebDocumentValidation.ValidateCurrencyMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.RequestedResourceSaved)
                {
                    return ret;
                }
                LANRERIAWebVoucherAuthorizationInfo vaInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vaInfo, info.CommonInfo, out message);
                if (!string.IsNullOrWhiteSpace(message)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, message)); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // This command has eighteen positional values. ISID is bound as text here, while
                // the country and state saves bind it as an integer. The seventh slot is always a
                // constant empty string. ShowSymbolInAllCurrency is bound as an integer as it
                // stands. DigitGrouping and CurrencyWordFormat go through GetHashCode.
                lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.SaveCurrencyDetails,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Text, info.HunderedName),
                        new QueryParamML(ParamTypeML.Int, info.DecimalPoint),
                        new QueryParamML(ParamTypeML.Text, info.ISID),
                        new QueryParamML(ParamTypeML.Text, ""),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.FLName),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive?1:0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, info.DecimalSymbol),
                        new QueryParamML(ParamTypeML.Text, info.DigitGroupingSymbol),
                        new QueryParamML(ParamTypeML.Int, info.DigitGrouping.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, info.CurrencySymbol),
                        new QueryParamML(ParamTypeML.Int, info.ShowSymbolInAllCurrency),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.Int, info.CurrencyWordFormat.GetHashCode())
                    }));
                // The result is kept rather than returned, so the clear step can depend on it. A
                // failed save skips ClearCurrencyMasterInfo.
                ret = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vaInfo, lstSetData);

                if (ret.ReturnCode == LANRERIAServiceError.RequestedResourceSaved)
                {
                    LANRERIAWebServiceStaticData.ClearCurrencyMasterInfo(info.CommonInfo.ID);
                }

                return ret;
            }
            catch (Exception ex2)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalServerError, ex2.Message));
            }
        }

        #endregion

        #region Document Mapping

        /// <summary>
        /// Appends one insert, as query text, linking FirstID to SecondID under mappingType. A
        /// fresh row ID comes from Guid.NewGuid on every call, so two calls with the same pair
        /// queue two separate rows. When lstArrImageData is given, a null is appended to it too, so
        /// both lists grow by one per call and keep any index pairing the caller relies on.
        /// </summary>
        internal static void SaveMapping(LANRERIAMappingType mappingType, Guid FirstID, Guid SecondID, List<string> listQuery, int Sequence = 0, double Misc1 = 0, double Misc2 = 0, double Misc3 = 0, List<byte[][]> lstArrImageData = null)
        {
            // These nine values are, in order: new row ID, the enum's integer value, the enum's
            // name, FirstID, SecondID, Sequence and the three Misc values. A call that sets only
            // the required arguments sends 0 for Sequence and every Misc value.
            object[] obj = new object[] { Guid.NewGuid(), (int)mappingType, mappingType.ToString(), FirstID, SecondID, Sequence, Misc1, Misc2, Misc3 };

            listQuery.Add(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.SaveMapCommon, obj));

            if (lstArrImageData != null)
            {
                lstArrImageData.Add(null);
            }
        }

        /// <summary>
        /// Same insert as the query-text overload, queued as a SetDataInfo with the same nine
        /// values in the same order, each bound with its declared parameter type.
        /// </summary>
        internal static void SaveMapping(LANRERIAMappingType mappingType, Guid FirstID, Guid SecondID, List<SetDataInfo> lstSetData, int Sequence = 0, double Misc1 = 0, double Misc2 = 0, double Misc3 = 0)
        {
            lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMapCommon,
                new QueryParamML[] {
                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.Int, (int)mappingType),
                    new QueryParamML(ParamTypeML.Text, mappingType.ToString()),
                    new QueryParamML(ParamTypeML.Guid, FirstID),
                    new QueryParamML(ParamTypeML.Guid, SecondID),
                    new QueryParamML(ParamTypeML.Int, Sequence),
                    new QueryParamML(ParamTypeML.Double, Misc1),
                    new QueryParamML(ParamTypeML.Double, Misc2),
                    new QueryParamML(ParamTypeML.Double, Misc3)
                }));
        }

        /// <summary>
        /// Appends a transaction mapping insert as query text. It carries only four values: the
        /// integer type, the type name, FirstID and SecondID. There is no generated row ID,
        /// sequence or misc value.
        /// </summary>
        internal static void SaveMappingTransaction(LANRERIAMappingType mappingType, Guid FirstID, Guid SecondID, List<string> listQuery)
        {
            object[] obj = new object[] { (int)mappingType, mappingType.ToString(), FirstID, SecondID };

            listQuery.Add(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.SaveMapCommonTransaction, obj));
        }

        /// <summary>
        /// Replaces every mapping of this type for FirstID. A delete for the FirstID and type pair
        /// is queued first, then one insert for each non-blank entry in the comma list. A null or
        /// blank SecondIDs queues only the delete, which clears the links. The inserts use this
        /// class's query-text overload with Sequence and Misc at 0 and no image list.
        /// </summary>
        internal static void SaveMapping(LANRERIAMappingType mappingType, Guid FirstID, string SecondIDs, List<string> listQuery)
        {
            listQuery.Add(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.DeleteMapCommon, new object[] { FirstID, (int)mappingType }));

            if (String.IsNullOrWhiteSpace(SecondIDs))
            {
                return;
            }

            // The split is on commas only, and entries are not trimmed, so surrounding spaces go
            // to ToGuid as they are. For example, "a,,b," splits into "a", "", "b" and "", giving
            // two inserts after the blank entries are skipped.
            string[] arrSecondIDs = SecondIDs.Split(",".ToCharArray());

            foreach (var itemSecondID in arrSecondIDs)
            {
                if (String.IsNullOrWhiteSpace(itemSecondID))
                {
                    continue;
                }

                SaveMapping(mappingType, FirstID, LANRERIAConvert.ToGuid(itemSecondID), listQuery);
            }
        }

        /// <summary>
        /// The SetDataInfo form of the replace-all overload above. The delete binds FirstID and
        /// then the integer type, the same order as the object array in the query-text overload.
        /// The inserts go through the SetDataInfo SaveMapping overload.
        /// </summary>
        internal static void SaveMapping(LANRERIAMappingType mappingType, Guid FirstID, string SecondIDs, List<SetDataInfo> lstSetData)
        {
            lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.DeleteMapCommon,
                new QueryParamML[] {
                    new QueryParamML(ParamTypeML.Guid, FirstID),
                    new QueryParamML(ParamTypeML.Int, (int)mappingType)
                }));

            if (String.IsNullOrWhiteSpace(SecondIDs))
            {
                return;
            }

            string[] arrSecondIDs = SecondIDs.Split(",".ToCharArray());

            foreach (var itemSecondID in arrSecondIDs)
            {
                if (String.IsNullOrWhiteSpace(itemSecondID))
                {
                    continue;
                }

                SaveMapping(mappingType, FirstID, LANRERIAConvert.ToGuid(itemSecondID), lstSetData);
            }
        }

        /// <summary>
        /// Returns the ID2 values of the EtDocumentMapping rows whose Type equals mappingType's
        /// integer value and whose ID1 equals FirstID. Each value is followed by a comma, so two
        /// rows g1 and g2 give "g1,g2,". An empty or invalid data set gives String.Empty. The
        /// trailing comma is harmless when the result is passed back to the string overloads,
        /// because they skip blank entries.
        /// </summary>
        internal static String DisplayMappingTransaction(APIExtendedData apiData, LANRERIAMappingType mappingType, Guid FirstID)
        {
            String message = "";
            // FirstID is placed in quotes in its default hyphenated text form, and the type is
            // compared by its integer value. The message filled here is not read afterwards.
            System.Data.DataSet ds = FWDataFunctions.GetMiscData("Select ID2 From EtDocumentMapping Where Type = " + (int)mappingType + " And ID1 = '" + FirstID + "'", apiData.db_name, out message, true);

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return String.Empty;
            }

            string arrTrans = string.Empty;
            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                // Each value is appended and then followed by a comma, so a non-empty result
                // always ends with a comma.
                arrTrans += LANRERIAConvert.ToString(row["ID2"]) + ",";
            }

            return arrTrans;
        }

        /// <summary>
        /// Replaces every transaction mapping of this type for FirstID. A DeleteTransactionMapping
        /// command is queued first, then one four-value insert for each non-blank comma entry. A
        /// null or blank SecondIDs leaves only the delete, which clears the links.
        /// </summary>
        internal static void SaveMappingTransaction(LANRERIAMappingType mappingType, Guid FirstID, string SecondIDs, List<string> listQuery)
        {
            listQuery.Add(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.DeleteTransactionMapping, new object[] { FirstID, (int)mappingType }));

            if (String.IsNullOrWhiteSpace(SecondIDs))
            {
                return;
            }

            // The split is on commas only, as in SaveMapping, and empty entries produced by
            // doubled or trailing commas are skipped below.
            string[] arrSecondIDs = SecondIDs.Split(",".ToCharArray());

            foreach (var itemSecondID in arrSecondIDs)
            {
                if (String.IsNullOrWhiteSpace(itemSecondID))
                {
                    continue;
                }

                SaveMappingTransaction(mappingType, FirstID, LANRERIAConvert.ToGuid(itemSecondID), listQuery);
            }
        }

        /// <summary>
        /// The SetDataInfo form of the transaction replace-all above. The delete binds FirstID and
        /// then the integer type, and the inserts go to the Guid overload that follows.
        /// </summary>
        internal static void SaveMappingTransaction(LANRERIAMappingType mappingType, Guid FirstID, string SecondIDs, List<SetDataInfo> lstSetData)
        {
            lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.DeleteTransactionMapping,
                new QueryParamML[] {
                    new QueryParamML(ParamTypeML.Guid, FirstID),
                    new QueryParamML(ParamTypeML.Int, (int)mappingType)
                }));

            if (String.IsNullOrWhiteSpace(SecondIDs))
            {
                return;
            }

            string[] arrSecondIDs = SecondIDs.Split(",".ToCharArray());

            foreach (var itemSecondID in arrSecondIDs)
            {
                if (String.IsNullOrWhiteSpace(itemSecondID))
                {
                    continue;
                }

                SaveMappingTransaction(mappingType, FirstID, LANRERIAConvert.ToGuid(itemSecondID), lstSetData);
            }
        }

        /// <summary>
        /// Queues one transaction mapping insert as a SetDataInfo. It has the same four values, in
        /// the same order, as the query-text overload: integer type, type name, FirstID and
        /// SecondID.
        /// </summary>
        internal static void SaveMappingTransaction(LANRERIAMappingType mappingType, Guid FirstID, Guid SecondID, List<SetDataInfo> lstSetData)
        {
            lstSetData.Add(new SetDataInfo(DatabaseType.PostgreSQL, FCADBQueries.LANRERIASetQuerySubType.SaveMapCommonTransaction,
                new QueryParamML[] {
                    new QueryParamML(ParamTypeML.Int, (int)mappingType),
                    new QueryParamML(ParamTypeML.Text, mappingType.ToString()),
                    new QueryParamML(ParamTypeML.Guid, FirstID),
                    new QueryParamML(ParamTypeML.Guid, SecondID)
                }));
        }

        #endregion

        #endregion
    }
}
