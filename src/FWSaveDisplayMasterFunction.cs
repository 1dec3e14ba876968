/*
 * Saves a ledger master: it checks the input, gets the company setup, validates the ledger, sets
 * its master number and approval requirement, then builds a batch of database queries and hands
 * them to a common master-save routine. The steps run in a fixed order and stop at the first
 * failure, returning that step's result object. The batch holds the ledger row, a query that
 * deletes the ledger's currency mappings, and the currency mappings added by SaveMapping. Cached
 * ledger data for the ID is cleared only after the save succeeds.
 */
using LANRERIAIntUtility;
using Integration;
using Integration.FCAEXPENZE;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using System.Collections.Concurrent;
using StackExchange.Redis;
using Newtonsoft.Json;
using static SyreZa.FCADBQueries;
using System.ServiceModel.Web;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using MySql.Data.MySqlClient;

namespace SyreZa
{
    static partial class FWSaveDisplayMasterFunction
    {
        #region Ledger
        internal static LANRERIAServiceRetObject SaveUpdate_Ledger(APIExtendedData apiData, LANRERIAWebLedgerMasterInfo info)
        {
            String error = String.Empty;
            // A null info is rejected before the setup lookup, which the later steps need for the
            // multi-language and currency flags.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error);
            if (!String.IsNullOrWhiteSpace(error)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, error));
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            // Queries are only collected here; none run until SaveMaster receives the whole list.
            List<SetDataInfo> queries = new List<SetDataInfo>();
            try
            {
                ret = LANRERIAWebDocumentValidation.ValidateLedgerMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

                // Numbering runs before the queries are built, because the ledger row reads the
                // combined value, prefix and number from CommonInfo.Code.
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // The error from this call is checked, so the save stops when setting the
                // approval requirement reports a problem.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out error);
                if (!String.IsNullOrWhiteSpace(error)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));

