/*
 * Validates master records and a few HR documents before they are saved, returning a
 * LANRERIAServiceRetObject whose ReturnCode is NoError when the record may proceed. Nearly every
 * method first runs MasterCommonValidation on the record's type and the whole info object, and
 * returns its result unchanged if that fails. Seven of them (common, tax code, kitty, promotion,
 * campaign, slab discount and pay common) then run CheckDuplicate on the record's Name, passed as
 * a MySQL-quoted literal from QuotedName. Campaign and resignation validation add their own rules,
 * and timesheets go through DocumentCommonValidation instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;
using System.Security.Policy;

namespace SyreZa
{
    internal static partial class LANRERIAWebDocumentValidation
    {
        #region Validate - Masters

        #region SingleLineMasters
        #region master - CurrencyMaster
        /// <summary>
        /// Currency records get only the shared master checks; whatever failure
        /// MasterCommonValidation reports reaches the caller unchanged, with its own code and
        /// message.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCurrencyMaster(APIExtendedData apiData, LANRERIAWebCurrencyMasterInfo info)
        {
            // The master type comes from the record's CommonInfo, and the full info object is
            // passed too, so the shared checks can read both the type and the record's own fields.
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // A fresh NoError object with an empty message is returned rather than serRetObj, so
            // any message the shared check put on a successful result is dropped.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region master - MobPrdMobileTestingStages
        /// <summary>
        /// Mobile testing stage records are checked only by the shared master validation; there is
        /// no name duplicate check here.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobPrdMobileTestingStages(APIExtendedData apiData, LANRERIAWebMobPrdMobileTestingStagesInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region master - ItemUnit
        /// <summary>
        /// Item unit records are validated by MasterCommonValidation alone, keyed on the record's
        /// CommonInfo.MasterType.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemUnitMaster(APIExtendedData apiData, LANRERIAWebItemUnitMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion
        #region master - Country
        /// <summary>
        /// Country records pass or fail on the shared master checks only; no further rule is
        /// applied after a NoError result.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCountryMaster(APIExtendedData apiData, LANRERIAWebCountryMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion


        #region master - Counter

        /// <summary>
        /// Counter records are validated only by MasterCommonValidation; the blank lines after the
        /// early return hold no further checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCounterMaster(APIExtendedData apiData, LANRERIAWebCounterMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
       
            
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }

        #endregion
        #endregion

        #region master - Common
        /// <summary>
        /// Generic single-line masters pass two checks in order: the shared master validation and
        /// then a Name duplicate check, which runs only after the first has returned NoError.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCommonMaster(APIExtendedData apiData, LANRERIAWebSingleLineMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // The Name goes into the field list already wrapped in quotes and escaped by
            // QuotedName, so the value is a ready MySQL string literal rather than raw text. The
            // record's own ID is passed as well, with "ID" as the key column name.
            serRetObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, new List<FieldNameValue>() { new FieldNameValue("Name", QuotedName(info.CommonInfo.Name)) }, "", "ID", false);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion
        #region ValidateFloorMaster
        /// <summary>
        /// Floor records get only the shared master validation; any non-NoError result ends the
        /// method at once.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFloorMaster(APIExtendedData apiData, LANRERIAWebFloorMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateWDDieMaster
        /// <summary>
        /// Die master records use the shared master checks alone and add no field-level rules.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateWDDieMaster(APIExtendedData apiData, LANRERIAWebWDDieMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateWarehouseGroupMaster
        /// <summary>
        /// Warehouse group records are validated only by MasterCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateWarehouseGroupMaster(APIExtendedData apiData, LANRERIAWebWarehouseGroupMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateTerritoryMaster
        /// <summary>
        /// Territory records rely solely on the shared master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateTerritoryMaster(APIExtendedData apiData, LANRERIAWebTerritoryMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion 
        #region ValidateTDSSectionMaster
        /// <summary>
        /// TDS section records are validated only by MasterCommonValidation, with no duplicate-name
        /// step.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateTDSSectionMaster(APIExtendedData apiData, LANRERIAWebTDSSectionMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion 

        #region ValidateTaxCodeMaster
        /// <summary>
        /// Tax codes are validated like the generic single-line master: shared checks first, then a
        /// duplicate check on Name.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateTaxCodeMaster(APIExtendedData apiData, LANRERIAWebTaxCodeMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // Reached only when the shared checks succeeded; a failing result from CheckDuplicate
            // is returned as it stands.
            serRetObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, new List<FieldNameValue>() { new FieldNameValue("Name", QuotedName(info.CommonInfo.Name)) }, "", "ID", false);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidateStateMaster
        /// <summary>
        /// State records rely only on the shared master validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateStateMaster(APIExtendedData apiData, LANRERIAWebStateMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidateSpecificationMaster
        /// <summary>
        /// Specification records get only the shared master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateSpecificationMaster(APIExtendedData apiData, LANRERIAWebSpecificationMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidateItemQualityParameterMaster
        /// <summary>
        /// Quality parameter masters are checked by MasterCommonValidation alone.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemQualityParameterMaster(APIExtendedData apiData, LANRERIAWebItemQualityParameterMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateItemQualityParameterTemplate
        /// <summary>
        /// Quality parameter templates use the same shared master validation as the parameter
        /// masters, with nothing added for the template.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemQualityParameterTemplate(APIExtendedData apiData, LANRERIAWebItemQualityParameterTemplateInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateItemMainGroupMaster
        /// <summary>
        /// Item main groups get only the shared checks; the info type here is
        /// LANRERIAWebItemMainGroupInfo, not a "MasterInfo" type.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemMainGroupMaster(APIExtendedData apiData, LANRERIAWebItemMainGroupInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateClassificationCodeMaster
        /// <summary>
        /// Classification codes are validated only through MasterCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateClassificationCodeMaster(APIExtendedData apiData, LANRERIAWebClassificationCodeInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion


        #region ValidateKittyMaster
        /// <summary>
        /// Kitty records run the shared checks and then reject a Name already in use, in that
        /// order; either failure stops the method.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateKittyMaster(APIExtendedData apiData, LANRERIAWebPOSKittyMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // Same duplicate call shape as the common and tax code masters: Name as a quoted
            // literal, the record ID, "ID" as the key column and false as the last argument.
            serRetObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, new List<FieldNameValue>() { new FieldNameValue("Name", QuotedName(info.CommonInfo.Name)) }, "", "ID", false);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }

        #endregion

        #region ValidateCityMaster
        /// <summary>
        /// City records get only the shared master validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCityMaster(APIExtendedData apiData, LANRERIAWebCityMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion
        #region ValidateItemGroupMaster
        /// <summary>
        /// Item groups and subgroups share one info type and one path: just MasterCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemGroupMaster(APIExtendedData apiData, LANRERIAWebItemGroup_SubGroupMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateTenderTypeMaster
        /// <summary>
        /// Tender type records are checked only by the shared master validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateTenderTypeMaster(APIExtendedData apiData, LANRERIAWebTenderTypeMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateLoyaltyCardMaster
        /// <summary>
        /// Loyalty card records rely only on the shared master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateLoyaltyCardMaster(APIExtendedData apiData, LANRERIAWebLoyaltyCardMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion


        #region ValidateItemSetMaster
        /// <summary>
        /// Item set records get only the shared master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemSetMaster(APIExtendedData apiData, LANRERIAWebItemSetMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidatePromotionMaster
        /// <summary>
        /// Promotions must pass the shared checks and must not reuse an existing Name.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePromotionMaster(APIExtendedData apiData, LANRERIAWebPromotionMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // Runs only after MasterCommonValidation succeeded; its failure result is returned
            // unchanged.
            serRetObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, new List<FieldNameValue>() { new FieldNameValue("Name", QuotedName(info.CommonInfo.Name)) }, "", "ID", false);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidateCampaignMaster
        /// <summary>
        /// Campaigns pass three stages in order: shared master checks, a Name duplicate check, then
        /// a per-line check of each detail whose promoted item differs from its discounted item.
        /// The first failing stage or detail line ends the method, so later lines are not examined.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCampaignMaster(APIExtendedData apiData, LANRERIAWebCampaignMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // Duplicate check on the campaign Name, run before any detail line is read so a
            // duplicate name is reported even when the detail lines are also invalid.
            serRetObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, new List<FieldNameValue>() { new FieldNameValue("Name", QuotedName(info.CommonInfo.Name)) }, "", "ID", false);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // info.Detail must be non-null, since foreach over a null collection throws; an empty
            // list skips the loop and the campaign passes.
            foreach (LANRERIAWebCampaignDetailInfo item in info.Detail)
            {
                // Both ids go through LANRERIAConvert.ToGuid before comparing, so items are
                // matched on the converted Guid values rather than on the raw id values.
                if (LANRERIAConvert.ToGuid(item.PromotionItem.id) != LANRERIAConvert.ToGuid(item.DiscountedItem.id))
                {
                    // Filled by Display_PromotionMaster through its out parameter; any non-blank
                    // text is treated as a load failure.
                    string Err = "";

                    // The promotion referenced by this detail line is loaded again for every line
                    // whose items differ, even when several lines point to the same promotion.
                    LANRERIAWebPromotionMasterInfo PromotionInfo = FWSaveDisplayMasterFunction.Display_PromotionMaster(apiData, item.Promotion.id, out Err);
                    // A load error is returned as Unknown with the loader's own message, before
                    // PromotionInfo's fields are read.
                    if (!string.IsNullOrWhiteSpace(Err))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, Err);
                    }

                    // The line is rejected when the offer type is PartyLastVisitPriceAndQuantity
                    // or PartyAllLastSalesPriceAndQty, whatever the criterion, or when
                    // CriterionType is NONE and the offer type is none of the three current-month
                    // offers. Example: criterion NONE with PartyCurrentMonthPriceAndQuantity
                    // passes, and criterion NONE with any other offer type outside those five is
                    // rejected.
                    if ((PromotionInfo.OfferType == LANRERIAPromoOffer.PartyLastVisitPriceAndQuantity || PromotionInfo.OfferType == LANRERIAPromoOffer.PartyAllLastSalesPriceAndQty)
                        || ((PromotionInfo.CriterionType == LANRERIAPromoCondition.NONE) && (PromotionInfo.OfferType != LANRERIAPromoOffer.PartycurrentMonthPriceAndLastYearQty) && (PromotionInfo.OfferType != LANRERIAPromoOffer.PartyCurrentMonthPriceAndQuantity) && (PromotionInfo.OfferType != LANRERIAPromoOffer.PartyLastMonthPriceAndCurrentMonthQty)))
                    {
                        // The message text is looked up by resource key rather than written
                        // inline, unlike the resignation error further down.
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, LANRERIAResourceUtility.GetStringValue("", "MsgPromotedAndDiscountedItemShouldBeSameInNoCondtionPromotion", StringType.String.ToString()));
                    }

                }
            }
            // Reached only when every detail line either had matching promoted and discounted
            // items or passed the offer-type rule.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateHSNCodeMaster
        /// <summary>
        /// HSN code records get only the shared master validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateHSNCodeMaster(APIExtendedData apiData, LANRERIAWebHSNCodeMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidateSlabDiscountMaster
        /// <summary>
        /// Slab discounts check the shared rules first and then that no other record of the same
        /// master type has this Name.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateSlabDiscountMaster(APIExtendedData apiData, LANRERIAWebSlabDiscountMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // Duplicate lookup on the quoted Name; a failure is returned before the closing
            // NoError.
            serRetObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, new List<FieldNameValue>() { new FieldNameValue("Name", QuotedName(info.CommonInfo.Name)) }, "", "ID", false);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion 


        #region ValidateLedgerGroupMaster
        /// <summary>
        /// Ledger groups are validated only by MasterCommonValidation, using the GeneralLedgerGroup
        /// info type.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateLedgerGroupMaster(APIExtendedData apiData, LANRERIAWebGeneralLedgerGroupInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidatePayCommonMaster
        /// <summary>
        /// Pay common masters run the shared checks and then the Name duplicate check, so two
        /// records of one pay master type cannot share a name.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePayCommonMaster(APIExtendedData apiData, LANRERIAWebPayCommonMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            // Name is escaped and quoted by QuotedName before the lookup; a null Name is sent as
            // an empty quoted string.
            serRetObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, new List<FieldNameValue>() { new FieldNameValue("Name", QuotedName(info.CommonInfo.Name)) }, "", "ID", false);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidateESIDispensaryMaster
        /// <summary>
        /// ESI dispensary records get only the shared master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateESIDispensaryMaster(APIExtendedData apiData, LANRERIAWebESIDispensaryMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidateITDeductionMaster
        /// <summary>
        /// Income tax deduction records rely only on the shared master validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateITDeductionMaster(APIExtendedData apiData, LANRERIAWebITDeductionMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");

        }
        #endregion

        #region ValidateLoanSchemes
        /// <summary>
        /// Loan scheme records are validated only by MasterCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateLoanSchemes(APIExtendedData apiData, LANRERIAWebLoanSchemesMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        #endregion

        #region ValidateLoanApplication
        /// <summary>
        /// Loan applications go through the master validation path, but keyed on a voucher type
        /// rather than a master type.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateLoanApplication(APIExtendedData apiData, LANRERIAWebLoanApplicationInfo info)
        {
            // CommonInfo.VType is passed where the master methods pass MasterType; the same
            // VType-based call is used for perquisite claims, the ESI, TDS and PF challans, full
            // and final, and resignations.
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.VType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
        #endregion

        #region ValidatePerquisiteClaim
        /// <summary>
        /// Perquisite claims use the VType-keyed master validation and add nothing further.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePerquisiteClaim(APIExtendedData apiData, LANRERIAWebPerquisiteClaimInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.VType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
        #endregion

        #region ValidateTimeSheet
        /// <summary>
        /// The only method here that goes through DocumentCommonValidation rather than
        /// MasterCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateTimeSheet(APIExtendedData apiData, LANRERIAWebTimesheetInfo info)
        {
            // Besides the type and info, it receives CommonInfo on its own and the object built by
            // info.InputFor_VoucherAuthorizationInfo(), which is created at this call on every
            // validation.
            LANRERIAServiceRetObject serRetObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
        #endregion

        #region ValidateESIChallan
        /// <summary>
        /// ESI challans are validated on their VType through the shared master validation only.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateESIChallan(APIExtendedData apiData, LANRERIAWebESIChallanInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.VType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateFullAndFinal
        /// <summary>
        /// Full and final records are validated only by the VType-keyed master validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFullAndFinal(APIExtendedData apiData, LANRERIAWebFullAndFinalInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.VType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateResignation
        /// <summary>
        /// Resignations pass the VType-keyed shared checks and, when new, a check that the employee
        /// has no resignation already recorded in the EmployeeApplied status.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateResignation(APIExtendedData apiData, LANRERIAWebResignationInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.VType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }

            // The extra lookup runs only for new records; edits of an existing resignation skip
            // it.
            if (info.CommonInfo.NewMode)
            {
                string ErrorMsg = "";
                // Runs the SelectEmployeeResign query against apiData.db_name with the employee
                // id, the EmployeeApplied status as the number its GetHashCode returns, and this
                // record's own ID. ErrorMsg is filled by the call but not read afterwards.
                DataSet dsResign = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEmployeeResign, apiData.db_name, new object[] { info.Employee.id,LANRERIAResignTerminateStatus.EmployeeApplied.GetHashCode(), info.CommonInfo.ID }, false,out ErrorMsg,true);
                // The block fires when IsNotValidDataSet returns false for the result, so a query
                // that comes back as a valid data set counts as an existing application.
                if (!LANRERIAValidateData.IsNotValidDataSet(dsResign))
                {
                    // The message is a fixed English string here, not a resource lookup as in the
                    // campaign check.
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Employee already apply for Resignation/Termination");
                }
            }



            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateTDSChallan
        /// <summary>
        /// TDS challans are validated on their VType by the shared master validation alone.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateTDSChallan(APIExtendedData apiData, LANRERIAWebTDSChallanInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.VType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidatePFChallan
        /// <summary>
        /// PF challans follow the same VType-keyed path as the ESI and TDS challans, with no extra
        /// rule.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePFChallan(APIExtendedData apiData, LANRERIAWebPFChallanInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.VType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateLateInEarlyOutRule
        /// <summary>
        /// Late-in/early-out rules are master records, keyed on MasterType, and get only the shared
        /// checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateLateInEarlyOutRule(APIExtendedData apiData, LANRERIAWebLateInEarlyOutInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
        #endregion

        #region ValidateLeaveMaster
        /// <summary>
        /// Leave masters rely solely on MasterCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateLeaveMaster(APIExtendedData apiData, LANRERIAWebLeaveMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
           
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
        #endregion

        #region ValidateShiftMaster
        /// <summary>
        /// Shift masters are validated only by the shared master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateShiftMaster(APIExtendedData apiData, LANRERIAWebShiftMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
        #endregion

        #region ValidateBranchWarehouseMaster
        /// <summary>
        /// Branches and warehouses share one info type; the shared checks run on the record's own
        /// MasterType, which tells the two apart.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateBranchWarehouseMaster(APIExtendedData apiData, LANRERIAWebBranchWarehouseMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }

            if (info.CommonInfo.MasterType == LANRERIAMasterType.Branch)
            {
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError,"");
        }
        #endregion

        #region ValidateEmployeeMaster
        /// <summary>
        /// Employee records pass only the shared master validation here.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateEmployeeMaster(APIExtendedData apiData, LANRERIAWebEmployeeMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateExportLicenseMaster
        /// <summary>
        /// Export license records are checked only by MasterCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportLicenseMaster(APIExtendedData apiData, LANRERIAWebExportLicenseMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateEPGCLicenseMaster
        /// <summary>
        /// Takes FCAEPGCLicenseMaster rather than a LANRERIAWeb info type but still reads
        /// CommonInfo.MasterType for the shared checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateEPGCLicenseMaster(APIExtendedData apiData, FCAEPGCLicenseMaster info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateROSLicenseMaster
        /// <summary>
        /// Same shape as the EPGC license check, on the FCAROSLicenseMaster type.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateROSLicenseMaster(APIExtendedData apiData, FCAROSLicenseMaster info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateVehicleMaster
        /// <summary>
        /// Vehicle records rely only on the shared master validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateVehicleMaster(APIExtendedData apiData, LANRERIAWebVehicleMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateProjectGroupMaster
        /// <summary>
        /// Project group records get only the shared master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateProjectGroupMaster(APIExtendedData apiData, LANRERIAWebProjectGroupMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateProjectMaster
        /// <summary>
        /// Project records are validated only by MasterCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateProjectMaster(APIExtendedData apiData, LANRERIAWebProjectMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #region ValidateProjectSiteMaster
        /// <summary>
        /// Project site records get only the shared master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateProjectSiteMaster(APIExtendedData apiData, LANRERIAWebProjectSiteMasterInfo info)
        {
            LANRERIAServiceRetObject serRetObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (serRetObj.ReturnCode != LANRERIAServiceError.NoError)
            {
                return serRetObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion

        #endregion

        /// <summary>
        /// Builds the Name value for CheckDuplicate as a MySQL string literal: null becomes an
        /// empty string, MySqlHelper.EscapeString escapes characters such as quotes and
        /// backslashes, and single quotes are added around the result. Example: "Tax 5%" becomes
        /// 'Tax 5%', and null becomes ''.
        /// </summary>
        private static string QuotedName(string name)
        {
            // Escaping happens before the outer quotes are added, so only characters inside the
            // name are escaped and the two wrapping quotes stay as delimiters.
            return "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(name ?? "") + "'";
        }

        /// <summary>
        /// Holds an item name with its ordered and shipped quantities as plain mutable fields.
        /// </summary>
        private class OrderInfo
        {
            /// <summary>
            /// Starts as an empty string rather than null.
            /// </summary>
            internal string ItemName = string.Empty;
            /// <summary>
            /// Ordered quantity, zero until set.
            /// </summary>
            internal double OrdQty = 0d;
            /// <summary>
            /// Shipped quantity, zero until set.
            /// </summary>
            internal double ShipQty = 0d;
        }

    }
}
