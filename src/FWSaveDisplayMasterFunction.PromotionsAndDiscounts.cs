/*
 * Builds the database write batches that save promotion, campaign, business-partner billing-charge
 * and slab-discount masters, and reads a promotion master back into its info object. The
 * promotion, campaign and slab-discount saves share one path: null check, validation, master
 * numbering, authorization setup, a JSON snapshot of the input, then header, mapping and detail
 * queries appended in order to a SetDataInfo list that is passed to SaveMaster. The billing-charge
 * save skips validation, numbering and authorization. It first cleans the input, then builds
 * header, mapping and rate-detail queries. Detail rows are always deleted by master ID before they
 * are inserted again, so a resave replaces the detail set. Failures come back as
 * LANRERIAServiceRetObject results instead of exceptions; the display method reports them through
 * a null return and an out error string.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        #region Promotion Master
        /// <summary>
        /// Saves a new or changed promotion master. Each step overwrites obj, and any result other
        /// than success is returned at once. This means queries are only built after validation,
        /// numbering and authorization have all passed.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PromotionMaster(APIExtendedData apiData, LANRERIAWebPromotionMasterInfo info)
        {
            #region Check User Inputs
            // This check sits outside the try block, so a null input gives an InvalidInput result
            // rather than a caught exception message.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            #endregion

            // The initial error value is overwritten by each step's outcome. Only a success from
            // every step lets execution reach the query build.
            LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.error);
            List<SetDataInfo> queries = new List<SetDataInfo>();
            string strWarningInfo = string.Empty;

            try
            {
                #region Validate
                // Validation runs first, so numbering is only attempted for input that passed it.
                obj = LANRERIAWebDocumentValidation.ValidatePromotionMaster(apiData, info);
                if (obj.ReturnCode != LANRERIAServiceError.success)
                {
                    return obj;
                }
                #endregion

                //Voucher Number
                obj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                // SetMasterNumber is given info.CommonInfo.Code, and the header query later reads
                // CombineVoucherNumber, Prefix and Num from that same object. This call must
                // therefore run before the queries are built.
                if (obj.ReturnCode != LANRERIAServiceError.success)
                {
                    return obj;
                }

                #region Authorization Requirement
                // The same vchAuthInfo object is passed to SetMasterAuthRequirement and later to
                // SaveMaster, carrying the authorization setting through to the save.
                LANRERIAWebVoucherAuthorizationInfo vchAuthInfo = info.InputFor_VoucherAuthorizationInfo();

                // Any error text from the authorization check is returned to the caller.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vchAuthInfo, info.CommonInfo, out strWarningInfo);
                // Whitespace-only warning text counts as no warning, and the save continues.
                if (!string.IsNullOrWhiteSpace(strWarningInfo)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strWarningInfo)); }
                #endregion

                // The snapshot is taken after numbering and authorization have run on info and
                // before any query is added. Changes made to info after this line are not in
                // DisplayJSON.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                #region Common Master Save Queries
                // Existing detail rows for this master are deleted first, so the inserts below
                // replace the whole detail set. This query must stay ahead of the detail inserts
                // in the list.
                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.DeletePOSPromotionDetailsForMasterID, new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID)));
                // Parameters are positional and must match the order SavePOSPromotionMaster
                // expects. For an int-based enum, GetHashCode yields its numeric value. Inactive
                // is stored as 1 or 0.
                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SavePOSPromotionMaster, new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                new QueryParamML(ParamTypeML.Enumerator, info.CriterionType.GetHashCode()),
                new QueryParamML(ParamTypeML.Enumerator, info.OfferType.GetHashCode()),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.MasterType.GetHashCode()),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.Inactive ? 1 : 0),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.Code.Num),
                new QueryParamML(ParamTypeML.GUID, info.CampaignMasterID)));

                // SlabWise and ValueWise criteria store one detail row per slab; an empty
                // SlabDetail stores none. Every other criterion stores exactly one detail row
                // built from the header fields.
                if (info.CriterionType == LANRERIAPromoCondition.SlabWise || info.CriterionType == LANRERIAPromoCondition.ValueWise)
                {
                    foreach (LANRERIAWebPromotionMasterSlabDetail slabDtl in info.SlabDetail)
                    {
                        // Each slab keeps its own ID as the detail key. Slab rows take no day
                        // settings from the input, so those slots are fixed at 0 and Nos at 1.
                        queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SavePOSPromotionDetails,
                            new QueryParamML(ParamTypeML.GUID, slabDtl.ID),
                            new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.Number, slabDtl.FromValue),
                            new QueryParamML(ParamTypeML.Number, slabDtl.ToValue),
                            new QueryParamML(ParamTypeML.Number, slabDtl.Offer),
                            new QueryParamML(ParamTypeML.GUID, slabDtl.FreeItem.id),
                            new QueryParamML(ParamTypeML.Enumerator, 0),//Valid From Days
                            new QueryParamML(ParamTypeML.Enumerator, 0),//Valid Upto Days
                            new QueryParamML(ParamTypeML.Enumerator, 0),//Gap Days
                            new QueryParamML(ParamTypeML.Enumerator, 1)//Nos
                            ));
                    }
                }
                else
                {
                    // The single-row case reuses the master ID as the detail ID, giving one detail
                    // per master. Value fills the FromValue slot and ToValue is 0. A Nos of 0 is
                    // stored as 1, so Nos 0 becomes 1 while Nos 3 stays 3.
                    queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SavePOSPromotionDetails, 
                        new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Number, info.Value),
                        new QueryParamML(ParamTypeML.Number, 0),
                        new QueryParamML(ParamTypeML.Number, info.Offer),
                        new QueryParamML(ParamTypeML.GUID, info.FreeItem.id),
                        new QueryParamML(ParamTypeML.Enumerator, info.ValidFromDays),
                        new QueryParamML(ParamTypeML.Enumerator, info.ValidUptoDays),
                        new QueryParamML(ParamTypeML.Enumerator, info.GapDays),
                        new QueryParamML(ParamTypeML.Enumerator, info.Nos == 0 ? 1 : info.Nos)
                        ));
                    
                }
                #endregion

                // SaveMaster receives the common info, the authorization info and the ordered
                // query list, and its result is returned unchanged.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vchAuthInfo, queries);
            }
            catch (Exception ex)
            {
                // Any exception inside the try becomes an error result carrying the exception
                // message, so callers never see it thrown.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.error, ex.Message));
            }
        }

        //Display
        internal static LANRERIAWebPromotionMasterInfo Display_PromotionMaster(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            // The out value is set first so every return path leaves it defined. It stays empty
            // both on success and when no data is found.
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.error);

            try
            {
                // The promotion ID is the only query argument. Any error text from the fetch makes
                // the method return null, with that text left in strErrorInfo.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPOSPromotionMaster, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // With no usable data the method returns a blank info object and empty error text.
                // Callers can tell "not found" (non-null) from failure (null).
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return new LANRERIAWebPromotionMasterInfo();
                }

                LANRERIAWebPromotionMasterInfo display = new LANRERIAWebPromotionMasterInfo();

                // Header fields come from the first row. In the slab case every row, including
                // this one, also becomes a slab, so all rows are read as carrying the same header
                // columns.
                DataRow drw = ds.Tables[0].Rows[0];

                // The ID comes from the argument, not the data, and MasterType is fixed to the
                // promotion master type.
                display.CommonInfo.ID = ID;
                display.CommonInfo.Code.Display(drw);
                display.CommonInfo.MasterType = LANRERIAMenuMaster.POSPromotionMaster;
                display.CommonInfo.Name = LANRERIAConvert.ToString(drw["Name"]);
                display.CampaignMasterID = LANRERIAConvert.ToString(drw["CampaignID"]);
                // Stored integers are cast straight to the enums. A number with no named member
                // still gives an enum value and raises no error.
                display.OfferType = (LANRERIAPromoOffer)LANRERIAConvert.ToInt32(drw["Offer"]);
                display.CriterionType = (LANRERIAPromoCondition)LANRERIAConvert.ToInt32(drw["Criterion"]);
                display.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(drw["InActive"]);

                // This mirrors the save split. Slab criteria turn each row into a slab. Other
                // criteria read the single-row fields from the first row, where the save wrote
                // Value into the FromValue column.
                if (display.CriterionType == LANRERIAPromoCondition.SlabWise || display.CriterionType == LANRERIAPromoCondition.ValueWise)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        LANRERIAWebPromotionMasterSlabDetail slab = new LANRERIAWebPromotionMasterSlabDetail();
                        slab.ID = LANRERIAConvert.ToString(item["MasterDetailsID"]);
                        slab.FromValue = LANRERIAConvert.ToDouble(item["FromValue"]);
                        slab.ToValue = LANRERIAConvert.ToDouble(item["ToValue"]);
                        slab.Offer = LANRERIAConvert.ToDouble(item["OfferValue"]);
                        slab.FreeItem.SetValue(LANRERIAConvert.ToString(item["FreeItemID"]),
                        LANRERIAConvert.ToString(item["FreeItemName"]));
                        display.SlabDetail.Add(slab);
                    }
                }
                else
                {
                    display.Value = LANRERIAConvert.ToDouble(drw["FromValue"]);
                    display.Offer = LANRERIAConvert.ToDouble(drw["OfferValue"]);
                    display.FreeItem.SetValue(LANRERIAConvert.ToString(drw["FreeItemID"]),
                        LANRERIAConvert.ToString(drw["FreeItemName"]));
                    display.ValidFromDays = LANRERIAConvert.ToInt32(drw["ValidFromDays"]);
                    display.ValidUptoDays = LANRERIAConvert.ToInt32(drw["ValidUptoDays"]);
                    display.GapDays = LANRERIAConvert.ToInt32(drw["GapDays"]);
                    // A stored Nos is returned as read; since the save turns 0 into 1, a saved
                    // single-row promotion reads back at least 1.
                    display.Nos = LANRERIAConvert.ToInt32(drw["Nos"]);
                }

                //Common Master Display
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, display.CommonInfo, out strErrorInfo);
                // DisplayMasterCommon fills the rest of CommonInfo. An error there discards the
                // object built so far and returns null.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return display;
            }
            catch (Exception ex)
            {
                // An exception is reported the same way as a fetch error: its message goes into
                // strErrorInfo and the method returns null.
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion

        #region Campaign Master
        /// <summary>
        /// Saves a campaign master on the same validate, number, authorize and snapshot path as the
        /// promotion save. It then queues the header, three mapping sets and the detail rows in
        /// that order.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CampaignMaster(APIExtendedData apiData, LANRERIAWebCampaignMasterInfo info)
        {
            #region Check User Inputs
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            #endregion

            LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.error);
            List<SetDataInfo> queries = new List<SetDataInfo>();
            string strWarningInfo = string.Empty;

            // The seven weekday flags are packed into a 0/1 string starting with Sunday. For
            // example, only Monday and Friday on gives "0100010".
            string strDayon = string.Empty;
            strDayon += (info.SunOn ? "1" : "0");
            strDayon += (info.MonOn ? "1" : "0");
            strDayon += (info.TueOn ? "1" : "0");
            strDayon += (info.WedOn ? "1" : "0");
            strDayon += (info.ThuOn ? "1" : "0");
            strDayon += (info.FriOn ? "1" : "0");
            strDayon += (info.SatOn ? "1" : "0");

            try
            {
                #region Validate
                // Validation runs before numbering, so a rejected campaign never reaches
                // SetMasterNumber.
                obj = LANRERIAWebDocumentValidation.ValidateCampaignMaster(apiData, info);
                if (obj.ReturnCode != LANRERIAServiceError.success)
                {
                    return obj;
                }
                #endregion

                //Voucher Number
                obj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                // The code object filled by this call supplies the voucher number, prefix and
                // number used in the header query below.
                if (obj.ReturnCode != LANRERIAServiceError.success)
                {
                    return obj;
                }

                #region Authorization Requirement
                LANRERIAWebVoucherAuthorizationInfo vchAuthInfo = info.InputFor_VoucherAuthorizationInfo();

                // Whitespace-only warning text is ignored, the same as in the promotion save.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vchAuthInfo, info.CommonInfo, out strWarningInfo);
                if (!string.IsNullOrWhiteSpace(strWarningInfo)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strWarningInfo)); }
                #endregion

                // The snapshot reflects info after numbering and authorization have run and before
                // any query is queued.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                #region Common Master Save Queries
                // Parameters are positional. Dates are passed as DateZero and the two times as
                // DateTime, while enums go in as their numeric values through GetHashCode.
                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SaveCampaignMaster, 
                new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.Inactive ? 1 : 0),
                new QueryParamML(ParamTypeML.DateZero, info.FromDate),
                new QueryParamML(ParamTypeML.DateZero, info.ToDate),
                new QueryParamML(ParamTypeML.DateTime, info.FromTime),
                new QueryParamML(ParamTypeML.DateTime, info.ToTime),
                new QueryParamML(ParamTypeML.Enumerator, info.MarkDown.GetHashCode()),
                new QueryParamML(ParamTypeML.Enumerator, info.PromotionPriority.GetHashCode()),
                new QueryParamML(ParamTypeML.String, strDayon),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.MasterType.GetHashCode()),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.Code.Num),
                new QueryParamML(ParamTypeML.String, info.Description),
                new QueryParamML(ParamTypeML.DateZero, info.Dated),
                new QueryParamML(ParamTypeML.Enumerator, info.CardTypeApplicable.GetHashCode()),
                new QueryParamML(ParamTypeML.Enumerator, info.CampaignType.GetHashCode())
                ));

                // Store, card and brand mappings are queued between the header and the details,
                // each keyed by the master ID converted to a Guid.
                SaveMapping(LANRERIAMappingType.CampaignStoreMapping, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.StoreIDs, queries);
                SaveMapping(LANRERIAMappingType.CampaignCardMapping, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.CardTypeIDs, queries);
                SaveMapping(LANRERIAMappingType.CampaignBrandMapping, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.BrandIDs, queries);

                // All detail rows for the campaign are deleted before the inserts below, so the
                // saved detail set matches info.Detail exactly.
                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.DeleteCampaignDetialForMasterID,
                new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID)));

                // Gives each detail row a 1-based sequence in input order; three details are
                // numbered 1, 2 and 3.
                int slnum = 1;
                foreach (LANRERIAWebCampaignDetailInfo item in info.Detail)
                {
                    // Each detail keeps its own ID and stores the promotion item, promotion and
                    // discounted item IDs with its sequence number.
                    queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SaveCampaignDetail,
                    new QueryParamML(ParamTypeML.GUID, item.ID),
                    new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.GUID, item.PromotionItem.id),
                    new QueryParamML(ParamTypeML.GUID, item.Promotion.id),
                    new QueryParamML(ParamTypeML.GUID, item.DiscountedItem.id),
                    new QueryParamML(ParamTypeML.Enumerator, slnum)
                    ));

                    slnum++;
                }
                #endregion

                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vchAuthInfo, queries);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.error, ex.Message));
            }
        }
        #endregion

        #region BP Billing Charges Master
        /// <summary>
        /// Saves a business-partner billing-charge master without validation, numbering or
        /// authorization, so SaveMaster gets null authorization info. Party and branch lists become
        /// a mapping batch, and each rate detail becomes one insert.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BPBillingChargesMaster(APIExtendedData apiData, LANRERIAWebBPBillingChargesMasterInfo info)
        {
            #region Check User Inputs
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            #endregion

            // Runs before any field is read, so every query value reflects the cleaned input.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.error);
            List<SetDataInfo> queries = new List<SetDataInfo>();
            string strWarningInfo = string.Empty;

            try
            {
                // Several slots are fixed: a null GUID, CalcOn 1, a number 0 and an empty trailing
                // string. The division comes from apiData rather than from info.
                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SaveMstRate,
                new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.MasterType.GetHashCode()),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.MasterType.ToString()),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.Inactive ? 1 : 0),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.DateZero, info.EffectiveFrom),
                new QueryParamML(ParamTypeML.DateZero, info.ValidUpto),
                new QueryParamML(ParamTypeML.Enumerator, 1),//CalcOn
                new QueryParamML(ParamTypeML.Number, 0),
                new QueryParamML(ParamTypeML.Enumerator, info.BranchWise.GetHashCode()),
                new QueryParamML(ParamTypeML.Enumerator, info.SubPartyWise.GetHashCode()),
                new QueryParamML(ParamTypeML.GUID, info.CurrencyID),
                new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.Code.Num),
                new QueryParamML(ParamTypeML.GUID, apiData.division_id),
                new QueryParamML(ParamTypeML.String,"")
                ));


                string strPartyIDs;
                string strBranchIDs;

                // A blank party list becomes the literal token "NULL". After the split this is a
                // single entry meaning "no party".
                strPartyIDs = info.PartyIDs;

                if (string.IsNullOrWhiteSpace(strPartyIDs))
                {
                    strPartyIDs = "NULL";
                }

                strBranchIDs = info.BranchIDs;

                // Branch IDs are used only when BranchWise is set. Otherwise, or when the list is
                // blank, the branch side becomes the "NULL" token.
                if (!info.BranchWise || string.IsNullOrWhiteSpace(strBranchIDs))
                {
                    strBranchIDs = "NULL";
                }

                // Splits on commas, so "a,b" gives two entries and "NULL" gives one.
                string[] strPARTYID = strPartyIDs.Split(",".ToCharArray());
                string[] strBRANCHID = strBranchIDs.Split(",".ToCharArray());

                // These checks run after the header query is queued but before anything is saved.
                // Returning here drops the whole list, so nothing is written.
                if (!AreMappingIDs(strPARTYID))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: PartyIDs");
                }

                if (!AreMappingIDs(strBRANCHID))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: BranchIDs");
                }

                if (!LANRERIAValidateData.IsValidGUID(info.CommonInfo.ID))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID");
                }

                // Builds one text batch: a delete of existing mappings, then one insert per
                // branch-party pair. Each statement ends with ";" and a newline, and the batch is
                // queued as a single SaveMiscQuery.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(FCADBQueries.GetQuery(LANRERIASetQuerySubType.DeleteMstRateMapping, new object[] { info.CommonInfo.ID }) + ";" + Environment.NewLine);

                // Makes every branch-party pair, each with a new Guid. Two branches and three
                // parties give six rows. With BranchWise off, three parties give three rows with
                // branch "NULL". A pair where both sides are "NULL" is skipped, leaving only the
                // delete.
                foreach (string BRANCH in strBRANCHID)
                {
                    foreach (string PARTY in strPARTYID)
                    {
                        if (BRANCH == "NULL" && PARTY == "NULL")
                        {
                            continue;
                        }

                        sb.Append(FCADBQueries.GetQuery(LANRERIASetQuerySubType.SaveMstRateMapping, new object[] { Guid.NewGuid(), info.CommonInfo.ID, BRANCH, PARTY }) + ";" + Environment.NewLine);
                    }
                }

                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SaveMiscQuery,
                new QueryParamML(ParamTypeML.Query, sb.ToString())
                ));

                // Extra filter text for DeleteMstRateDetail. It always restricts to RateOthers = 1
                // and adds currency and party-category conditions only when those values are valid
                // GUIDs. With only a valid currency, the text becomes the RateOthers condition
                // plus the CurrencyID condition.
                string DeleteMstRateDetailQuery = " And RateOthers = 1 ";

                if (LANRERIAValidateData.IsValidGUID(info.CurrencyID))
                {
                    DeleteMstRateDetailQuery += " And CurrencyID = '" + info.CurrencyID + "'";
                }

                if (LANRERIAValidateData.IsValidGUID(info.PartyCategoryID))
                {
                    DeleteMstRateDetailQuery += " And PartyID IN (Select ID From MstBusinessPartner Where CategoryID = '" + info.PartyCategoryID + "')";
                }

                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.DeleteMstRateDetail,
                new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                new QueryParamML(ParamTypeML.Query, DeleteMstRateDetailQuery)
                ));

                // One insert per RateDetail entry with positional parameters. The header currency
                // is repeated on every row, and many slots are fixed at 0 or null.
                foreach (LANRERIAWebBPBillingChargesDetailInfo item in info.RateDetail)
                {
                    queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SaveMstRateDetail,
                    new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Enumerator, 1),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.GUID, item.Party.id),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.Number, item.Misc1),
                    new QueryParamML(ParamTypeML.Number, item.Misc2),
                    new QueryParamML(ParamTypeML.Number, item.Misc3),
                    new QueryParamML(ParamTypeML.Number, item.Misc4),
                    new QueryParamML(ParamTypeML.Number, item.Misc5),
                    new QueryParamML(ParamTypeML.Number, item.Misc6),
                    new QueryParamML(ParamTypeML.Number, item.Misc7),
                    new QueryParamML(ParamTypeML.Number, item.Misc8),
                    new QueryParamML(ParamTypeML.Number, item.Misc9),
                    new QueryParamML(ParamTypeML.Number, item.Misc10),
                    new QueryParamML(ParamTypeML.Number, item.Discount1),
                    new QueryParamML(ParamTypeML.Number, item.Discount2),
                    new QueryParamML(ParamTypeML.Number, item.PromotionDiscount1),
                    new QueryParamML(ParamTypeML.Number, item.CardDiscount),
                    new QueryParamML(ParamTypeML.GUID, info.CurrencyID),
                    new QueryParamML(ParamTypeML.Number, item.MiscRate),
                    new QueryParamML(ParamTypeML.Number, item.MarginalRate),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.Number, item.TCS),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.GUID, item.SubParty.id)
                    ));
                }

                // Null is passed for authorization info because this path never builds one.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, queries);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.error, ex.Message));
            }
        }

        /// <summary>
        /// Accepts the split ID lists. It returns false at the first entry that is neither the
        /// "NULL" token nor a valid GUID, and true otherwise, including for an empty array.
        /// </summary>
        private static bool AreMappingIDs(string[] ids)
        {
            foreach (string id in ids)
            {
                if (id != "NULL" && !LANRERIAValidateData.IsValidGUID(id))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Slab Discount Master

        /// <summary>
        /// Saves a slab-discount master on the same validate, number, authorize and snapshot path
        /// as the promotion save. It then queues the header, branch mappings, a detail delete and
        /// one insert per slab.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_SlabDiscountMaster(APIExtendedData apiData, LANRERIAWebSlabDiscountMasterInfo info)
        {
            #region Check User Inputs
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            #endregion


            LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.error);
            List<SetDataInfo> queries = new List<SetDataInfo>();
            string strWarningInfo = string.Empty;

            try
            {
                #region Validate
                // Validation precedes numbering, so only accepted input gets a master number
                // assigned.
                obj = LANRERIAWebDocumentValidation.ValidateSlabDiscountMaster(apiData, info);
                if (obj.ReturnCode != LANRERIAServiceError.success)
                {
                    return obj;
                }
                #endregion

                //Voucher Number
                obj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (obj.ReturnCode != LANRERIAServiceError.success)
                {
                    return obj;
                }

                #region Authorization Requirement
                LANRERIAWebVoucherAuthorizationInfo vchAuthInfo = info.InputFor_VoucherAuthorizationInfo();

                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vchAuthInfo, info.CommonInfo, out strWarningInfo);
                // Whitespace-only warning text lets the save continue; any other text stops it
                // with an Error result.
                if (!string.IsNullOrWhiteSpace(strWarningInfo)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strWarningInfo)); }
                #endregion

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                #region Common Master Save Queries

                // Parameters are positional. BasedOn, Component and DocumentType are stored as
                // their enum numbers and Inactive as 1 or 0.
                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SaveMstSlabDiscount, new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Enumerator, info.BasedOn.GetHashCode()),
                    new QueryParamML(ParamTypeML.DateZero, info.EffectiveFrom),
                    new QueryParamML(ParamTypeML.DateZero, info.ValidUpto),
                    new QueryParamML(ParamTypeML.Enumerator, info.Component.GetHashCode()),
                    new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Enumerator, info.DocumentType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Enumerator, info.CommonInfo.Code.Num)));

                // Branch mappings are queued right after the header, keyed by the master ID as a
                // Guid.
                SaveMapping(LANRERIAMappingType.SlabDiscountBranchMapping, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.BranchIDs, queries);

                // Old slab rows are deleted before the inserts, so a resave replaces all of them.
                queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.DeleteMstSlabDiscountDetail,
                new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID)));

                int slnum = 1;
                foreach (LANRERIAWebSlabDiscountDetailInfo item in info.Detail)
                {
                    // The sequence restarts for each item, so it counts slabs within one item.
                    // Item A with two slabs gets 1 and 2, and item B with three gets 1, 2 and 3.
                    slnum = 1;
                    foreach (LANRERIAWebSlabDiscountSlabDetailInfo slab in item.slab_detail)
                    {
                        // Each slab row gets a new Guid, so detail IDs differ on every save; rows
                        // are tied to their item only through item.Item.id.
                        queries.Add(new SetDataInfo(DatabaseType.transaction, LANRERIASetQuerySubType.SaveMstSlabDiscountDetail,
                        new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.GUID, item.Item.id),
                        new QueryParamML(ParamTypeML.Number, slab.SlabFrom),
                        new QueryParamML(ParamTypeML.Number, slab.SlabTo),
                        new QueryParamML(ParamTypeML.Number, slab.DisCount),
                        new QueryParamML(ParamTypeML.Enumerator, slnum)
                        ));

                        slnum++;
                    }
                }
                #endregion

                // The authorization info built earlier goes to SaveMaster together with the
                // ordered query list.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vchAuthInfo, queries);
            }
            catch (Exception ex)
            {
                // Exceptions become error results carrying the message, as in the other save
                // methods.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.error, ex.Message));
            }
        }

        #endregion
    }
}
