/*
 * Saves two kinds of master record: sub-parties under a parent party, and sales-team entries. Both
 * methods run the same pipeline: validate the input, assign a master number into the record's
 * code, set the authorization requirement, store the input as JSON for display, and queue a main
 * save query plus mapping queries in one list that is handed to SaveMaster. The sub-party method
 * repeats this for each detail row and clears the list on each pass, so every detail goes through
 * its own SaveMaster call. After a successful save, each method clears the cached master info for
 * the saved ID. Exceptions inside the try block come back as a DBError result carrying the
 * exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Display and Save Function for Masters 
    /// </summary>
    internal static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Saves each detail row of info as a sub-party of info.PartyID and stops at the first row
        /// that fails. Rows before the failing one have already passed through SaveMaster. An empty
        /// lstDetail saves nothing and still returns OK.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BusinessPartnerSub(APIExtendedData apiData, LANRERIAWebBusinessPartnerSubMasterInfo info)
        {
            if (info == null)
            {
                // This early failure is returned directly, without the ReturnWithQuery wrapping
                // used for the setup and exception errors below.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            // Placeholder result that each step overwrites. The loop replaces it before any
            // return, so its own message is not what callers see.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DBError, "Error");
            List<SetDataInfo> lstQry = new List<SetDataInfo>();
            string sError = string.Empty;
            // The setup is read once, outside the loop and the try block, and every detail row
            // shares it for the currency check further down. A non-empty sError from this call
            // ends the save before any row is looked at.
            FCANCompanyDivisionSetup objSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out sError);
            if (!string.IsNullOrWhiteSpace(sError))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DBError, sError));
            }
            try
            {
                // A null lstDetail throws here, and the catch below turns that into a DBError.
                foreach (LANRERIAWebBusinessPartnerSubMasterInfo.LANRERIAWebBusinessPartnerSubMasterDetailInfo x in info.lstDetail)
                {
                    // Clearing the list keeps queries from the previous row out of this row's
                    // SaveMaster batch. Without it, every later row would resubmit the earlier
                    // rows' queries.
                    lstQry.Clear();
                    // Each row is validated against the parent PartyID before it is numbered, so a
                    // row that fails validation consumes no master number.
                    retObj = LANRERIAWebDocumentValidation.ValidateSubPartyMaster(apiData, info.PartyID, x);
                    if (retObj.ReturnCode != LANRERIAServiceError.OK)
                    {
                        return retObj;
                    }
                    // Writes the assigned number into x.CommonInfo.Code, whose
                    // CombineVoucherNumber, Prefix and Num are read into the query parameters
                    // below. This call must stay ahead of the query build.
                    retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, x.InputFor_GetMasterNumber(), x.CommonInfo.Code);
                    if (retObj.ReturnCode != LANRERIAServiceError.OK)
                    {
                        return retObj;
                    }
                    #region Authorization

                    // The same voucherAuthInfo object is passed to SaveMaster later, so any
                    // requirement set on it here goes along with the save.
                    LANRERIAWebVoucherAuthorizationInfo voucherAuthInfo = x.InputFor_VoucherAuthorizationInfo();
                    // Any message written to sError here is checked. Authorization setup
                    // problems stop the save.
                    LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, voucherAuthInfo, x.CommonInfo, out sError);
                    if (!string.IsNullOrWhiteSpace(sError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sError)); }

                    #endregion
                    // Serializes the whole info, all detail rows included, not just x. Every row's
                    // DisplayJSON therefore carries the full submitted request.
                    x.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                    // Parameters are positional, so their order in this array must match the
                    // parameters SaveMstBusinessPartnerSub expects. Booleans such as Inactive go
                    // in as 1 or 0, and enums go in through GetHashCode, which for an int-backed
                    // enum is its numeric value. Latitude and longitude are converted to double
                    // before they are bound.
                    lstQry.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveMstBusinessPartnerSub, new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, x.CommonInfo.ID), 
                        new QueryParamML(ParamTypeML.Guid, info.PartyID), 
                        new QueryParamML(ParamTypeML.String, x.CommonInfo.Name), 
                        new QueryParamML(ParamTypeML.String, x.CommonInfo.Code.CombineVoucherNumber), 
                        new QueryParamML(ParamTypeML.String, x.IDName), 
                        new QueryParamML(ParamTypeML.Int, x.CommonInfo.Inactive?1:0),
                        new QueryParamML(ParamTypeML.String, x.Address.Address1), 
                        new QueryParamML(ParamTypeML.String, x.Address.Address2), 
                        new QueryParamML(ParamTypeML.String, x.Address.Address3),  
                        new QueryParamML(ParamTypeML.Guid, x.Address.City.id), 
                        new QueryParamML(ParamTypeML.Guid, x.Address.State.id), 
                        new QueryParamML(ParamTypeML.Guid, x.Address.Country.id),
                        new QueryParamML(ParamTypeML.String, x.Address.PIN), 
                        new QueryParamML(ParamTypeML.String, x.Address.Cell), 
                        new QueryParamML(ParamTypeML.String, x.Address.Phone),        
                        new QueryParamML(ParamTypeML.String, x.Address.Fax), 
                        new QueryParamML(ParamTypeML.String, x.Address.Email), 
                        new QueryParamML(ParamTypeML.String, x.DelAddress.Address1), 
                        new QueryParamML(ParamTypeML.String, x.DelAddress.Address2), 
                        new QueryParamML(ParamTypeML.String, x.DelAddress.Address3),  
                        new QueryParamML(ParamTypeML.Guid, x.DelAddress.City.id), 
                        new QueryParamML(ParamTypeML.Guid, x.DelAddress.State.id), 
                        new QueryParamML(ParamTypeML.Guid, x.DelAddress.Country.id),
                        new QueryParamML(ParamTypeML.String, x.DelAddress.PIN), 
                        new QueryParamML(ParamTypeML.String, x.DelAddress.Cell), 
                        new QueryParamML(ParamTypeML.String, x.DelAddress.Phone),        
                        new QueryParamML(ParamTypeML.String, x.DelAddress.Fax), 
                        new QueryParamML(ParamTypeML.String, x.DelAddress.Email), 
                        new QueryParamML(ParamTypeML.String, "TransportFrgtMode"), 
                        new QueryParamML(ParamTypeML.String, "BrokerName"), 
                        new QueryParamML(ParamTypeML.String, "BrokerAddress"), 
                        new QueryParamML(ParamTypeML.String, x.Statutory.PANNo), 
                        new QueryParamML(ParamTypeML.String, "TINNo"), 
                        new QueryParamML(ParamTypeML.String, "CSTNo"), 
                        new QueryParamML(ParamTypeML.String, "STNo"), 
                        new QueryParamML(ParamTypeML.String, "ECCNo"), 
                        new QueryParamML(ParamTypeML.String, "DrugLiNo"), 
                        new QueryParamML(ParamTypeML.String, "FoodLicNo"),
                        new QueryParamML(ParamTypeML.Int, x.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.String, x.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, x.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.Guid, x.Territory.id), new QueryParamML(ParamTypeML.Guid, x.Salesman.id),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(x.Address.Latitude)), new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(x.Address.Longitude)),
                        new QueryParamML(ParamTypeML.Double, x.Commercial.CreditLimit),  new QueryParamML(ParamTypeML.Double, x.Commercial.MaxCredit),
                        new QueryParamML(ParamTypeML.Int, x.Commercial.CreditDays), new QueryParamML(ParamTypeML.Int, x.Commercial.GracePeriod),
                        new QueryParamML(ParamTypeML.String, x.MappingCode), new QueryParamML(ParamTypeML.Guid, x.Commercial.PriceCategory.id),
                        new QueryParamML(ParamTypeML.Guid, x.Commercial.DiscountCategory.id), new QueryParamML(ParamTypeML.Bool, x.MultiCurrency),
                        new QueryParamML(ParamTypeML.Guid, x.Priority.id),       
                        new QueryParamML(ParamTypeML.String, x.Commercial.BankName), new QueryParamML(ParamTypeML.String, x.Commercial.Branch),
                        new QueryParamML(ParamTypeML.String, x.Commercial.BankAcNo), new QueryParamML(ParamTypeML.String, x.Commercial.SwiftCode)
                        ,new QueryParamML(ParamTypeML.String, x.Commercial.RTGSCode),
                        new QueryParamML(ParamTypeML.String, x.UDF.UDF1), new QueryParamML(ParamTypeML.String, x.UDF.UDF2),
                        new QueryParamML(ParamTypeML.String, x.UDF.UDF3), new QueryParamML(ParamTypeML.String, x.UDF.UDF4),
                        new QueryParamML(ParamTypeML.String, x.UDF.UDF5), new QueryParamML(ParamTypeML.String, x.UDF.UDF6),
                        new QueryParamML(ParamTypeML.String, x.UDF.UDF7), new QueryParamML(ParamTypeML.String, x.UDF.UDF8),
                        new QueryParamML(ParamTypeML.String, x.UDF.UDF9), new QueryParamML(ParamTypeML.String, x.UDF.UDF10),
                        new QueryParamML(ParamTypeML.Int, x.SubPartyType.GetHashCode()), new QueryParamML(ParamTypeML.Guid, x.Transporter.id),
                        new QueryParamML(ParamTypeML.String, x.Statutory.GSTIN),
                        new QueryParamML(ParamTypeML.Date, x.Statutory.GSTEffectiveFrom),
                        new QueryParamML(ParamTypeML.Double, x.Distance)
                    }));

                    // Division mapping applies only when the company uses divisions. Otherwise
                    // UnderDivisionIDs is passed to the mapping step exactly as received.
                    if (LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out sError).DivisionApplicable)
                    {
                        // UnderDivisionIDs is a comma-separated string, and Contains tests for a
                        // substring, not a whole list entry. A null string throws here and is
                        // reported through the catch.
                        if (!x.UnderDivisionIDs.Contains(apiData.division_id))
                        {
                            if (!string.IsNullOrWhiteSpace(x.UnderDivisionIDs)) { x.UnderDivisionIDs += ","; }
                            // Appends the current division. For example, an empty list with
                            // division D1 becomes "D1", and "D2" becomes "D2,D1".
                            x.UnderDivisionIDs += apiData.division_id;
                        }
                        // The combined-division ID is also always added. "D2,D1" becomes "D2,D1,"
                        // followed by that ID, so after this block the list always holds both the
                        // current and the combined division.
                        if (!x.UnderDivisionIDs.Contains(LANRERIAGuidConstants.DefCombinedDivisionID.ToString()))
                        {
                            if (!string.IsNullOrWhiteSpace(x.UnderDivisionIDs)) { x.UnderDivisionIDs += ","; }
                            x.UnderDivisionIDs += LANRERIAGuidConstants.DefCombinedDivisionID.ToString();
                        }
                        if (string.IsNullOrWhiteSpace(x.UnderDivisionIDs))
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.DBError, LANRERIAResourceUtility.GetStringValue("MsgPleaseSelectAtleastOneDivision"));
                        }
                    }
                    // The base currency is added only when this row asks for multiple currencies
                    // and the company setup allows them. In every other case CurrencyIDs is mapped
                    // as received.
                    if (x.MultiCurrency && objSetup.General.MultipleCurrency == LANRERIAYesNo.yes)
                    {
                        // As with divisions, this is a substring check on a comma-separated
                        // string. For example, "C2" becomes "C2," followed by the base currency
                        // ID, and an empty list becomes just the base currency ID.
                        if (!x.CurrencyIDs.Contains(objSetup.General.BaseCurrencyID))
                        {
                            if (!string.IsNullOrWhiteSpace(x.CurrencyIDs)) { x.CurrencyIDs += ","; }
                            x.CurrencyIDs += objSetup.General.BaseCurrencyID;
                        }
                        if (string.IsNullOrWhiteSpace(x.CurrencyIDs))
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.DBError, LANRERIAResourceUtility.GetStringValue("MsgPleaseSelectAtleastOneCurrency"));
                        }
                    }

                    //Save Under Division Mapping
                    SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(x.CommonInfo.ID), LANRERIAMappingType.SubPartyUnderDivision, x.UnderDivisionIDs, lstQry);

                    //Save Currency Mapping
                    SaveMapping(LANRERIAMappingType.SubPartyCurrency, LANRERIAConvert.ToGuid(x.CommonInfo.ID), x.CurrencyIDs, lstQry);

                    // SaveDivisionMapping and SaveMapping are both handed lstQry. By this point
                    // the list holds the main save query plus whatever mapping queries those two
                    // calls queue, and SaveMaster receives them all together with the
                    // authorization info.
                    retObj = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, x.CommonInfo, voucherAuthInfo, lstQry);
                    if (retObj.ReturnCode != LANRERIAServiceError.OK)
                    {
                        return retObj;
                    }

                    // The cached sub-party entry for this ID is cleared only after a successful
                    // save, so later reads do not serve the old data.
                    LANRERIAWebServiceStaticData.ClearSubPartyMasterInfo(x.CommonInfo.ID);
                }
                // Reached only after every row has saved, or straight away when lstDetail is
                // empty.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DBError, ex.Message));
            }
        }
        /// <summary>
        /// Saves a single sales-team record along with its branch mapping and, when an employee is
        /// set, its employee mapping. The steps run in the same order as the sub-party save, minus
        /// the per-row loop, the division handling and the currency handling.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_SalesTeam(APIExtendedData apiData, LANRERIAWebSalesTeamMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DBError, "Error");
            List<SetDataInfo> lstQry = new List<SetDataInfo>();
            // Holds the message from the authorization step. A non-empty value stops the save.
            string sError = string.Empty;
            try
            {
                // The whole info is validated before numbering, so invalid input consumes no
                // master number.
                retObj = LANRERIAWebDocumentValidation.ValidateSalesTeamMaster(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.OK)
                {
                    return retObj;
                }
                // Fills info.CommonInfo.Code, which the query below reads for
                // CombineVoucherNumber, Prefix and Num.
                retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (retObj.ReturnCode != LANRERIAServiceError.OK)
                {
                    return retObj;
                }
                #region Authorization

                LANRERIAWebVoucherAuthorizationInfo voucherAuthInfo = info.InputFor_VoucherAuthorizationInfo();
                // As in the sub-party save, the sError output here is checked.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, voucherAuthInfo, info.CommonInfo, out sError);
                if (!string.IsNullOrWhiteSpace(sError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sError)); }

                #endregion
                // Serialized after numbering, so the stored JSON already includes the assigned
                // code.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // Positional parameters for SaveMstSalesTeam. Their order must match that query's
                // parameters. Note that PIN comes before City here, while Phone comes before Cell,
                // unlike the sub-party list.
                lstQry.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveMstSalesTeam, new QueryParamML[] {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID), 
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name), 
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber), 
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.FLName), 
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive?1:0),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),  
                    new QueryParamML(ParamTypeML.Guid, info.ReportingTo.id),
                    new QueryParamML(ParamTypeML.String, info.Address.Address1), 
                    new QueryParamML(ParamTypeML.String, info.Address.Address2), 
                    new QueryParamML(ParamTypeML.String, info.Address.Address3),  
                    new QueryParamML(ParamTypeML.String, info.Address.PIN),
                    new QueryParamML(ParamTypeML.Guid, info.Address.City.id), 
                    new QueryParamML(ParamTypeML.Guid, info.Address.State.id), 
                    new QueryParamML(ParamTypeML.Guid, info.Address.Country.id),
                    new QueryParamML(ParamTypeML.String, info.Address.Phone), 
                    new QueryParamML(ParamTypeML.String, info.Address.Cell), 
                    new QueryParamML(ParamTypeML.String, info.Address.Fax), 
                    new QueryParamML(ParamTypeML.String, info.Address.Email), 
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.Double, info.Rate),
                    new QueryParamML(ParamTypeML.Int, info.CommissionType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Guid, info.CommissionTemplate.id),
                    new QueryParamML(ParamTypeML.Int, info.SalesmanType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Guid, info.Circle.id), new QueryParamML(ParamTypeML.Guid, info.Zone.id), new QueryParamML(ParamTypeML.Guid, info.Location.id)
                }));

                //Save Branch Mapping
                SaveMapping(LANRERIAMappingType.SalesTeamBranch, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.BranchIDs, lstQry);

                //Save Employee Mapping
                if (LANRERIAValidateData.IsValidGUID(info.Employee.id))
                {
                    // This mapping is keyed by the employee, with the sales-team ID as the mapped
                    // value, which is the reverse of the branch mapping. It is skipped when
                    // Employee.id is not a valid GUID.
                    SaveMapping(LANRERIAMappingType.EmployeeSalesTeam, LANRERIAConvert.ToGuid(info.Employee.id), info.CommonInfo.ID, lstQry);
                }

                // Sends the main query and every queued mapping query to SaveMaster in one call.
                retObj = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, voucherAuthInfo, lstQry);
                if (retObj.ReturnCode == LANRERIAServiceError.OK)
                {
                    // The cached salesman info is cleared only on success. A failed save leaves
                    // the cache as it was.
                    LANRERIAWebServiceStaticData.ClearSalesmanMasterInfo(info.CommonInfo.ID);
                }
                // Unlike the sub-party save, this returns SaveMaster's result directly, whether or
                // not it succeeded, without ReturnWithQuery wrapping.
                return retObj;
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DBError, ex.Message));
            }
        }
    }
}
