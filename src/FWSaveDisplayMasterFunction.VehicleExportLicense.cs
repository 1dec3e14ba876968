/*
 * Saves several kinds of master records (vehicles, export licenses, EPGC and ROS licenses, target
 * templates, item main groups, classification codes, terms and conditions, POS kitty masters) by
 * building parameterized MySQL statements and handing them to a shared save routine. Most methods
 * follow the same pipeline: reject a null input, read the company/division setup, validate, assign
 * the master number, resolve authorization requirements, snapshot the input as JSON into
 * CommonInfo.DisplayJSON, then queue one or more SetDataInfo entries for
 * LANRERIAWebSaveDisplayCommonFunction.SaveMaster. Any step that reports failure, through a
 * non-Success return code or a non-blank query_res string, ends the method early with that result.
 * Several methods skip some of these steps, and the target template goes straight to
 * LANRERIAWebDataUtility.SetData.
 */
using Newtonsoft.Json;
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Configuration;
using SendGrid;
using SendGrid.Helpers.Mail;
using LANRERIAIntUtility;
using System.Transactions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace SyreZa
{
    static partial class FWSaveDisplayMasterFunction
    {
        #region Save Master

        #region Master Setup Vehicle 
        /// <summary>
        /// this function will save update Vehicle from LANRERIAWebVehicleMasterInfo
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        internal static LANRERIAServiceRetObject SaveUpdate_Vehicle(APIExtendedData apiData, LANRERIAWebVehicleMasterInfo info)
        {
            // A null info is rejected with InvalidInput before any lookup, because every later
            // step dereferences info.CommonInfo.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // ret starts as Error and is replaced by the validation and numbering results; it is
            // returned directly only when one of those is not Success.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            // Collects the statements passed to SaveMaster; for a vehicle it ends up holding a
            // single SaveMstVehicle entry.
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = String.Empty;
            // The setup is read first because its MultiLanguageApplicable flag decides below
            // whether FLName is stored. A non-blank query_res means the lookup failed, and the
            // save stops with that text wrapped by ReturnWithQuery.
            LANRERIAIntUtility.FCANCompanyDivisionSetup cmpSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out query_res);
            if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
            // Validation comes before numbering, so a number is requested only for input that
            // passed validation.
            ret = LANRERIAWebDocumentValidation.ValidateVehicleMaster(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // The same info.CommonInfo.Code object is passed here, and its Prefix, Num and
            // CombineVoucherNumber are read later when the parameters are built, after this call
            // has run.
            ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // auth is derived from info and later passed to SaveMaster together with CommonInfo,
            // after SetMasterAuthRequirement has filled it in.
            LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
            // The query_res returned here is checked, so a failure in the authorization lookup
            // stops the save.
            LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, auth, info.CommonInfo, out query_res);
            if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
            // The JSON snapshot is taken after numbering and authorization, so it includes
            // whatever those calls set on info. It travels to SaveMaster as part of CommonInfo.
            info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

            // The try covers only parameter building and SaveMaster. An exception here, such as a
            // null Operator or Transporter reference, becomes an Error result carrying ex.Message
            // instead of propagating.
            try
            {
                // Parameters are positional and must stay in the order the SaveMstVehicle query
                // expects. Booleans go as 1/0, and enums as GetHashCode, which for an int-backed
                // enum is its numeric value. VehicleType is sent twice, once as that number and
                // once as its name. FLName becomes an empty string unless multi-language is Yes.
                // PurchaseDate is converted from a string, while SoldDate, FitnessUpto and
                // InsuranceUpto are passed as they are.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveMstVehicle, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Name),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Code.CombineVoucherNumber),
                                  new QueryParamML( ParamTypeML.String ,cmpSetup.General.MultiLanguageApplicable != LANRERIAYesNo.Yes ? string.Empty : info.CommonInfo.FLName),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Inactive ? 1:0),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.MasterType.GetHashCode()),
                                  new QueryParamML( ParamTypeML.Int ,info.VehicleType.GetHashCode()),
                                  new QueryParamML( ParamTypeML.String,info.VehicleType.ToString()),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Code.Prefix),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Code.Num),
                                  new QueryParamML( ParamTypeML.String,info.ChassisNo),
                                  new QueryParamML( ParamTypeML.Double,info.Capacity),
                                  new QueryParamML( ParamTypeML.String,info.ModelNo),
                                  new QueryParamML( ParamTypeML.DateTime,info.PurchaseDate.ToDateTimeFromString()),
                                  new QueryParamML( ParamTypeML.Double,info.PurchaseAmount),
                                  new QueryParamML( ParamTypeML.Int ,info.FuelType.GetHashCode()),
                                  new QueryParamML( ParamTypeML.Int ,info.VehicleCondition.GetHashCode()),
                                  new QueryParamML( ParamTypeML.DateTime,info.SoldDate),
                                  new QueryParamML( ParamTypeML.Guid ,info.Operator.id),
                                  new QueryParamML( ParamTypeML.Guid ,info.Transporter.id),
                                  new QueryParamML( ParamTypeML.DateTime,info.FitnessUpto),
                                  new QueryParamML( ParamTypeML.DateTime,info.InsuranceUpto),
                                  new QueryParamML( ParamTypeML.Int ,info.OwnerType.GetHashCode()),
                                  new QueryParamML( ParamTypeML.Guid ,info.VehicleCategory.id),
                                  new QueryParamML( ParamTypeML.Guid ,info.DeliveryPriority.id)
                               }));
                // The final outcome, success or failure, is whatever SaveMaster returns for the
                // common info, the authorization data and the queued statement.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, auth, arrQuery);
            }
            catch (Exception ex)
            {
                // Exceptions from building the parameters or from SaveMaster are reported as an
                // Error result with the message text and no stack trace.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion 

        #region Master Setup ExportLicense
        /// <summary>
        /// this function will save update ExportLicense from LANRERIAWebExportLicenseMasterInfo
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        internal static LANRERIAServiceRetObject SaveUpdate_ExportLicenseMaster(APIExtendedData apiData, LANRERIAWebExportLicenseMasterInfo info)
        {
            // The steps match the vehicle save up to the JSON snapshot. Only the validator and the
            // stored fields differ.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = String.Empty;
            // The setup is needed here for the same FLName decision; a lookup error stops the save
            // before validation.
            LANRERIAIntUtility.FCANCompanyDivisionSetup cmpSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out query_res);
            if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
            // Export-license-specific validation; any non-Success code is returned unchanged to
            // the caller.
            ret = LANRERIAWebDocumentValidation.ValidateExportLicenseMaster(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // Numbering fills the Code object whose Prefix, Num and combined number are written
            // below.
            ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
            // An authorization lookup error reported through query_res stops the save, as in the
            // vehicle save.
            LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, auth, info.CommonInfo, out query_res);
            if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
            // The JSON is captured before SetDefaultValuesAndCleanData runs below. The stored JSON
            // therefore shows the input as received, while the query parameters use the cleaned
            // values.
            info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

            try
            {
                // Defaults and cleanup are applied inside the try, so an exception thrown here
                // becomes an Error result as well.
                info.SetDefaultValuesAndCleanData();
                // Positional parameters for SaveMstLicense: the common fields first, then the
                // split code (prefix and number), then the license fields. SaleStatus is stored as
                // its enum hash code.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveMstLicense, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Name),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Code.CombineVoucherNumber),
                                  new QueryParamML( ParamTypeML.String ,cmpSetup.General.MultiLanguageApplicable != LANRERIAYesNo.Yes ? string.Empty : info.CommonInfo.FLName),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Inactive ? 1:0),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.MasterType.GetHashCode()),
                                  /*******   Code  *******/
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Code.Prefix),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Code.Num),
                                  /*******   Code  *******/
                                  new QueryParamML( ParamTypeML.DateTime,  info.LicDate),
                                  new QueryParamML( ParamTypeML.String,  info.FileNo),
                                  new QueryParamML( ParamTypeML.Double,  info.Amount),
                                  new QueryParamML( ParamTypeML.String,  info.PortNo),
                                  new QueryParamML( ParamTypeML.Int,info.SaleStatus.GetHashCode())
                               }));
                // auth goes to SaveMaster with the common info, as in the vehicle save.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, auth, arrQuery);
            }
            catch (Exception ex)
            {
                // Same exception-to-Error conversion as the other master saves.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion

        #region Master Setup  EPGCLicense
        /// <summary>
        /// this function will save update EPGCLicense from FCAEPGCLicenseMaster
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        internal static LANRERIAServiceRetObject SaveUpdate_EPGCLicenseMaster(APIExtendedData apiData, FCAEPGCLicenseMaster info)
        {
            // Unlike the vehicle and export license saves, this one does no numbering and no
            // authorization, and it adds a duplicate-name check against the database.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = String.Empty;
            // The setup is still read and its lookup error still stops the save, although no
            // parameter below uses cmpSetup.
            LANRERIAIntUtility.FCANCompanyDivisionSetup cmpSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out query_res);
            if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
            // EPGC-specific validation runs before the duplicate lookup, so invalid input never
            // reaches the database query.
            ret = LANRERIAWebDocumentValidation.ValidateEPGCLicenseMaster(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

            // Looks up existing EPGC licenses by name. The name is escaped with
            // MySqlHelper.EscapeString and embedded in the SQL text, and a null name is searched
            // as an empty string.
            DataSet ds= FWDataFunctions.GetMiscData("select * from MstEPGCLicense where name = '"+MySqlHelper.EscapeString(info.CommonInfo.Name ?? string.Empty)+"' "
                                  , apiData.db_name, out query_res, true);

            // The match is on name only, not on ID, so any existing row with this name, whatever
            // its ID, causes the Error return. The message quotes the name and appends query_res.
            if (ds.Tables[0].Rows.Count > 0)
            {
               return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Following Lic No '" + info.CommonInfo.Name + "' already exist. " + query_res);
            }
            // The snapshot is built after the duplicate check passes and before the defaults are
            // applied.
            info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

            try
            {
                // Cleanup runs after the JSON snapshot, so the stored JSON and the saved column
                // values can differ for fields this call changes.
                info.SetDefaultValuesAndCleanData();
                // SaveMstEPGCLicenseMaster takes no FLName, prefix or number. The combined voucher
                // number goes last, and Status and Type go as enum hash codes. The parameter order
                // must match the query's placeholders.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveMstEPGCLicenseMaster, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Name),
                                  
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Inactive ? 1:0),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.MasterType.GetHashCode()),
                                  /*******   Code  *******/
                                  new QueryParamML( ParamTypeML.DateTime,  info.LicDate),
                                  new QueryParamML( ParamTypeML.String,  info.AuthorisationNo),
                                  new QueryParamML( ParamTypeML.DateTime,  info.AuthorisationDate),
                                  new QueryParamML( ParamTypeML.Double,  info.DutySaveValueINR),
                                  new QueryParamML( ParamTypeML.Double,  info.DutySaveValueForeign),
                                  new QueryParamML( ParamTypeML.String,  info.PortNo),
                                  new QueryParamML( ParamTypeML.Int,info.Status.GetHashCode()),
                                  new QueryParamML( ParamTypeML.Int,info.Type.GetHashCode()),
                                  new QueryParamML( ParamTypeML.DateTime,  info.ValidUptoDate),
                                  new QueryParamML( ParamTypeML.String,  info.Remark),
                                  new QueryParamML( ParamTypeML.String,  info.CommonInfo.Code.CombineVoucherNumber)
                               }));
                // A null authorization is passed because this save never builds one.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, arrQuery);
            }
            catch (Exception ex)
            {
                // Exceptions become an Error result with the message text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion

        #region Master Setup ROSLicense
        /// <summary>
        /// this function will save update ROSLicense from FCAROSLicenseMaster
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        internal static LANRERIAServiceRetObject SaveUpdate_ROSLicenseMaster(APIExtendedData apiData, FCAROSLicenseMaster info)
        {
            // The ROS save validates and then writes. It has no numbering, no authorization and no
            // duplicate-name lookup.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = String.Empty;
            LANRERIAIntUtility.FCANCompanyDivisionSetup cmpSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out query_res);
            if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
            // Only this validation can reject the input after the setup lookup succeeds.
            ret = LANRERIAWebDocumentValidation.ValidateROSLicenseMaster(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // As in the other license saves, the JSON is taken before defaults are applied.
            info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

            try
            {
                // Applies defaults inside the try; any failure becomes an Error result.
                info.SetDefaultValuesAndCleanData();
                // SaveMstROSCTLLicenseMaster parameters: the common fields, then the license data,
                // with the combined voucher number last. Status is sent as its enum hash code.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveMstROSCTLLicenseMaster, new[]
                               {
                                   new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Name),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Inactive ? 1:0),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.MasterType.GetHashCode()),
                                  
                                  new QueryParamML( ParamTypeML.DateTime,  info.LicDate),
                                  new QueryParamML( ParamTypeML.String,  info.FileNo),
                                  
                                  new QueryParamML( ParamTypeML.Double,  info.DutySaveValueINR),
                                  new QueryParamML( ParamTypeML.Double,  info.DutySaveValueForeign),
                                  new QueryParamML( ParamTypeML.String,  info.PortNo),
                                  new QueryParamML( ParamTypeML.Int,info.Status.GetHashCode()),
                                  
                                  new QueryParamML( ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                               }));
                // No authorization object exists for this master, so null is passed.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, arrQuery);
            }
            catch (Exception ex)
            {
                // Exceptions become an Error result with the message text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion

        #region Master TargetTemplateMaster

        /// <summary>
        /// Saves a target template with no validation, numbering, authorization or JSON snapshot.
        /// It reads ID and Name directly from info rather than from a CommonInfo.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_TargetTemplate(APIExtendedData apiData, LANRERIAWebTargetTemplate info)
        {
            // This null check is the only input check the method makes.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = string.Empty;

            try
            {
                // Level1, Level2, Periodicity, TargetBasedOn and TargetFor are sent as enum hash
                // codes. Both DateTime slots are always passed as null, whatever the input holds.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveTargetTemplateMaster, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,info.ID),
                                  new QueryParamML( ParamTypeML.String,info.Name),
                                  new QueryParamML( ParamTypeML.Int ,info.Level1.GetHashCode()),
                                  new QueryParamML( ParamTypeML.Int ,info.Level2.GetHashCode()),
                                  new QueryParamML( ParamTypeML.DateTime ,null),
                                  new QueryParamML( ParamTypeML.DateTime ,null),
                                  new QueryParamML( ParamTypeML.Int ,info.Periodicity.GetHashCode()),
                                  new QueryParamML( ParamTypeML.Int ,info.TargetBasedOn.GetHashCode()),
                                  new QueryParamML( ParamTypeML.Int ,info.TargetFor.GetHashCode())
                               }));
                // The statement goes straight to SetData instead of SaveMaster, and its result is
                // wrapped by ReturnWithQuery before returning.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, arrQuery));
            }
            catch (Exception ex)
            {
                // Exceptions become an Error result with the message text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion

        #region Master Common 
        /// <summary>
        /// Here the setup, validation, numbering and authorization calls all sit inside the try, so
        /// an exception from any of them also becomes an Error result.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemMainGroup(APIExtendedData apiData, LANRERIAWebItemMainGroupInfo info)
        {
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = String.Empty;

            try
            {
                // The setup decides whether FLName is stored; a lookup error ends the save.
                LANRERIAIntUtility.FCANCompanyDivisionSetup cmpSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out query_res);
                if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
                // Validation, then numbering, then authorization, each with an early return, in
                // the same order as the vehicle save.
                ret = LANRERIAWebDocumentValidation.ValidateItemMainGroupMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
                LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, auth, info.CommonInfo, out query_res);
                if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
                // The JSON captures info after numbering and authorization have updated it.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);


                // SaveMstItemMainGroup includes the parent group's id. A null Parent throws, and
                // the catch turns that into an Error result.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveMstItemMainGroup, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Name),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Code.CombineVoucherNumber),
                                  new QueryParamML( ParamTypeML.String ,cmpSetup.General.MultiLanguageApplicable != LANRERIAYesNo.Yes ? string.Empty : info.CommonInfo.FLName),
                                  new QueryParamML( ParamTypeML.Guid ,info.Parent.id),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Inactive ? 1:0),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.MasterType.GetHashCode()),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Code.Prefix),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Code.Num),
                               }));
                // The authorization built above goes to SaveMaster with the common info.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, auth, arrQuery);
            }
            catch (Exception ex)
            {
                // Exceptions become an Error result with the message text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Follows the same validate, number and authorize pipeline as the item main group save,
        /// inside the try.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ClassificationCode(APIExtendedData apiData, LANRERIAWebClassificationCodeInfo info)
        {
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = String.Empty;

            try
            {
                // The setup is needed for the FLName decision in the SaveMstCommon parameters.
                LANRERIAIntUtility.FCANCompanyDivisionSetup cmpSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out query_res);
                if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
                // Classification-code validation; any non-Success result is returned unchanged.
                ret = LANRERIAWebDocumentValidation.ValidateClassificationCodeMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
                LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, auth, info.CommonInfo, out query_res);
                if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
                // The snapshot includes the code assigned by SetMasterNumber.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // SaveMstCommon puts MasterType second. The seventh, eighth and last slots are
                // always filled with 0, an empty string and Guid.Empty. ObjectType is sent as the
                // string form of its hash code; for example, an int-backed value of 3 is sent as
                // "3".
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveMstCommon, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.MasterType.GetHashCode()),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Name),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Code.CombineVoucherNumber),
                                  new QueryParamML( ParamTypeML.String ,cmpSetup.General.MultiLanguageApplicable != LANRERIAYesNo.Yes ? string.Empty : info.CommonInfo.FLName),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Inactive ? 1:0),
                                  new QueryParamML( ParamTypeML.Double ,0),
                                  new QueryParamML( ParamTypeML.String ,""),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Code.Prefix),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Code.Num),
                                  new QueryParamML( ParamTypeML.String,info.ObjectType.GetHashCode().ToString()),
                                  new QueryParamML( ParamTypeML.Guid ,Guid.Empty)
                               }));
                // The authorization built above goes to SaveMaster with the common info.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, auth, arrQuery);
            }
            catch (Exception ex)
            {
                // Exceptions become an Error result with the message text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// No validation, numbering, authorization or JSON snapshot is done here; only defaults are
        /// applied before the write.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_TermsAndConditions(APIExtendedData apiData, LANRERIAWebTermsAndConditionsInfo info)
        {
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = String.Empty;

            try
            {
                // Defaults are applied before the parameters are read, so the query stores the
                // cleaned values.
                info.SetDefaultValuesAndCleanData();
                // The SaveNarration query receives LANRERIAMenuMaster.TCSaleEnquiry's hash code in
                // both the second and the fifth positions. Those slots do not depend on info.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveNarration, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                  new QueryParamML( ParamTypeML.Int , LANRERIAMenuMaster.TCSaleEnquiry.GetHashCode()),
                                  new QueryParamML( ParamTypeML.String,info.CommonInfo.Name),
                                  new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Inactive ? 1:0),
                                  new QueryParamML( ParamTypeML.Int , LANRERIAMenuMaster.TCSaleEnquiry.GetHashCode()),
                               }));
                // Null authorization, as this save never builds one.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, arrQuery);
            }
            catch (Exception ex)
            {
                // Exceptions become an Error result with the message text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Unlike the other saves, defaults are applied before validation. Validation and the JSON
        /// snapshot therefore both see the cleaned data.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_POSKittyMaster(APIExtendedData apiData, LANRERIAWebPOSKittyMasterInfo info)
        {
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // This call sits outside the try, so an exception thrown here propagates to the caller
            // instead of becoming an Error result.
            info.SetDefaultValuesAndCleanData();
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> arrQuery = new List<SetDataInfo>();
            string query_res = String.Empty;

            try
            {
                // Kitty-specific validation; there is no master numbering step for this master.
                ret = LANRERIAWebDocumentValidation.ValidateKittyMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
                LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
                // An authorization lookup error reported through query_res stops the save before
                // any statement is queued.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, auth, info.CommonInfo, out query_res);
                if (!string.IsNullOrWhiteSpace(query_res)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, query_res));
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Queued first and keyed by the master ID. The list order is delete, then master
                // row, then detail rows, which puts the removal ahead of the new detail inserts.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.DeleteKittyDetail, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                               }));

                // SaveKittyMaster stores the promotion period, the promoted item and the posting
                // account ids, with MasterType last.
                arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveKittyMaster, new[]
                               {
                                   new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                   new QueryParamML( ParamTypeML.String,info.CommonInfo.Name),
                                   new QueryParamML( ParamTypeML.Int ,info.CommonInfo.Inactive ? 1:0),
                                   new QueryParamML( ParamTypeML.String, info.Description),
                                   new QueryParamML( ParamTypeML.DateTime,info.FromDate),
                                   new QueryParamML( ParamTypeML.DateTime,info.ToDate),
                                   new QueryParamML( ParamTypeML.Guid ,info.PromotedItemID),
                                   new QueryParamML( ParamTypeML.Guid ,info.PostingGLID),
                                   new QueryParamML( ParamTypeML.Guid ,info.PostingSLID),
                                  new QueryParamML( ParamTypeML.Int,info.CommonInfo.MasterType.GetHashCode()),
                                  
                               }));

                // Each detail becomes one insert with a fresh Guid and the master ID as parent. An
                // empty Detail queues only the delete and master statements. A null Detail throws
                // in foreach, and the catch turns that into an Error result.
                foreach (LANRERIAWebPOSKittyDetail dr in info.Detail)
                {
                    arrQuery.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveKittyMasterDetail, new[]
                               {
                                  new QueryParamML( ParamTypeML.Guid ,Guid.NewGuid()),
                                  new QueryParamML( ParamTypeML.Guid ,info.CommonInfo.ID),
                                  new QueryParamML( ParamTypeML.Guid, dr.BranchID),
                                  new QueryParamML( ParamTypeML.Double,dr.KittyAmount)
                               }));
                }

                // All queued statements go to SaveMaster together with the authorization data.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, auth, arrQuery);
            }
            catch (Exception ex)
            {
                // Exceptions raised after the defaults step become an Error result with the
                // message text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion
        
        #endregion
    }
}
