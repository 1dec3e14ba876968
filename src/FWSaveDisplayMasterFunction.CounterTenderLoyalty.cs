/*
 * Saves several master records (ledger group, counter, tender type, loyalty card, item set) and
 * loads a tender type back for display. Each save method turns the incoming info object into an
 * ordered list of SetDataInfo query entries and hands that list, with info.CommonInfo, to
 * LANRERIAWebSaveDisplayCommonFunction.SaveMaster. Apart from the ledger group, every save runs
 * the same gate first: document validation, master numbering, then authorization setup, stopping
 * at the first step that does not report OK_8000. Child rows are written by queuing a delete for
 * the master ID ahead of one insert per detail item. Display_TenderTypeMaster reads the columns
 * back from a single data row.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;
using LANRERIAIntUtility;
using System.Data;
using Newtonsoft.Json.Linq;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        /*******     Ledger Group     *******/

        internal static LANRERIAServiceRetObject SaveUpdate_LedgerGroup(APIExtendedData apiData, LANRERIAWebLedgerGroupMasterInfo info)
        {
            // A null info is rejected before anything else runs, so every later line may
            // dereference info freely.
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"); }
            // Defaults and cleanup are applied before any field is read into query parameters, so
            // the parameters see the cleaned values.
            info.SetDefaultValuesAndCleanData();
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, "Error");
            List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;

            // This lookup sits outside the try block, so an exception thrown here reaches the
            // caller instead of becoming a SaveUpdateMasterFailed result; only a non-blank error
            // string is turned into a failure here.
            LANRERIAIntUtility.FCANCompanyDivisionSetup cmpDivStp = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, strErrorInfo));

            // Unlike the other saves in this file, this path has no validation, numbering or
            // authorization step, and it passes null authorization info to SaveMaster.
            try
            {
                // Queues one SaveMstCity entry. The foreign-language name is stored only when the
                // division setup has MultiLanguageApplicable set to Yes, otherwise an empty
                // string. Inactive becomes 1 or 0, and the code is passed both as the combined
                // number and as its Prefix and Num parts.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.SaveMstCity,
                    new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Name,0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.CombineVoucherNumber,0),
                    new QueryParamML(ParamTypeML.ParamText,cmpDivStp.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Inactive ? 1 : 0,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.MasterType.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.Prefix,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Code.Num,0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.StateID,0)
                )); 

                // The list holds exactly one entry here, so SaveMaster writes only the record row
                // and whatever common data it derives from CommonInfo.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData,info.CommonInfo,null,lstSetDataInfo);
            }
            catch (Exception ex)
            {
                // Any exception inside the try, including a null CommonInfo or Code, is reported
                // as SaveUpdateMasterFailed carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, ex.Message));
            }
        }

        internal static LANRERIAServiceRetObject SaveUpdate_CounterMaster(APIExtendedData apiData, LANRERIAWebCounterMasterInfo info)
        {
            // No SetDefaultValuesAndCleanData call is made on this path, so the fields are used
            // exactly as received.
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"); }
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, "Error");
            List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;

            string strPref = string.Empty;
            // Builds the preference string by appending each item's GetHashCode value followed by
            // a pipe. Items hashing to 2 and 5 give "2|5|", and a null or empty list gives an
            // empty string.
            if (info.PrefrencesList != null) {
                foreach (LANRERIACounterPreferences itm in info.PrefrencesList) {
                    strPref = strPref + itm.GetHashCode() + "|";
                }
            }
            try
            {
                // Company info is needed only to decide which division ID is stored. A non-blank
                // error string from this call ends the save before validation runs.
                FCANCompanyInfo cmpOpt = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData,out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, strErrorInfo));

                // Each gate returns its own result as soon as it reports anything other than
                // OK_8000, so numbering and authorization run only on input that has passed
                // validation.
                s = LANRERIAWebDocumentValidation.ValidateCounterMaster(apiData, info);
                if (s.ReturnCode != LANRERIAServiceError.OK_8000 ) { return s; }


                // SetMasterNumber receives info.CommonInfo.Code, whose Prefix, Num and
                // CombineVoucherNumber are later written as parameters, so it must run before the
                // parameter list is built.
                s = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData,info.InputFor_GetMasterNumber(),info.CommonInfo.Code);
                if(s.ReturnCode != LANRERIAServiceError.OK_8000) { return s; }

                // The same authInfo object is filled here and later handed to SaveMaster. An error
                // from the authorization setup is returned with the code Error rather than
                // SaveUpdateMasterFailed.
                LANRERIAIntUtility.LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo));

                // The whole info object is serialized only after the numbering and authorization
                // calls, so DisplayJSON reflects any changes those calls made to it.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Queues the counter row. When the company has DivisionApplicable off, the
                // division ID is replaced by DefCombinedDivisionID whatever the client sent. Enum
                // settings such as CollectionBy, Exchange, PrintFormat and Salesman are stored as
                // their GetHashCode numbers.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.SaveMstCounter,
                    new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.Store.id,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Inactive ? 1 : 0,0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Name,0),
                    new QueryParamML(ParamTypeML.ParamText,info.MachineNo,0),
                    new QueryParamML(ParamTypeML.ParamGuid,cmpOpt.DivisionApplicable ? LANRERIAConvert.ToGuid(info.Division.id) : LANRERIAGuidConstants.DefCombinedDivisionID,0),
                    new QueryParamML(ParamTypeML.ParamText,strPref,0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.DefaultCustomer.id,0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.DefaultBrand.id,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.LookupLength,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.MaxDiscount,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CollectionBy.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.Party.id,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.Exchange.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.PrintCopies,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.PrintFormat.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.MasterType.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.CombineVoucherNumber,0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.Prefix,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Code.Num,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.Salesman.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamDateTime,info.FootFallStartTime,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.IntervalMinutes,0)
                )); 


                // The warehouse mapping for this counter is added to the same shared list, keyed
                // by the counter ID converted to a Guid.
                SaveMapping(LANRERIAMappingType.Store_Counter_Warehouse,LANRERIAConvert.ToGuid(info.CommonInfo.ID),info.WarehouseIDs,lstSetDataInfo);

                // A null TenderDetail skips both the delete and the inserts, so existing tender
                // rows are left alone. An empty but non-null list deletes them all and inserts
                // nothing.
                if (info.TenderDetail != null) {
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset, FCADBQueries.LANRERIASetQuerySubType.DeleteTenders,
                         new QueryParamML(ParamTypeML.ParamGuid, info.CommonInfo.ID, 0)
                    ));

                    // Each tender row keeps its own item.ID, linked to the counter ID, with its
                    // min and max values and its Seq order.
                    foreach (LANRERIAWebCounterTenderDetailInfo item in info.TenderDetail)
                    {
                        // These inserts come after the DeleteTenders entry in the list, so the
                        // posted set replaces the counter's earlier tender rows instead of adding
                        // to them.
                        lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset, FCADBQueries.LANRERIASetQuerySubType.SaveMstCounterTender,
                        new QueryParamML(ParamTypeML.ParamGuid, item.ID, 0),
                        new QueryParamML(ParamTypeML.ParamGuid, info.CommonInfo.ID, 0),
                        new QueryParamML(ParamTypeML.ParamGuid, item.Tender.id, 0),
                        new QueryParamML(ParamTypeML.ParamDecimal, item.MinValue, 0),
                        new QueryParamML(ParamTypeML.ParamDecimal, item.MaxValue, 0),
                        new QueryParamML(ParamTypeML.ParamNumber, item.Seq, 0)));
                    }
                    
                }
                // The whole queued list is saved in one call together with the common info and
                // authorization data. Its result is returned unchanged.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetDataInfo);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, ex.Message));
            }
        }


        internal static LANRERIAServiceRetObject SaveUpdate_TenderTypeMaster(APIExtendedData apiData, LANRERIAWebTenderTypeMasterInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"); }
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, "Error");
            List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            // Only the Card tender type keeps the second and third GL/SL posting pairs. For every
            // other type those four parameters are sent as null, even if the client filled them.
            bool blnSaveSLGL = false;
            if (info.TenderType == LANRERIATenderType.Card) { blnSaveSLGL = true; }
            try
            {
                // Same three-step gate as the counter save, followed by the DisplayJSON snapshot
                // taken after numbering and authorization.
                s = LANRERIAWebDocumentValidation.ValidateTenderTypeMaster(apiData, info);
                if (s.ReturnCode != LANRERIAServiceError.OK_8000) { return s; }

                s = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData,info.InputFor_GetMasterNumber(),info.CommonInfo.Code);
                if(s.ReturnCode != LANRERIAServiceError.OK_8000) { return s; }
                LANRERIAIntUtility.LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo));

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // TenderType is stored twice, as its numeric GetHashCode value and as its enum
                // name. Display_TenderTypeMaster reads the numeric "Type" column back and casts it
                // to the enum. PineLabVerification is a bool, so GetHashCode stores 1 for true and
                // 0 for false.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.SaveMstTenderType,
                    new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.CombineVoucherNumber,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Inactive ? 1 : 0,0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Name,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.TenderType.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamText,info.TenderType.ToString(),0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.PostingGL1.id,0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.PostingSL1.id,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.MasterType.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.Prefix,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Code.Num,0),
                    new QueryParamML(ParamTypeML.ParamGuid,blnSaveSLGL ? info.PostingGL2.id : null,0),
                    new QueryParamML(ParamTypeML.ParamGuid,blnSaveSLGL ? info.PostingSL2.id : null,0),
                    new QueryParamML(ParamTypeML.ParamGuid,blnSaveSLGL ? info.PostingGL3.id : null,0),
                    new QueryParamML(ParamTypeML.ParamGuid,blnSaveSLGL ? info.PostingSL3.id : null,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CardMaxDigit,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.ReconciliationLevel.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.PineLabVerification.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.FinanceOption,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.AllowedDbdPer,0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.DBDItem.id,0)

                ));

                // The tender row is written together with the common master data in this single
                // SaveMaster call.
                s = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetDataInfo);
                // ClearTenderMasterInfo runs for this ID only after a successful save, so a failed
                // save leaves the cached entry untouched.
                if (s.ReturnCode==LANRERIAServiceError.OK_8000) {LANRERIAWebServiceStaticData.ClearTenderMasterInfo(info.CommonInfo.ID);}
                return s;

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, ex.Message));
            }
        }

        /// <summary>
        /// Returns a filled info object, or null. On null, strErrorInfo holds the reason, except
        /// when the data set fails IsNotValidDataSet, where null comes back with an empty error
        /// string.
        /// </summary>
        internal static LANRERIAWebTenderTypeMasterInfo Display_TenderTypeMaster(APIExtendedData apiData,string ID,out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try {
                DataSet ds;
                // Looks up the record by the ID string passed in, using the caller's database
                // name.
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstTenderType,apiData.db_name,new object[] {ID},false,out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                // Guards the Tables[0].Rows[0] access below. A missing or invalid data set returns
                // null instead of throwing.
                if (LANRERIAValidateData.IsNotValidDataSet(ds)) { return null; }

                LANRERIAWebTenderTypeMasterInfo info = new LANRERIAWebTenderTypeMasterInfo();
                // Only the first row of the first table is read, so any further rows are ignored.
                DataRow dr = ds.Tables[0].Rows[0];

                // The ID is taken from the caller's argument, not from the row.
                info.CommonInfo.ID = ID;

                // The code's parts are filled from the row by Code.Display. MasterType is fixed to
                // Master_TenderType rather than read from the data.
                info.CommonInfo.Code.Display(dr);
                info.CommonInfo.MasterType = LANRERIAIntUtility.LANRERIAMenuMaster.Master_TenderType;
                info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                info.PineLabVerification = LANRERIAConvert.ToBoolean(dr["PineLabVerification"]);
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Description"]);


                // Numeric columns are cast straight back to their enums, mirroring the GetHashCode
                // numbers that the save stores for Type and RecoLevel.
                info.TenderType =(LANRERIAIntUtility.LANRERIATenderType)LANRERIAConvert.ToInt32(dr["Type"]);
                info.ReconciliationLevel = (LANRERIATenderReconciliationLevel)LANRERIAConvert.ToInt32(dr["RecoLevel"]);
                // The first GL and SL pairs get both ID and name through SetValue. The second and
                // third pairs below get only their IDs.
                info.PostingGL1.SetValue(LANRERIAConvert.ToString(dr["GLID"]),LANRERIAConvert.ToString(dr["Ledger"]));
                info.PostingSL1.SetValue(LANRERIAConvert.ToString(dr["SLID"]),LANRERIAConvert.ToString(dr["SubLedger"]));

                info.PostingGL2.id = LANRERIAConvert.ToString(dr["GLID2"]);
                info.PostingSL2.id = LANRERIAConvert.ToString(dr["SLID2"]);
                info.PostingGL3.id = LANRERIAConvert.ToString(dr["GLID3"]);
                info.PostingSL3.id = LANRERIAConvert.ToString(dr["SLID3"]);
                info.CardMaxDigit = LANRERIAConvert.ToInt32(dr["CardMaxDigit"]);
                // IsFinance is read as an integer and cast to LANRERIATenderFinanceOption,
                // matching the FinanceOption value the save writes as a number.
                info.FinanceOption = (LANRERIATenderFinanceOption)LANRERIAConvert.ToInt32(dr["IsFinance"]);
                info.AllowedDbdPer = LANRERIAConvert.ToDouble(dr["AllowedDBDPer"]);
                info.DBDItem.SetValue(LANRERIAConvert.ToString(dr["DBDItemID"]),LANRERIAConvert.ToString(dr["DBDItemName"]));
                // Common master data is filled last. An error here discards the partly built info
                // and returns null.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData,info.CommonInfo,out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                return info;
            }
            catch (Exception ex)
            {
                // Any exception becomes the error message with a null result, so callers only need
                // to check for null and strErrorInfo.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /*******     LSS - Loyalty Card & Item Set     *******/
        internal static LANRERIAServiceRetObject SaveUpdate_LoyaltyCardMaster(APIExtendedData apiData, LANRERIAWebLoyaltyCardMasterInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"); }
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, "Error");
            List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            try
            {
                // Same gate order as the other master saves: validation, then numbering, then
                // authorization, with the DisplayJSON snapshot taken afterwards.
                s = LANRERIAWebDocumentValidation.ValidateLoyaltyCardMaster(apiData, info); ;
                if (s.ReturnCode != LANRERIAServiceError.OK_8000) { return s; }

                s = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData,info.InputFor_GetMasterNumber(),info.CommonInfo.Code);
                if(s.ReturnCode != LANRERIAServiceError.OK_8000) { return s; }

                LANRERIAIntUtility.LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo));

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // Queues the card type row. The flat-rate per-amount and points-earned values are
                // written only for the FlatRate point system, otherwise 0. The item set ID is sent
                // only when ItemWiseCardDiscount is true, otherwise an empty string, and the flag
                // itself goes in as GetHashCode, which is 1 for true and 0 for false.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.SaveCardType,
                    new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Name,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.PointSystem.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.PointsRound.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.PointSystem == LANRERIACardPointSystem.FlatRate ? info.PointsAndDiscountInfo.PerAmontFlat : 0,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.PointSystem == LANRERIACardPointSystem.FlatRate ? info.PointsAndDiscountInfo.PointsEarnFlat : 0,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.PointsAndDiscountInfo.RedeemAmount,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.PointsAndDiscountInfo.PerPoints,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.PointsAndDiscountInfo.CardDiscount,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.PointsAndDiscountInfo.BirthSpecialDiscount,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.MasterType.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.CombineVoucherNumber,0),
                    new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.Prefix,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Code.Num,0),
                    new QueryParamML(ParamTypeML.ParamDecimal,info.PointsAndDiscountInfo.AnniversarySpecialDiscount,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Inactive ? 1 : 0,0),
                    new QueryParamML(ParamTypeML.ParamDate,info.ValidUpto,0),
                    new QueryParamML(ParamTypeML.ParamNumber,info.PointsAndDiscountInfo.ItemWiseCardDiscount.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.ParamGuid,info.PointsAndDiscountInfo.ItemWiseCardDiscount ? info.PointsAndDiscountInfo.ItemSet.id : string.Empty,0)
                )); 
                // The brand and store mappings for this card are added to the same list, both
                // keyed by the card ID converted to a Guid.
                SaveMapping(LANRERIAMappingType.LoyaltyCard_Brand,LANRERIAConvert.ToGuid(info.CommonInfo.ID),info.BrandIDs,lstSetDataInfo);
                SaveMapping(LANRERIAMappingType.LoyaltyCard_Store,LANRERIAConvert.ToGuid(info.CommonInfo.ID),info.StoreIDs,lstSetDataInfo);

                // The card's detail rows are always deleted, whatever the point system. Switching
                // away from Slab therefore clears the old slab rows even though no new ones are
                // inserted.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.DeleteCardTypeDetails,
                    new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0)                
                ));
                // Slab rows are inserted only for the Slab point system with a non-null
                // SlabDetail. Each row gets a fresh Guid because the previous rows were just
                // deleted.
                if (info.PointSystem == LANRERIACardPointSystem.Slab && info.PointsAndDiscountInfo.SlabDetail!=null)
                {
                    foreach (LANRERIAWebLoyaltyCardMasterSlabDetail item in info.PointsAndDiscountInfo.SlabDetail)
                    {
                        lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.SaveCardTypeDetail,
                            new QueryParamML(ParamTypeML.ParamGuid,Guid.NewGuid(),0),
                            new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0),
                            new QueryParamML(ParamTypeML.ParamDecimal,item.FromAmount,0),
                            new QueryParamML(ParamTypeML.ParamDecimal,item.ToAmount,0),
                            new QueryParamML(ParamTypeML.ParamDecimal,item.PerAmount,0),
                            new QueryParamML(ParamTypeML.ParamDecimal,item.PointsEarn,0)
                        ));
                    }
                }


                // Exclusion periods are likewise always deleted first, so a null or empty
                // ExclusionDetail leaves the card with no exclusion periods.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.DeletePOSCardExclusionPeriod,
                    new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0)                
                ));
                if (info.ExclusionDetail != null)
                {
                    foreach (LANRERIAWebLoyaltyCardMasterExclusionDetail item in info.ExclusionDetail)
                    {
                        // Each exclusion period is inserted as a date range under a newly
                        // generated row ID.
                        lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.SavePOSCardExclusionPeriod,
                            new QueryParamML(ParamTypeML.ParamGuid,Guid.NewGuid(),0),
                            new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0),
                            new QueryParamML(ParamTypeML.ParamDate,item.FromPeriod,0),
                            new QueryParamML(ParamTypeML.ParamDate,item.ToPeriod,0)
                        ));
                    }
                }

                // Record row, mappings, deletes and detail inserts are all saved together in this
                // one SaveMaster call.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetDataInfo);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, ex.Message));
            }
        }

        /// <summary>
        /// Same gate as the other saves. After it, all of this set's promotion item rows are
        /// deleted and then rebuilt from the posted selection.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemSetMaster(APIExtendedData apiData, LANRERIAWebItemSetMasterInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"); }
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, "Error");
            List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            
            try
            {
                s = LANRERIAWebDocumentValidation.ValidateItemSetMaster(apiData, info); ;
                if (s.ReturnCode != LANRERIAServiceError.OK_8000) { return s; }

                s = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData,info.InputFor_GetMasterNumber(),info.CommonInfo.Code);
                if(s.ReturnCode != LANRERIAServiceError.OK_8000) { return s; }

                LANRERIAIntUtility.LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo));
                
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);


                // The delete always runs, so a set that is not ApplyToAll and has a null
                // ItemDetail ends up with no item rows at all.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.DeletePosPromotionItem,
                    new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0)));



                // ApplyToAll writes a single row with Guid.Empty as the item, zero point and
                // discount values, and a null free item. Every other option writes one row per
                // detail item.
                if (info.SelectedItem == LANRERIAItemSetSelectedItemOption.ApplyToAll) {
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.SavePromotionItem,
                        new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0),
                        new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Name,0),
                        new QueryParamML(ParamTypeML.ParamNumber,info.SelectedItem.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.ParamText,info.SelectedItem.ToString(),0),
                        new QueryParamML(ParamTypeML.ParamGuid,Guid.Empty,0),
                        new QueryParamML(ParamTypeML.ParamNumber,0,0),
                        new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.MasterType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.CombineVoucherNumber,0),
                        new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.Prefix,0),
                        new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Code.Num,0),
                        new QueryParamML(ParamTypeML.ParamDecimal,0,0),
                        new QueryParamML(ParamTypeML.ParamDecimal,0,0),
                        new QueryParamML(ParamTypeML.ParamDecimal,0,0),
                        new QueryParamML(ParamTypeML.ParamGuid,info.CampaignMasterID,0),
                        new QueryParamML(ParamTypeML.ParamGuid,null,0)
                    ));
                } else if (info.ItemDetail != null) {
                    // Every row repeats the set's ID, name, selection option, code parts and
                    // campaign ID. Only the item, point value, discount rate and value, and free
                    // item vary from row to row.
                    foreach ( LANRERIAWebItemSetMasterItemDetail item in info.ItemDetail)
                    {
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.GalderaCommonAsset,FCADBQueries.LANRERIASetQuerySubType.SavePromotionItem,
                        new QueryParamML(ParamTypeML.ParamGuid,info.CommonInfo.ID,0),
                        new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Name,0),
                        new QueryParamML(ParamTypeML.ParamNumber,info.SelectedItem.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.ParamText,info.SelectedItem.ToString(),0),
                        new QueryParamML(ParamTypeML.ParamGuid,item.ItemID,0),
                        new QueryParamML(ParamTypeML.ParamNumber,0,0),
                        new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.MasterType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.CombineVoucherNumber,0),
                        new QueryParamML(ParamTypeML.ParamText,info.CommonInfo.Code.Prefix,0),
                        new QueryParamML(ParamTypeML.ParamNumber,info.CommonInfo.Code.Num,0),
                        new QueryParamML(ParamTypeML.ParamDecimal,item.PointValue,0),
                        new QueryParamML(ParamTypeML.ParamDecimal,item.DiscountRate,0),
                        new QueryParamML(ParamTypeML.ParamDecimal,item.DiscountValue,0),
                        new QueryParamML(ParamTypeML.ParamGuid,info.CampaignMasterID,0),
                        new QueryParamML(ParamTypeML.ParamGuid,item.FreeItem.id,0)
                    ));
                    }
                }

                // The delete and the promotion item rows are passed together as one list to
                // SaveMaster, along with the authorization info.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetDataInfo);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SaveUpdateMasterFailed, ex.Message));
            }
        }
    }
}