                // The whole info is serialized after validation, numbering and the approval step,
                // so the JSON reflects any changes those calls made to it.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                #region Common Queries
                // Parameters are positional and must match the order SaveMstLedger expects. Enums
                // are passed through GetHashCode, which gives their numeric value. The
                // foreign-language name is stored only when multi-language is on, otherwise as an
                // empty string. AttributeApplicable must have at least ten entries and
                // MDAttributeApplicable at least five. A shorter array throws, and the catch below
                // returns that message.
                queries.Add(new SetDataInfo(DatabaseType.PlanetSscmERP, LANRERIASetQuerySubType.SaveMstLedger
                    , new QueryParamML(ParamTypeML.Char, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.VarChar, info.CommonInfo.Code.CombineVoucherNumber)
                    , new QueryParamML(ParamTypeML.VarChar, info.CommonInfo.Name)
                    , new QueryParamML(ParamTypeML.VarChar, info.IDName)
                    , new QueryParamML(ParamTypeML.VarChar, setup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : String.Empty)
                    , new QueryParamML(ParamTypeML.Char, info.UnderGroup.id)
                    , new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0)
                    , new QueryParamML(ParamTypeML.Int, info.LedgerType.GetHashCode())
                    , new QueryParamML(ParamTypeML.VarChar, info.LedgerType.ToString())
                    , new QueryParamML(ParamTypeML.Int, info.LinkWithEmployee.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int, info.SubLedger.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int, info.LedgerGroupNature.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[0])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[1])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[2])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[3])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[4])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[5])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[6])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[7])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[8])
                    , new QueryParamML(ParamTypeML.Int, info.AttributeApplicable[9])
                    , new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int, info.MDAttributeApplicable[0])
                    , new QueryParamML(ParamTypeML.Int, info.MDAttributeApplicable[1])
                    , new QueryParamML(ParamTypeML.Int, info.MDAttributeApplicable[2])
                    , new QueryParamML(ParamTypeML.Int, info.MDAttributeApplicable[3])
                    , new QueryParamML(ParamTypeML.Int, info.MDAttributeApplicable[4])
                    , new QueryParamML(ParamTypeML.VarChar, info.CommonInfo.Code.Prefix)
                    , new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num)
                    , new QueryParamML(ParamTypeML.VarChar, info.Bank.Name)
                    , new QueryParamML(ParamTypeML.VarChar, info.Bank.AccountNumber)
                    , new QueryParamML(ParamTypeML.VarChar, info.Bank.Address1)
                    , new QueryParamML(ParamTypeML.VarChar, info.Bank.Address2)
                    , new QueryParamML(ParamTypeML.VarChar, info.Bank.Address3)
                    , new QueryParamML(ParamTypeML.Int, info.Bank.AccountType.GetHashCode())
                    , new QueryParamML(ParamTypeML.Double, info.Bank.Limit)
                    , new QueryParamML(ParamTypeML.Double, info.Bank.ROI)
                    , new QueryParamML(ParamTypeML.Int, info.MainGroupType.GetHashCode())
                    , new QueryParamML(ParamTypeML.Char, info.BudgetTemplate.id)
                    , new QueryParamML(ParamTypeML.Char, info.DepreciationGL.id)
                    , new QueryParamML(ParamTypeML.Char, info.AccumulatedDepreciationGL.id)
                    , new QueryParamML(ParamTypeML.Int, info.Bank.IsLoan)
                    , new QueryParamML(ParamTypeML.Char, info.DepreciationSL.id)
                    , new QueryParamML(ParamTypeML.Char, info.AccumulatedDepreciationSL.id)
                    , new QueryParamML(ParamTypeML.Double, info.TDSApplicable)
                    , new QueryParamML(ParamTypeML.Char, info.Bank.ChequeFormat.id)
                    , new QueryParamML(ParamTypeML.VarChar, info.Bank.IFSCCode)
                    , new QueryParamML(ParamTypeML.Int, info.Bank.BankOnlinePayment.GetHashCode())));
                // The ledger's existing currency mappings are deleted first, so the mappings
                // queued after this replace them instead of adding to them.
                queries.Add(new SetDataInfo(DatabaseType.PlanetSscmERP, LANRERIASetQuerySubType.DeleteMapCommon
                    , new QueryParamML(ParamTypeML.Char, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.Int, LANRERIAMappingType.Currency.GetHashCode())));

                // Despite its name, this flag records whether the base currency appeared in the
                // submitted list.
                bool multiCurrency = false;
                if (setup.General.MultipleCurrency == LANRERIAYesNo.Yes && !String.IsNullOrWhiteSpace(info.CurrencyIDs))
                {
                    // The list is split on commas only, with no trimming. For "A,,B" the empty
                    // middle entry is skipped, but " B" is not blank and is passed on with its
                    // space.
                    string[] ids = info.CurrencyIDs.Split(",".ToCharArray());
                    foreach (string currencyID in ids)
                    {
                        if (String.IsNullOrWhiteSpace(currencyID)) continue;
                        // This is an exact string match against the base currency ID's text, so an
                        // entry with a different case or format is not treated as the base
                        // currency.
                        if (currencyID == setup.General.BaseCurrencyID.ToString())
                            multiCurrency = true;
                        SaveMapping(LANRERIAMappingType.Currency, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(currencyID), queries, 0, 0, 0, 0);
                    }
                }
                // The base currency is mapped in every case, either from the list or here. The
                // check keeps it from being mapped twice when the list already holds it. When
                // multiple currency is off, the list is ignored and only the base mapping is
                // queued.
                if (!multiCurrency)
                    SaveMapping(LANRERIAMappingType.Currency, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(setup.General.BaseCurrencyID), queries, 0, 0, 0, 0);
                #endregion
                // SaveMaster receives the common info, the approval info and the full query batch,
                // and its result decides whether the cache is cleared.
                ret = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, queries);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
                // The cached ledger info is removed only after a successful save, so later reads
                // do not return the pre-save version.
                LANRERIAWebServiceStaticData.ClearLedgerMasterInfo(info.CommonInfo.ID);
                // Success is returned with an empty message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ex.Message)); }
        }
        #endregion
    }
}
