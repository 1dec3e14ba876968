/*
 * Applies configured point-of-sale promotion campaigns to a bill's item rows, and separately posts
 * a JSON document to a remote HTTPS service. ApplyPromotion checks an optional promo code, loads
 * the billing setup and the campaigns active for the voucher's branch, weekday and time into two
 * static dictionaries, strips an earlier run's results, and runs each Normal campaign's promotions
 * in order. Each promotion matches a bought item set and a discounted item set against the rows.
 * It then writes discounts onto rows through ApplyPromotionOnRow and GetAmount, or queues
 * FreeBeeInfo entries that TransferFreePromoInGrid appends as new rows. The helpers read the
 * static dictionaries, so they depend on ApplyPromotion filling them first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LANRERIAIntUtility;
using System.IO;
using System.Net;

namespace SyreZa
{
    /// <summary>
    /// Stateless apart from the two static dictionaries below; every public entry point is a static
    /// method, and nested clsGridRow is the only private type.
    /// </summary>
    internal static class FWPOSPromotion
    {
        /// <summary>
        /// Campaigns found by SetActiveCampaign, keyed by campaign ID. ApplyPromotion replaces it
        /// on every call, and ApplyPromotionOnRow reads it to stamp the campaign name and ID onto a
        /// discounted row.
        /// </summary>
        static Dictionary<Guid, clsCampaign> m_dicCampaign = null;
        /// <summary>
        /// Billing charge setup for the current voucher type, keyed by charge. ApplyPromotion
        /// replaces it on every call; UpdateCalculationAmount and GetAmount read it to evaluate the
        /// discount formula, so it must be set before any promotion runs.
        /// </summary>
        static Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> m_dicBillingSetup = null;

        /// <summary>
        /// Returns null with strErrorInfo set when the promo code is unknown or belongs to another
        /// bill. Otherwise it returns a new output object whose FreeBeeDetail and ItemDetail are
        /// filled only when at least one campaign is active. strErrorInfo is overwritten by every
        /// later call, so only the last call's message survives.
        /// </summary>
        internal static LANRERIAPromotion_OutpuInfo ApplyPromotion(APIExtendedData apiData, LANRERIAPromotion_InputInfo input, out string strErrorInfo)
        {
            strErrorInfo = "";
            // Must run before any promotion step, because ApplyPromotionOnRow and GetAmount
            // compute discount amounts from this setup.
            m_dicBillingSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, input.VType, out strErrorInfo);

            #region "Validate Promo Code if Passed"

            // A blank or whitespace promo code skips validation entirely and the campaigns still
            // run.
            if (!string.IsNullOrWhiteSpace(input.PromoCode))
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectValidPromoCode, apiData.db_name, new object[] { input.PromoCode }, false, out strErrorInfo);
                // No matching row in the valid-promo-code query means the code is rejected
                // outright before any campaign is looked at.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Invalid Promo Code";
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                // The code is accepted only when the bill it is recorded against, converted by
                // ToGuid, equals this voucher's ID after the same conversion. Re-applying
                // promotions to the bill that already holds the code therefore passes, while any
                // other bill number is reported back in the message.
                if (LANRERIAConvert.ToGuid(dr["UtilizedBillID"]) != LANRERIAConvert.ToGuid(input.VoucherID))
                {
                    strErrorInfo = "Promo Code Already Used in Bill: '" + dr["UtilizedBillNo"] + "'";
                    return null;
                }
            }
            #endregion

            // A null result, from an invalid branch or an empty query, and an empty dictionary
            // both lead to the same outcome: no rows are touched and an output with unset details
            // is returned.
            m_dicCampaign = SetActiveCampaign(apiData, input, out strErrorInfo);
            LANRERIAPromotion_OutpuInfo output = new LANRERIAPromotion_OutpuInfo();
            List<FreeBeeInfo> lstFreeBee = new List<FreeBeeInfo>();
            // Clearing happens only inside this branch, so when no campaign is active the incoming
            // rows, including free rows added by an earlier run, are left exactly as they came.
            if (m_dicCampaign != null && m_dicCampaign.Count > 0)
            {
                // Resets every normal sale row and removes previously generated charge and point
                // rows first, so running promotions again on the same bill does not stack
                // discounts or duplicate free rows.
                ClearPromotion(input.ItemDetail);
                foreach (Guid campaignID in m_dicCampaign.Keys)
                {
                    // Only campaigns of type Normal are run here; other campaign types are loaded
                    // into the dictionary but skipped.
                    if (m_dicCampaign[campaignID].CampaignType == LANRERIACampaignType.Normal)
                    {
                        RunCampaign(apiData, input.VType, m_dicCampaign[campaignID], input.ItemDetail, lstFreeBee, out strErrorInfo);
                    }
                }

                // Runs once after all campaigns, so free-bee rows are appended after every
                // discount has been written. The rows it adds carry POSRowType MisCharges, which
                // ClearPromotion strips on the next call.
                TransferFreePromoInGrid(apiData, input.VType, lstFreeBee, input.ItemDetail, out strErrorInfo);

                output.FreeBeeDetail = lstFreeBee;
                output.ItemDetail = input.ItemDetail;
            }

            return output;
        }

        /// <summary>
        /// Works in two passes: the first loop resets promotion fields and records the indexes of
        /// generated rows, and the second loop deletes them. Removing inside the foreach would
        /// change the list while it is being enumerated and throw.
        /// </summary>
        private static void ClearPromotion(List<LANRERIAWebDocItemDetail> ItemDetail)
        {
            List<int> lstMiscChargesRow = new List<int>();
            int rowIndex = -1;
            foreach (LANRERIAWebDocItemDetail GridRow in ItemDetail)
            {
                rowIndex++;
                // Rows whose sale mode is not Normal, such as returns, keep their existing
                // promotion data and are never removed.
                if (GridRow.POSInfo.POSSalesReturn != FCAPOSSaleMode.Normal)
                {
                    continue;
                }
                else if (GridRow.POSInfo.POSRowType == FCAPOSRowType.MisCharges || GridRow.POSInfo.POSRowType == FCAPOSRowType.POINT)
                {
                    // MisCharges and POINT rows are collected for removal rather than reset;
                    // TransferFreePromoInGrid creates rows of the MisCharges type.
                    lstMiscChargesRow.Add(rowIndex);
                }
                else
                {
                    // Clearing PromotionApplied matters because GetItemsFromGrid skips any row
                    // that still has applied-promotion entries when excludeAlreadyPromoted is set.
                    GridRow.POSInfo.PromotionApplied = null;
                    GridRow.BillingInfo.PromDiscount1 = 0;
                    GridRow.BillingInfo.PromDiscount1Percent = 0;
                    GridRow.POSInfo.Campaign.Clear();
                }
            }

            // Deletes from the highest recorded index downward so that each remaining index still
            // points at the same row; for recorded indexes 1 and 3, index 3 goes first and index 1
            // is then still valid.
            for (int i = lstMiscChargesRow.Count - 1; i >= 0; i--)
            {
                ItemDetail.RemoveAt(lstMiscChargesRow[i]);
            }
        }

        /// <summary>
        /// Returns null when the branch ID is invalid or no campaign row matches, otherwise a
        /// dictionary of campaigns that pass the weekday and time-of-day checks, each with its
        /// promotions. Rows from the campaign query are expected to arrive grouped by campaign ID,
        /// since a campaign's header is built only when the ID changes from the previous row.
        /// </summary>
        internal static Dictionary<Guid, clsCampaign> SetActiveCampaign(APIExtendedData apiData, LANRERIAPromotion_InputInfo input, out string strErrorInfo)
        {
            strErrorInfo = "";
            Dictionary<Guid, clsCampaign> dicCampaign = new Dictionary<Guid, clsCampaign>();
            // Without a valid branch no query is issued and strErrorInfo stays empty.
            if (!LANRERIAValidateData.IsValidGUID(input.BranchID))
            {
                return null;
            }

            string whrCond = string.Empty;
            // With a loyalty card type, the extra condition keeps campaigns that are not
            // restricted to card types plus those mapped to this card type through MapCommon.
            // Without one, only unrestricted campaigns qualify.
            if (LANRERIAValidateData.IsValidGUID(input.LoyalityCardTypeID))
            {
                whrCond += " And (ISNULL(Camp.CardTypeApplicable,0) = 0  " +
                    "OR Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.POSLoyaltyCard.GetHashCode() + " And ID2 = '" + input.LoyalityCardTypeID + "' And ID1 = Camp.ID)) ";
            }
            else
            {
                whrCond += " And (ISNULL(Camp.CardTypeApplicable,0) = 0) ";
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            FCANDocumentSetupForUse DocSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, input.VType, out strErrorInfo);
            // The brand filter is added only when brand-wise documents are switched on in both the
            // company division setup and this voucher type's document setup; it keeps campaigns
            // mapped to the input brand.
            if (companyDivisionSetup.Inventory.BrandWiseDocument == LANRERIAYesNo.Yes && DocSetup.BrandWiseDocument == LANRERIAYesNo.Yes)
            {
                whrCond += " And Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.BrandCampaign.GetHashCode() + " And ID2 = '" + LANRERIAConvert.ToGuid(input.BrandID) + "' and ID1 = Camp.ID) ";
            }

            // The voucher date drives the query's date filter, the weekday check and the date part
            // of the time window below.
            DateTime dt = LANRERIAConvert.ToDateTimeFromString(input.VoucherDate);
            DataSet dsCampaign = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectActiveCampaign, apiData.db_name, new object[] { dt, input.BranchID, whrCond }, false, out strErrorInfo);
            if (LANRERIAValidateData.IsNotValidDataSet(dsCampaign))
            {
                return null;
            }

            // DayOfWeek's hash code is its enum value, Sunday 0 through Saturday 6, and it is used
            // as an index into the WeekDays string.
            int currentDay = dt.DayOfWeek.GetHashCode();
            Guid CampaignID = Guid.Empty;
            clsCampaign campaignObject = null;
            clsPromotion promotionObject = null;
            // All promotion detail rows are read once, without parameters, and filtered per
            // promotion in memory further down.
            DataSet dsPromoDetail = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPromoDetail, apiData.db_name, new object[] { }, false, out strErrorInfo);
            foreach (DataRow dr in dsCampaign.Tables[0].Rows)
            {
                // A new campaign ID marks the first row of a campaign. When that campaign fails
                // the weekday or time test, CampaignID is not advanced, so each later row of the
                // same campaign re-enters this branch, fails the same test and is skipped.
                if (LANRERIAConvert.ToGuid(dr["ID"]) != CampaignID)
                {
                    // WeekDays must hold at least currentDay + 1 characters, one flag per weekday;
                    // for example "0111110" on a Monday (index 1) yields "1" and the campaign
                    // passes.
                    if (LANRERIAConvert.ToString(dr["WeekDays"]).Substring(currentDay, 1) != "1")
                    {
                        continue;
                    }
                    DateTime fromTime, toTime;
                    // The window takes its date from the voucher and only its hour and minute from
                    // FromTime and ToTime; seconds are dropped.
                    fromTime = new DateTime(dt.Year, dt.Month, dt.Day, LANRERIAConvert.ToDateTime(dr["FromTime"]).Hour, LANRERIAConvert.ToDateTime(dr["FromTime"]).Minute, 0);
                    toTime = new DateTime(dt.Year, dt.Month, dt.Day, LANRERIAConvert.ToDateTime(dr["ToTime"]).Hour, LANRERIAConvert.ToDateTime(dr["ToTime"]).Minute, 0);
                    // The window is compared with DateTime.Now, not with the voucher's own time.
                    // For a voucher dated today with a window of 09:00 to 21:00, a call at 22:15
                    // skips the campaign, and the bounds are inclusive.
                    if (DateTime.Now.CompareTo(fromTime) < 0 || DateTime.Now.CompareTo(toTime) > 0)
                    {
                        continue;
                    }

                    campaignObject = new clsCampaign();
                    campaignObject.Description = LANRERIAConvert.ToString(dr["Description"]);
                    campaignObject.Name = LANRERIAConvert.ToString(dr["Name"]);
                    campaignObject.Code = LANRERIAConvert.ToString(dr["Code"]);
                    campaignObject.Priority = (LANRERIAPromotionPriority)LANRERIAConvert.ToInt32(dr["Priority"]);
                    campaignObject.CampaignType = (LANRERIACampaignType)LANRERIAConvert.ToInt32(dr["Type"]);
                    // Only a MarkDown value of exactly 1 lets the campaign discount marked-down
                    // rows; RunPromotion turns this flag into the excludeMarkDown filter.
                    campaignObject.RunOnMarkDown = LANRERIAConvert.ToInt32(dr["MarkDown"]) == 1;

                    // CampaignID is updated before Add, so the lines below and the promotions of
                    // the following rows attach to this campaign. Add throws if the same ID
                    // reappears after another campaign's rows.
                    CampaignID = LANRERIAConvert.ToGuid(dr["ID"]);
                    dicCampaign.Add(LANRERIAConvert.ToGuid(dr["ID"]), campaignObject);
                    dicCampaign[CampaignID].Promotions = new List<clsPromotion>();
                }

                // Every row that reaches this point, including the first row of a campaign,
                // becomes one promotion of the current campaign.
                promotionObject = new clsPromotion();
                promotionObject.CampaignID = CampaignID;
                promotionObject.PromotedItemID = LANRERIAConvert.ToGuid(dr["PromotedItemID"]);
                promotionObject.PromotionID = LANRERIAConvert.ToGuid(dr["PromoID"]);
                promotionObject.DiscountedItemID = LANRERIAConvert.ToGuid(dr["PromoOnItemID"]);
                promotionObject.Condition = (LANRERIAPromoCondition)LANRERIAConvert.ToInt32(dr["Criterion"]);
                promotionObject.Offer = (LANRERIAPromoOffer)LANRERIAConvert.ToInt32(dr["Offer"]);
                // The two item-wise offers need a per-item mapping of bought item to free item,
                // with discount rate and value, loaded from the promotion item table keyed by the
                // promoted item set ID.
                if (promotionObject.Offer == LANRERIAPromoOffer.OfferIndividualItemWiseFixAmount || promotionObject.Offer == LANRERIAPromoOffer.OfferIndividualItemWisePerentage)
                {
                    promotionObject.dsItemWiseFreeItem = FWDataFunctions.GetMiscData("Select ItemID, FreeItemID, DiscountRate, DiscountValue From POSMstPromotionItem Where MasterID = '" + promotionObject.PromotedItemID + "'", apiData.db_name, out strErrorInfo);
                }

                // Detail rows are matched by promotion ID. When none match, PromotionDetails is
                // not assigned here, yet RunPromotion indexes PromotionDetails[0] for almost every
                // offer.
                if (!LANRERIAValidateData.IsNotValidDataSet(dsPromoDetail))
                {
                    // The filter string is evaluated by DataTable.Select against the in-memory
                    // detail rows, not by the database.
                    DataRow[] drs = dsPromoDetail.Tables[0].Select("MasterID = '" + promotionObject.PromotionID + "'");
                    if (drs != null && drs.Length > 0)
                    {
                        promotionObject.PromotionDetails = new List<clsPromotionDetail>();
                        foreach (DataRow dramt in drs)
                        {
                            clsPromotionDetail promotionDetailObj = new clsPromotionDetail();
                            promotionDetailObj.UptoValue = LANRERIAConvert.ToDouble(dramt["FromValue"]);
                            promotionDetailObj.OfferValue = LANRERIAConvert.ToDouble(dramt["OfferValue"]);
                            // For item-wise offers the free item comes from dsItemWiseFreeItem per
                            // bought item, so the detail's FreeItemID is left unset.
                            if (promotionObject.Offer != LANRERIAPromoOffer.OfferIndividualItemWiseFixAmount && promotionObject.Offer != LANRERIAPromoOffer.OfferIndividualItemWisePerentage)
                            {
                                promotionDetailObj.FreeItemID = LANRERIAConvert.ToGuid(dramt["FreeItemID"]);
                            }
                            promotionDetailObj.ValidFromDays = LANRERIAConvert.ToInt32(dramt["ValidFromDays"]);
                            promotionDetailObj.ValidUptoDays = LANRERIAConvert.ToInt32(dramt["ValidUptoDays"]);
                            promotionDetailObj.GapDays = LANRERIAConvert.ToInt32(dramt["GapDays"]);
                            promotionDetailObj.Nos = LANRERIAConvert.ToInt32(dramt["Nos"]);

                            promotionObject.PromotionDetails.Add(promotionDetailObj);
                        }
                    }
                }
                // Runs for every row that got past the campaign checks, so a campaign's promotions
                // keep the query's row order, which is the order RunCampaign applies them in.
                dicCampaign[CampaignID].Promotions.Add(promotionObject);
            }
            return dicCampaign;
        }

        /// <summary>
        /// Runs the campaign's promotions in list order. For an Exclusive campaign, the first
        /// promotion that reports success ends the campaign; otherwise every promotion is tried.
        /// Only the last promotion's error text reaches strErrorInfo.
        /// </summary>
        private static void RunCampaign(APIExtendedData apiData, LANRERIAMenuMaster VType, clsCampaign campaign, List<LANRERIAWebDocItemDetail> ItemDetail, List<FreeBeeInfo> lstFreeBee, out string strErrorInfo)
        {
            strErrorInfo = "";
            foreach (clsPromotion promotion in campaign.Promotions)
            {
                // The priority check comes after the call, so every promotion runs and can change
                // rows or add free-bee entries even when it then reports false.
                if (RunPromotion(apiData, VType, promotion, campaign.RunOnMarkDown, ItemDetail, lstFreeBee, out strErrorInfo) && campaign.Priority == LANRERIAPromotionPriority.Exclusive)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Returns every row of the item set, or null when the query gives no usable data set. The
        /// rows carry Type, ItemID and discount columns that IsValidItem reads.
        /// </summary>
        private static DataRow[] GetItemCollection(APIExtendedData apiData, Guid itemSetID, out string strErrorInfo)
        {
            DataSet dsPromotionItems = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPromotionItems, apiData.db_name, new object[] { itemSetID }, false, out strErrorInfo);
            if (LANRERIAValidateData.IsNotValidDataSet(dsPromotionItems))
            {
                return null;
            }
            // Select with no filter returns all rows of the first table as an array.
            DataRow[] dr = dsPromotionItems.Tables[0].Select();
            return dr;
        }

        /// <summary>
        /// Returns one clsGridRow per bill row that belongs to the item set, carrying the set's
        /// discount rate, discount amount and point value for that row. The two flags drop rows
        /// already promoted by an earlier promotion and rows with a markdown; an empty list is
        /// returned when nothing matches.
        /// </summary>
        private static List<clsGridRow> GetItemsFromGrid(APIExtendedData apiData, List<LANRERIAWebDocItemDetail> ItemDetail, Guid ItemCollectionID, out string strErrorInfo, bool excludeAlreadyPromoted = false, bool excludeMarkDown = false)
        {
            strErrorInfo = "";
            List<clsGridRow> dic = new List<clsGridRow>();
            DataTable dt = null;
            DataRow[] dr = GetItemCollection(apiData, ItemCollectionID, out strErrorInfo);
            // CopyToDataTable throws on an empty sequence, so a missing or empty item set is
            // passed on as a null table, which IsValidItem rejects unless the set is the default
            // promotion set.
            if (dr == null || dr.Length == 0)
            {
                dt = null;
            }
            else
            {
                dt = dr.CopyToDataTable();
            }

            foreach (LANRERIAWebDocItemDetail GridRow in ItemDetail)
            {
                double discountRate = 0;
                double discountAmount = 0;
                double pointValue = 0;
                // Membership is decided first; the two exclusions below are checked only for rows
                // that matched.
                if (IsValidItem(apiData, GridRow, ItemCollectionID, dt, out discountRate, out discountAmount, out pointValue))
                {
                    // Because ApplyPromotionOnRow adds to PromotionApplied, a row discounted by
                    // one promotion is not offered to any later promotion in the same run.
                    if (excludeAlreadyPromoted && GridRow.POSInfo.PromotionApplied != null && GridRow.POSInfo.PromotionApplied.Count > 0)
                    {
                        continue;
                    }
                    // RunPromotion passes the inverse of the campaign's RunOnMarkDown flag, so
                    // marked-down rows are skipped unless the campaign allows them.
                    if (excludeMarkDown && GridRow.POSInfo.MarkDownDifference > 0)
                    {
                        continue;
                    }
                    clsGridRow clsGRow = new clsGridRow();
                    clsGRow.gridRow = GridRow;
                    clsGRow.discountAmount = discountAmount;
                    clsGRow.discountRate = discountRate;
                    clsGRow.pointValue = pointValue;

                    dic.Add(clsGRow);
                }
            }
            return dic;
        }

        /// <summary>
        /// Decides whether a bill row belongs to an item set and, on a match, returns the first
        /// matching set row's DiscountRate, DiscountValue and PointValue. Non-normal rows never
        /// match. The default promotion set and sets of type All match every normal row, with all
        /// three values left at zero.
        /// </summary>
        private static bool IsValidItem(APIExtendedData apiData, LANRERIAWebDocItemDetail gridRow, Guid ItemCollectionID, DataTable dtTable, out double DiscountPer, out double discountAmt, out double pointValue)
        {
            string ErrorInfo = "";
            DiscountPer = 0;
            discountAmt = 0;
            pointValue = 0;
            if (gridRow.POSInfo.POSSalesReturn != FCAPOSSaleMode.Normal)
            {
                return false;
            }
            else if (ItemCollectionID == LANRERIAGuidConstants.DefPromotionItemID)
            {
                // The default promotion set ID matches without consulting the table at all.
                return true;
            }
            else if (dtTable == null || dtTable.Rows.Count == 0)
            {
                return false;
            }

            // The set's matching mode is read from its first row only, so every row of one set is
            // treated with the same Type.
            LANRERIAItemSetSelectedItemOption type = (LANRERIAItemSetSelectedItemOption)LANRERIAConvert.ToInt32(dtTable.Rows[0]["Type"]);
            DataRow[] drSel = null;
            switch (type)
            {
                case LANRERIAItemSetSelectedItemOption.All:
                    return true;
                case LANRERIAItemSetSelectedItemOption.Item:
                    // Item, ItemGroup and ItemSubGroup modes all look up the ItemID column; only
                    // the value compared changes, namely the row's item, its group or its
                    // sub-group.
                    drSel = dtTable.Select("ItemID = '" + gridRow.Item.id + "'");
                    break;
                case LANRERIAItemSetSelectedItemOption.ItemGroup:
                    drSel = dtTable.Select("ItemID = '" + gridRow.ItemUIProperty.ItemGroup.id + "'");
                    break;
                case LANRERIAItemSetSelectedItemOption.ItemSubGroup:
                    drSel = dtTable.Select("ItemID = '" + gridRow.ItemUIProperty.ItemSubGroup.id + "'");
                    break;
                case LANRERIAItemSetSelectedItemOption.SizeInfo:
                    // Size mode matches when any of the row's ten attribute IDs appears in the
                    // set. For example, a row whose Attribute3 equals a set row's ItemID matches
                    // through that one clause.
                    drSel = dtTable.Select("ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute1.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute2.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute3.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute4.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute5.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute6.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute7.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute8.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute9.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(gridRow.ItemSDAttributes.Attribute10.id) + "' ");
                    break;
                case LANRERIAItemSetSelectedItemOption.ItemAttribute:
                    // Item attribute mode reads the attributes from the item master rather than
                    // from the bill row; if the master cannot be loaded the row does not match.
                    LANRERIAWebItemMasterInfo itemData = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, gridRow.Item.id, out ErrorInfo);
                    if (itemData == null)
                    {
                        return false;
                    }

                    drSel = dtTable.Select("ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute1.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute2.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute3.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute4.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute5.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute6.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute7.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute8.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute9.id) + "'"
                        + " " + " OR ItemID = '" + LANRERIAConvert.ToGuid(itemData.ItemAttribute.Attribute10.id) + "' ");
                    break;
            }

            // A Type value with no case here leaves drSel null, so such rows do not match. When
            // several set rows match, only the first one's values are used.
            if (drSel != null && drSel.Length > 0)
            {
                DiscountPer = LANRERIAConvert.ToDouble(drSel[0]["DiscountRate"]);
                discountAmt = LANRERIAConvert.ToDouble(drSel[0]["DiscountValue"]);
                pointValue = LANRERIAConvert.ToDouble(drSel[0]["PointValue"]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Evaluates one promotion against the bill in two phases. The first may queue cash-back
        /// entries; the second applies the condition and offer to the discounted rows or queues
        /// free items and points. It returns false when nothing qualifies or the condition-offer
        /// pair is not handled, true otherwise. Entries queued before a false return stay in
        /// lstFreeBee.
        /// </summary>
        private static bool RunPromotion(APIExtendedData apiData, LANRERIAMenuMaster VType, clsPromotion promotion, bool RunOnMarkDown, List<LANRERIAWebDocItemDetail> ItemDetail, List<FreeBeeInfo> lstFreeBee, out string strErrorInfo)
        {
            // Both lists come from the same grid and hold the same row objects, so a change made
            // through one list is visible through the other. When the promoted and discounted set
            // IDs are equal, the two lists contain the same rows in the same order.
            List<clsGridRow> grdRows = GetItemsFromGrid(apiData, ItemDetail, promotion.PromotedItemID, out strErrorInfo, true, !RunOnMarkDown);
            List<clsGridRow> discountedRows = GetItemsFromGrid(apiData, ItemDetail, promotion.DiscountedItemID, out strErrorInfo, true, !RunOnMarkDown);
            // The cash-back item configured for this voucher type; the first phase is skipped when
            // none is configured.
            Guid freeBeeItemID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).POSCashBackItem);

            // The first phase only handles the three free-bee style offers and only when at least
            // one promoted row exists. It does not return true itself, so execution continues into
            // the discount phase below.
            if (grdRows != null && grdRows.Count > 0 && (promotion.Offer == LANRERIAPromoOffer.FreeBeeItem || promotion.Offer == LANRERIAPromoOffer.FreeItemWithFixRate || promotion.Offer == LANRERIAPromoOffer.FreeItemWithDiscount) && freeBeeItemID != Guid.Empty)
            {
                // Fixed-rate and discount offers pass OfferValue as the first numeric value and 0
                // as the second; the free-bee offer does the reverse.
                double freeBeeQty = (promotion.Offer == LANRERIAPromoOffer.FreeItemWithFixRate || promotion.Offer == LANRERIAPromoOffer.FreeItemWithDiscount ? promotion.PromotionDetails[0].OfferValue : 0);
                double freeBeeRate = (promotion.Offer == LANRERIAPromoOffer.FreeBeeItem ? promotion.PromotionDetails[0].OfferValue : 0);

                switch (promotion.Condition)
                {
                    case LANRERIAPromoCondition.StandardBuy:
                        // A standard buy queues exactly one cash-back entry, however many promoted
                        // rows or units there are.
                        lstFreeBee.Add(new FreeBeeInfo(freeBeeItemID.ToString(), promotion.PromotionDetails[0].Nos, freeBeeQty, freeBeeRate, LANRERIAFreeBeeType.Qty, promotion.DiscountedItemID.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), promotion.PromotionDetails[0].ValidFromDays, promotion.PromotionDetails[0].ValidUptoDays, promotion.PromotionDetails[0].GapDays));
                        break;
                    case LANRERIAPromoCondition.BuyGetAtQtyLimit:
                        // The quantity-limit path runs only when the bought and discounted item
                        // sets are the same; otherwise nothing is queued here.
                        if (promotion.PromotedItemID == promotion.DiscountedItemID)
                        {
                            double UptoValue = promotion.PromotionDetails[0].UptoValue;
                            double value = 0;
                            foreach (clsGridRow clsRow in grdRows)
                            {
                                value = value + LANRERIAConvert.ToDouble(clsRow.gridRow.DocQty);
                            }

                            // noOfTimes is the number of whole thresholds reached and only gates
                            // the path; with UptoValue 2 and a bought quantity of 5 it is 2, while
                            // 1 gives 0 and returns false.
                            int noOfTimes = LANRERIAConvert.ToInt32(Math.Floor(value / promotion.PromotionDetails[0].UptoValue));
                            if (noOfTimes < 1)
                            {
                                return false;
                            }

                            // Walks the discounted rows with the remaining quantity. For rows of
                            // quantity 3 and 2, value 5 goes to 2 after the first row and to 0
                            // after the second, queuing one entry per row rather than one per
                            // threshold.
                            foreach (clsGridRow clsRow in discountedRows)
                            {
                                if (value == 0)
                                {
                                    break;
                                }

                                // A row whose quantity fits in the remainder queues one entry and
                                // consumes its whole quantity.
                                if (value >= LANRERIAConvert.ToDouble(clsRow.gridRow.DocQty))
                                {
                                    lstFreeBee.Add(new FreeBeeInfo(freeBeeItemID.ToString(), promotion.PromotionDetails[0].Nos, freeBeeQty, freeBeeRate, LANRERIAFreeBeeType.Qty, promotion.DiscountedItemID.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), promotion.PromotionDetails[0].ValidFromDays, promotion.PromotionDetails[0].ValidUptoDays, promotion.PromotionDetails[0].GapDays));
                                    value = value - LANRERIAConvert.ToDouble(clsRow.gridRow.DocQty);
                                }
                                else
                                {
                                    // Otherwise one entry is queued per whole unit left, since m
                                    // counts up to the fractional remainder, and the remainder is
                                    // then zeroed.
                                    for (int m = 1; m <= value; m++)
                                    {
                                        lstFreeBee.Add(new FreeBeeInfo(freeBeeItemID.ToString(), promotion.PromotionDetails[0].Nos, freeBeeQty, freeBeeRate, LANRERIAFreeBeeType.Qty, promotion.DiscountedItemID.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), promotion.PromotionDetails[0].ValidFromDays, promotion.PromotionDetails[0].ValidUptoDays, promotion.PromotionDetails[0].GapDays));
                                    }
                                    value = 0;
                                }
                            }
                        }

                        break;
                    case LANRERIAPromoCondition.BuyGetAtAmountLimit:
                        // Same structure as the quantity path, but totals are taken from the
                        // promoted rows' Amount, again only when both item sets are the same.
                        if (promotion.PromotedItemID == promotion.DiscountedItemID)
                        {
                            double UptoValue = promotion.PromotionDetails[0].UptoValue;
                            double value = 0;
                            foreach (clsGridRow clsRow in grdRows)
                            {
                                value = value + LANRERIAConvert.ToDouble(clsRow.gridRow.Amount);
                            }

                            // With UptoValue 400 and amounts 500 and 300, value is 800 and
                            // noOfTimes is 2; a total below 400 returns false.
                            int noOfTimes = LANRERIAConvert.ToInt32(Math.Floor(value / promotion.PromotionDetails[0].UptoValue));
                            if (noOfTimes <= 0)
                            {
                                return false;
                            }

                            foreach (clsGridRow clsRow in grdRows)
                            {
                                if (value == 0)
                                {
                                    break;
                                }
                                // The fit test compares the remaining amount with the row's
                                // DocQty, while the subtraction uses the row's Amount. With rows
                                // (qty 2, amount 500) and (qty 1, amount 300), 800 becomes 300 and
                                // then 0, queuing two entries.
                                if (value >= LANRERIAConvert.ToDouble(clsRow.gridRow.DocQty))
                                {
                                    lstFreeBee.Add(new FreeBeeInfo(freeBeeItemID.ToString(), promotion.PromotionDetails[0].Nos, freeBeeQty, freeBeeRate, LANRERIAFreeBeeType.Qty, promotion.DiscountedItemID.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), promotion.PromotionDetails[0].ValidFromDays, promotion.PromotionDetails[0].ValidUptoDays, promotion.PromotionDetails[0].GapDays));
                                    value = value - LANRERIAConvert.ToDouble(clsRow.gridRow.Amount);
                                }
                                else
                                {
                                    // Repeats while any amount remains, queuing one entry and
                                    // subtracting the row's Amount on each pass.
                                    while (value > 0)
                                    {
                                        lstFreeBee.Add(new FreeBeeInfo(freeBeeItemID.ToString(), promotion.PromotionDetails[0].Nos, freeBeeQty, freeBeeRate, LANRERIAFreeBeeType.Qty, promotion.DiscountedItemID.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), promotion.PromotionDetails[0].ValidFromDays, promotion.PromotionDetails[0].ValidUptoDays, promotion.PromotionDetails[0].GapDays));
                                        value = value - LANRERIAConvert.ToDouble(clsRow.gridRow.Amount);
                                    }
                                }
                            }
                        }
                        break;
                    // Both conditions total quantity and net amount over the promoted rows;
                    // AmountQtyWise tests the quantity and AmountWise tests the amount.
                    case LANRERIAPromoCondition.AmountQtyWise:
                    case LANRERIAPromoCondition.AmountWise:
                        double TotalQty = 0, TotalAmt = 0;
                        foreach (clsGridRow clsRow in grdRows)
                        {
                            TotalQty = TotalQty + LANRERIAConvert.ToDouble(clsRow.gridRow.DocQty);
                            TotalAmt = TotalAmt + LANRERIAConvert.ToDouble(clsRow.gridRow.BillingInfo.BillNetAmount);
                        }

                        clsPromotionDetail promoLevel = null;
                        // Picks the first detail in list order whose UptoValue is at least the
                        // total. With tiers 1000, 2000 and 5000 and a total of 1500, tier 2000 is
                        // picked; a total above every tier leaves none.
                        foreach (clsPromotionDetail promoLvl in promotion.PromotionDetails)
                        {
                            if (promotion.Condition == LANRERIAPromoCondition.AmountQtyWise)
                            {
                                if (promoLvl.UptoValue >= TotalQty)
                                {
                                    promoLevel = promoLvl;
                                    break;
                                }
                            }
                            else
                            {
                                if (promoLvl.UptoValue >= TotalAmt)
                                {
                                    promoLevel = promoLvl;
                                    break;
                                }
                            }
                        }

                        // No covering tier means the promotion does not apply and nothing from
                        // this phase is queued.
                        if (promoLevel == null)
                        {
                            return false;
                        }

                        freeBeeQty = (promotion.Offer == LANRERIAPromoOffer.FreeItemWithFixRate || promotion.Offer == LANRERIAPromoOffer.FreeItemWithDiscount ? promotion.PromotionDetails[0].OfferValue : 0);
                        freeBeeRate = (promotion.Offer == LANRERIAPromoOffer.FreeBeeItem ? promotion.PromotionDetails[0].OfferValue : 0);
                        // One entry is queued per promoted row, and the values still come from the
                        // first detail; the chosen tier only decides whether anything is queued.
                        foreach (clsGridRow dr in grdRows)
                        {
                            lstFreeBee.Add(new FreeBeeInfo(freeBeeItemID.ToString(), promotion.PromotionDetails[0].Nos, freeBeeQty, freeBeeRate, LANRERIAFreeBeeType.Qty, promotion.DiscountedItemID.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), promotion.PromotionDetails[0].ValidFromDays, promotion.PromotionDetails[0].ValidUptoDays, promotion.PromotionDetails[0].GapDays));
                        }
                        break;
                }
            }

            // The second phase needs at least one discounted row. When there is none the method
            // returns false, even if the first phase has just queued entries.
            if (discountedRows == null || discountedRows.Count <= 0)
            {
                return false;
            }
            // The outer switch selects how eligibility is measured (plain buy, quantity threshold,
            // amount threshold or tiered total); each inner switch selects what the offer does.
            // Offer values with no case fall through and end with true without changing anything.
            switch (promotion.Condition)
            {
                case LANRERIAPromoCondition.StandardBuy:
                    switch (promotion.Offer)
                    {
                        // These four offers are not applied under a standard buy, and the
                        // promotion reports false.
                        case LANRERIAPromoOffer.FreeItem:
                        case LANRERIAPromoOffer.FreeWithRate:
                        case LANRERIAPromoOffer.BillPercentWiseFreeItem:
                        case LANRERIAPromoOffer.BulkFreeItem:
                            return false;
                        case LANRERIAPromoOffer.FreePercent:
                            // Each discounted row gets OfferValue as a percentage over its whole
                            // quantity.
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, true, true, promotion.CampaignID, promotion.PromotionID);
                            }
                            break;
                        case LANRERIAPromoOffer.LowestFreePercent:
                            // Picks the discounted row with the smallest Amount; because the
                            // comparison is strict, the earliest row wins a tie. It then discounts
                            // that single row over its whole quantity.
                            clsGridRow lowRow = discountedRows[0];
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                if (LANRERIAConvert.ToDouble(gRow.gridRow.Amount) < LANRERIAConvert.ToDouble(lowRow.gridRow.Amount))
                                {
                                    lowRow = gRow;
                                }
                            }
                            ApplyPromotionOnRow(lowRow, promotion.PromotionDetails[0].OfferValue, true, true, promotion.CampaignID, promotion.PromotionID);
                            break;
                        case LANRERIAPromoOffer.HighestFreePercent:
                            clsGridRow higRow = discountedRows[0];
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                if (LANRERIAConvert.ToDouble(gRow.gridRow.Amount) > LANRERIAConvert.ToDouble(higRow.gridRow.Amount))
                                {
                                    higRow = gRow;
                                }
                            }
                            ApplyPromotionOnRow(higRow, promotion.PromotionDetails[0].OfferValue, true, true, promotion.CampaignID, promotion.PromotionID);
                            break;
                        // Each row is discounted by its own rate from the item set
                        // (clsGridRow.discountRate), not by the promotion's OfferValue.
                        case LANRERIAPromoOffer.DistributeFreePercent:
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                ApplyPromotionOnRow(gRow, gRow.discountRate, true, true, promotion.CampaignID, promotion.PromotionID);
                            }
                            break;
                        // Free gives a fixed amount off per unit: with OfferValue 10 and a row
                        // quantity of 3, ApplyPromotionOnRow adds 30 to that row's discount.
                        case LANRERIAPromoOffer.Free:
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, false, true, promotion.CampaignID, promotion.PromotionID);
                            }
                            break;
                        // Uses each row's own per-unit discount amount from the item set,
                        // multiplied by the row's quantity inside ApplyPromotionOnRow.
                        case LANRERIAPromoOffer.FreeAmount:
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                ApplyPromotionOnRow(gRow, gRow.discountAmount, false, true, promotion.CampaignID, promotion.PromotionID);
                            }
                            break;
                        // The per-unit discount is Rate minus OfferValue, which lowers the unit
                        // price to OfferValue: Rate 120 and OfferValue 100 give 20 per unit, 60
                        // for a quantity of 3.
                        case LANRERIAPromoOffer.BulkRateDiscount:
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                ApplyPromotionOnRow(gRow, LANRERIAConvert.ToDouble(gRow.gridRow.Rate) - promotion.PromotionDetails[0].OfferValue, false, true, promotion.CampaignID, promotion.PromotionID);
                            }
                            break;
                        // Queues one entry for the detail's free item of type Item with
                        // OfferValue; no row is discounted.
                        case LANRERIAPromoOffer.OfferWithFixAmount:
                            lstFreeBee.Add(new FreeBeeInfo(promotion.PromotionDetails[0].FreeItemID.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            break;
                        case LANRERIAPromoOffer.OfferIndividualItemWiseFixAmount:
                            if (!LANRERIAValidateData.IsNotValidDataSet(promotion.dsItemWiseFreeItem))
                            {
                                // The item-wise offers walk the promoted rows, not the discounted
                                // ones, and queue an entry only for bought items that have a free
                                // item mapped in dsItemWiseFreeItem.
                                foreach (clsGridRow gRow in grdRows)
                                {
                                    Guid itemID = LANRERIAConvert.ToGuid(gRow.gridRow.Item.id);
                                    Guid freeItemID = LANRERIAConvert.ToGuid(LANRERIAApplicationMethod.GetColumnValue(promotion.dsItemWiseFreeItem, "ItemID", itemID.ToString(), "FreeItemID", ""));
                                    if (freeItemID == Guid.Empty)
                                    {
                                        continue;
                                    }

                                    lstFreeBee.Add(new FreeBeeInfo(freeItemID.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                }
                            }
                            break;
                        // Like the fixed-amount variant, but the entry's rate and value come from
                        // the mapping row's DiscountRate and DiscountValue.
                        case LANRERIAPromoOffer.OfferIndividualItemWisePerentage:
                            if (!LANRERIAValidateData.IsNotValidDataSet(promotion.dsItemWiseFreeItem))
                            {
                                foreach (clsGridRow gRow in grdRows)
                                {
                                    Guid itemID = LANRERIAConvert.ToGuid(gRow.gridRow.Item.id);
                                    DataRow dr = LANRERIAApplicationMethod.GetRow(promotion.dsItemWiseFreeItem, "ItemID", itemID.ToString());
                                    if (dr == null || LANRERIAConvert.ToGuid(dr["FreeItemID"]) == Guid.Empty)
                                    {
                                        continue;
                                    }

                                    lstFreeBee.Add(new FreeBeeInfo(LANRERIAConvert.ToGuid(dr["FreeItemID"]).ToString(), promotion.PromotionDetails[0].OfferValue, LANRERIAConvert.ToDouble(dr["DiscountRate"]), LANRERIAConvert.ToDouble(dr["DiscountValue"]), LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.FreeItemWithFixAmount:
                            lstFreeBee.Add(new FreeBeeInfo(promotion.PromotionDetails[0].FreeItemID.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Amount, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            break;
                        case LANRERIAPromoOffer.ItemWisePointValue:
                            lstFreeBee.Add(new FreeBeeInfo(Guid.Empty.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Point, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            break;
                        case LANRERIAPromoOffer.ItemPointValue:
                            // Each discounted row earns its item-set point value times its
                            // quantity: point value 5 and quantity 3 queue a Point entry with
                            // value 15.
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                lstFreeBee.Add(new FreeBeeInfo(Guid.Empty.ToString(), gRow.pointValue * LANRERIAConvert.ToDouble(gRow.gridRow.DocQty), 100, 0, LANRERIAFreeBeeType.Point, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            }
                            break;
                    }
                    break;
                case LANRERIAPromoCondition.BuyGetAtQtyLimit:
                    // UptoValue is declared here in the switch's shared scope and reused by the
                    // amount-limit case below.
                    double UptoValue = promotion.PromotionDetails[0].UptoValue;
                    double value = 0;
                    foreach (clsGridRow clsRow in grdRows)
                    {
                        value = value + LANRERIAConvert.ToDouble(clsRow.gridRow.DocQty);
                    }

                    // With UptoValue 2 and 5 units bought, noOfTimes is 2, the number of rewards
                    // granted below.
                    int noOfTimes = LANRERIAConvert.ToInt32(Math.Floor(value / promotion.PromotionDetails[0].UptoValue));
                    if (noOfTimes <= 0)
                    {
                        return false;
                    }
                    // These offers need per-row item-set data or apply to whole rows and are not
                    // handled under a quantity threshold.
                    switch (promotion.Offer)
                    {
                        case LANRERIAPromoOffer.DistributeFreePercent:
                        case LANRERIAPromoOffer.FreeAmount:
                        case LANRERIAPromoOffer.BulkRateDiscount:
                        case LANRERIAPromoOffer.ItemPointValue:
                            return false;
                        // Grants noOfTimes single-unit percentage discounts, filling rows in list
                        // order. A row leaves the list once its applied count reaches its
                        // quantity: with 3 rewards and rows of quantity 2 and 5, the first row
                        // takes 2 and the second takes 1.
                        case LANRERIAPromoOffer.FreeItem:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                if (discountedRows.Count > 0)
                                {
                                    ApplyPromotionOnRow(discountedRows[0], promotion.PromotionDetails[0].OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                                    // PromotionAppliedValue rises by one per single-unit call in
                                    // ApplyPromotionOnRow; this is the counter compared with
                                    // DocQty here.
                                    if (discountedRows[0].gridRow.POSInfo.PromotionAppliedValue >= discountedRows[0].gridRow.DocQty)
                                    {
                                        discountedRows.Remove(discountedRows[0]);
                                    }
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.FreeWithRate:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                if (discountedRows.Count > 0)
                                {
                                    ApplyPromotionOnRow(discountedRows[0], promotion.PromotionDetails[0].OfferValue, false, false, promotion.CampaignID, promotion.PromotionID);
                                    if (discountedRows[0].gridRow.POSInfo.PromotionAppliedValue >= discountedRows[0].gridRow.DocQty)
                                    {
                                        discountedRows.Remove(discountedRows[0]);
                                    }
                                }
                            }
                            break;
                        // Each reward goes to the remaining row with the lowest Rate, re-chosen
                        // every round because exhausted rows are removed.
                        case LANRERIAPromoOffer.LowestFreePercent:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                if (discountedRows.Count > 0)
                                {
                                    clsGridRow lRow = discountedRows[0];
                                    foreach (clsGridRow gRow in discountedRows)
                                    {
                                        // The lowest and highest picks under thresholds compare
                                        // unit Rate, whereas the standard-buy picks compare row
                                        // Amount.
                                        if (LANRERIAConvert.ToDouble(gRow.gridRow.Rate) < LANRERIAConvert.ToDouble(lRow.gridRow.Rate))
                                        {
                                            lRow = gRow;
                                        }
                                    }

                                    ApplyPromotionOnRow(lRow, promotion.PromotionDetails[0].OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                                    if (lRow.gridRow.POSInfo.PromotionAppliedValue >= lRow.gridRow.DocQty)
                                    {
                                        discountedRows.Remove(lRow);
                                    }
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.HighestFreePercent:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                if (discountedRows.Count > 0)
                                {
                                    clsGridRow hRow = discountedRows[0];
                                    foreach (clsGridRow gRow in discountedRows)
                                    {
                                        if (LANRERIAConvert.ToDouble(gRow.gridRow.Rate) > LANRERIAConvert.ToDouble(hRow.gridRow.Rate))
                                        {
                                            hRow = gRow;
                                        }
                                    }

                                    ApplyPromotionOnRow(hRow, promotion.PromotionDetails[0].OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                                    if (hRow.gridRow.POSInfo.PromotionAppliedValue >= hRow.gridRow.DocQty)
                                    {
                                        discountedRows.Remove(hRow);
                                    }
                                }
                            }
                            break;
                        // Converts rewards into a unit budget of noOfTimes × UptoValue. With
                        // UptoValue 2 and 5 units bought, the budget is 4; a row of quantity 3 is
                        // discounted whole, leaving 1, and the next row gets one single-unit
                        // discount.
                        case LANRERIAPromoOffer.FreePercent:
                            double noOfQty = (double)noOfTimes * promotion.PromotionDetails[0].UptoValue;
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                if (noOfQty == 0)
                                {
                                    break;
                                }

                                // Rows that fit in the budget are discounted over their whole
                                // quantity and use up that many units.
                                if (noOfQty >= LANRERIAConvert.ToDouble(gRow.gridRow.DocQty))
                                {
                                    ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, true, true, promotion.CampaignID, promotion.PromotionID);
                                    noOfQty = noOfQty - LANRERIAConvert.ToDouble(gRow.gridRow.DocQty);
                                }
                                else
                                {
                                    // A partly covered row gets one single-unit discount per whole
                                    // unit left in the budget, and the budget then ends.
                                    for (int n = 1; n <= noOfQty; n++)
                                    {
                                        ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                                    }
                                    noOfQty = 0;
                                }
                            }
                            break;
                        // Same unit-budget allocation as FreePercent but with a fixed amount per
                        // unit, applied only when the bought and discounted sets are the same.
                        case LANRERIAPromoOffer.Free:
                            if (promotion.PromotedItemID == promotion.DiscountedItemID)
                            {
                                double noOfQtyFDisc = (double)noOfTimes * promotion.PromotionDetails[0].UptoValue;
                                foreach (clsGridRow gRow in discountedRows)
                                {
                                    if (noOfQtyFDisc == 0)
                                    {
                                        break;
                                    }

                                    if (noOfQtyFDisc >= gRow.gridRow.DocQty)
                                    {
                                        ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, false, true, promotion.CampaignID, promotion.PromotionID);
                                        noOfQtyFDisc = noOfQtyFDisc - gRow.gridRow.DocQty;
                                    }
                                    else
                                    {
                                        for (int n = 1; n <= noOfQtyFDisc; n++)
                                        {
                                            ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, false, false, promotion.CampaignID, promotion.PromotionID);
                                        }
                                        noOfQtyFDisc = 0;
                                    }
                                }
                            }
                            break;
                        // The budget here is money, noOfTimes × OfferValue, spread over the rows'
                        // BillNetAmount in list order. Because considerTotalQty is true,
                        // ApplyPromotionOnRow multiplies each passed amount by the row's DocQty.
                        case LANRERIAPromoOffer.BillPercentWiseFreeItem:
                            double noOfQtyFPerAmt = (double)noOfTimes * promotion.PromotionDetails[0].OfferValue;
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                if (noOfQtyFPerAmt == 0)
                                {
                                    break;
                                }

                                // A row whose net amount fits is granted that amount and the
                                // budget shrinks by it; the first row that does not fit receives
                                // whatever budget is left.
                                if (noOfQtyFPerAmt >= LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillNetAmount))
                                {
                                    ApplyPromotionOnRow(gRow, LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillNetAmount), false, true, promotion.CampaignID, promotion.PromotionID);
                                    noOfQtyFPerAmt = noOfQtyFPerAmt - LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillNetAmount);
                                }
                                else
                                {
                                    ApplyPromotionOnRow(gRow, noOfQtyFPerAmt, false, true, promotion.CampaignID, promotion.PromotionID);
                                    noOfQtyFPerAmt = 0;
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.BulkFreeItem:
                            if (promotion.PromotedItemID == promotion.DiscountedItemID)
                            {
                                for (int n = 1; n <= noOfTimes; n++)
                                {
                                    double availableBill = promotion.PromotionDetails[0].OfferValue;
                                    double availableQty = UptoValue;
                                    foreach (clsGridRow gRow in discountedRows)
                                    {
                                        double remainingQty = gRow.gridRow.DocQty - gRow.gridRow.POSInfo.PromotionAppliedValue;
                                        if (availableQty >= remainingQty)
                                        {
                                            if (availableBill >= LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillNetAmount))
                                            {
                                                availableBill = availableBill - LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillNetAmount);
                                                availableQty = availableQty - remainingQty;
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        // Queues one free-item entry per reward; no row is discounted.
                        case LANRERIAPromoOffer.OfferWithFixAmount:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                lstFreeBee.Add(new FreeBeeInfo(promotion.PromotionDetails[0].FreeItemID.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            }
                            break;
                        // Counts each distinct bought item once: its quantities across all
                        // promoted rows are summed and divided by UptoValue. Item X bought as 2
                        // and 3 with UptoValue 2 gives 2 rewards, so its entry carries 2 ×
                        // OfferValue.
                        case LANRERIAPromoOffer.OfferIndividualItemWiseFixAmount:
                            if (!LANRERIAValidateData.IsNotValidDataSet(promotion.dsItemWiseFreeItem))
                            {
                                Dictionary<Guid, double> dicItemWiseBoughtQty = new Dictionary<Guid, double>();
                                foreach (clsGridRow gRow in grdRows)
                                {
                                    Guid itemID = LANRERIAConvert.ToGuid(gRow.gridRow.Item.id);
                                    if (dicItemWiseBoughtQty.ContainsKey(itemID))
                                    {
                                        continue;
                                    }

                                    double tmpBillAmount = 0;
                                    foreach (clsGridRow g1Row in grdRows)
                                    {
                                        if (itemID == LANRERIAConvert.ToGuid(g1Row.gridRow.Item.id))
                                        {
                                            tmpBillAmount = tmpBillAmount + LANRERIAConvert.ToDouble(g1Row.gridRow.DocQty);
                                        }
                                    }

                                    // noOfTimes is reused here as a per-item count; an item below
                                    // the threshold still reaches the queue step with a count of
                                    // 0.
                                    noOfTimes = LANRERIAConvert.ToInt32(Math.Floor(tmpBillAmount / UptoValue));
                                    dicItemWiseBoughtQty.Add(itemID, noOfTimes);
                                }

                                foreach (Guid itemID in dicItemWiseBoughtQty.Keys)
                                {
                                    Guid freeItemID = LANRERIAConvert.ToGuid(LANRERIAApplicationMethod.GetColumnValue(promotion.dsItemWiseFreeItem, "ItemID", itemID.ToString(), "FreeItemID", ""));
                                    if (freeItemID == Guid.Empty)
                                    {
                                        continue;
                                    }

                                    // Items without a mapped free item are skipped; the others get
                                    // one entry whose value scales with that item's reward count.
                                    lstFreeBee.Add(new FreeBeeInfo(freeItemID.ToString(), dicItemWiseBoughtQty[itemID] * promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                }
                            }
                            break;
                        // Same per-item counting as above, with rate and value taken from the
                        // mapping row.
                        case LANRERIAPromoOffer.OfferIndividualItemWisePerentage:
                            if (!LANRERIAValidateData.IsNotValidDataSet(promotion.dsItemWiseFreeItem))
                            {
                                Dictionary<Guid, double> dicItemWiseBoughtQty = new Dictionary<Guid, double>();
                                foreach (clsGridRow gRow in grdRows)
                                {
                                    Guid itemID = LANRERIAConvert.ToGuid(gRow.gridRow.Item.id);
                                    if (dicItemWiseBoughtQty.ContainsKey(itemID))
                                    {
                                        continue;
                                    }

                                    double tmpBillAmount = 0;
                                    foreach (clsGridRow g1Row in grdRows)
                                    {
                                        if (itemID == LANRERIAConvert.ToGuid(g1Row.gridRow.Item.id))
                                        {
                                            tmpBillAmount = tmpBillAmount + LANRERIAConvert.ToDouble(g1Row.gridRow.DocQty);
                                        }
                                    }

                                    noOfTimes = LANRERIAConvert.ToInt32(Math.Floor(tmpBillAmount / UptoValue));
                                    dicItemWiseBoughtQty.Add(itemID, noOfTimes);
                                }

                                foreach (Guid itemID in dicItemWiseBoughtQty.Keys)
                                {
                                    DataRow dr = LANRERIAApplicationMethod.GetRow(promotion.dsItemWiseFreeItem, "ItemID", itemID.ToString());
                                    if (dr == null || LANRERIAConvert.ToGuid(dr["FreeItemID"]) == Guid.Empty)
                                    {
                                        continue;
                                    }

                                    lstFreeBee.Add(new FreeBeeInfo(LANRERIAConvert.ToGuid(dr["FreeItemID"]).ToString(), dicItemWiseBoughtQty[itemID] * promotion.PromotionDetails[0].OfferValue, LANRERIAConvert.ToDouble(dr["DiscountRate"]), LANRERIAConvert.ToDouble(dr["DiscountValue"]), LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                }
                            }
                            break;
                        // Queues one Point entry of OfferValue per reward.
                        case LANRERIAPromoOffer.ItemWisePointValue:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                lstFreeBee.Add(new FreeBeeInfo(Guid.Empty.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Point, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            }
                            break;
                        // Queues one amount-type entry per discounted row, independent of
                        // noOfTimes.
                        case LANRERIAPromoOffer.FreeItemWithFixAmount:
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                lstFreeBee.Add(new FreeBeeInfo(promotion.PromotionDetails[0].FreeItemID.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Amount, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            }
                            break;
                    }
                    break;
                case LANRERIAPromoCondition.BuyGetAtAmountLimit:
                    // Reuses UptoValue from the quantity case; here the threshold applies to the
                    // promoted rows' total Amount.
                    UptoValue = promotion.PromotionDetails[0].UptoValue;
                    double amount = 0;
                    foreach (clsGridRow clsRow in grdRows)
                    {
                        amount = amount + LANRERIAConvert.ToDouble(clsRow.gridRow.Amount);
                    }

                    // With UptoValue 1000 and a bought amount of 2500, noOfTimes is 2; a total
                    // under 1000 returns false.
                    noOfTimes = LANRERIAConvert.ToInt32(Math.Floor(amount / promotion.PromotionDetails[0].UptoValue));
                    if (noOfTimes <= 0)
                    {
                        return false;
                    }
                    switch (promotion.Offer)
                    {
                        case LANRERIAPromoOffer.DistributeFreePercent:
                        case LANRERIAPromoOffer.FreeAmount:
                        case LANRERIAPromoOffer.BulkRateDiscount:
                        case LANRERIAPromoOffer.ItemPointValue:
                            return false;
                        // The single-unit reward loops below match the quantity-threshold ones,
                        // only driven by the amount-based noOfTimes.
                        case LANRERIAPromoOffer.FreeItem:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                if (discountedRows.Count > 0)
                                {
                                    ApplyPromotionOnRow(discountedRows[0], promotion.PromotionDetails[0].OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                                    if (discountedRows[0].gridRow.POSInfo.PromotionAppliedValue >= discountedRows[0].gridRow.DocQty)
                                    {
                                        discountedRows.Remove(discountedRows[0]);
                                    }
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.FreeWithRate:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                if (discountedRows.Count > 0)
                                {
                                    ApplyPromotionOnRow(discountedRows[0], promotion.PromotionDetails[0].OfferValue, false, false, promotion.CampaignID, promotion.PromotionID);
                                    if (discountedRows[0].gridRow.POSInfo.PromotionAppliedValue >= discountedRows[0].gridRow.DocQty)
                                    {
                                        discountedRows.Remove(discountedRows[0]);
                                    }
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.LowestFreePercent:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                if (discountedRows.Count > 0)
                                {
                                    clsGridRow lRow = discountedRows[0];
                                    foreach (clsGridRow gRow in discountedRows)
                                    {
                                        if (LANRERIAConvert.ToDouble(gRow.gridRow.Rate) < LANRERIAConvert.ToDouble(lRow.gridRow.Rate))
                                        {
                                            lRow = gRow;
                                        }
                                    }

                                    ApplyPromotionOnRow(lRow, promotion.PromotionDetails[0].OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                                    if (lRow.gridRow.POSInfo.PromotionAppliedValue >= lRow.gridRow.DocQty)
                                    {
                                        discountedRows.Remove(lRow);
                                    }
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.HighestFreePercent:
                            for (int n = 1; n <= noOfTimes; n++)
                            {
                                if (discountedRows.Count > 0)
                                {
                                    clsGridRow hRow = discountedRows[0];
                                    foreach (clsGridRow gRow in discountedRows)
                                    {
                                        if (LANRERIAConvert.ToDouble(gRow.gridRow.Rate) > LANRERIAConvert.ToDouble(hRow.gridRow.Rate))
                                        {
                                            hRow = gRow;
                                        }
                                    }

                                    ApplyPromotionOnRow(hRow, promotion.PromotionDetails[0].OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                                    if (hRow.gridRow.POSInfo.PromotionAppliedValue >= hRow.gridRow.DocQty)
                                    {
                                        discountedRows.Remove(hRow);
                                    }
                                }
                            }
                            break;
                        // The budget is the whole bought amount rather than noOfTimes thresholds.
                        // Rows whose Amount fits are discounted over their whole quantity; the
                        // first row that does not fit gets single-unit discounts until the budget
                        // runs out.
                        case LANRERIAPromoOffer.FreePercent:
                            double availableAmt = amount;
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                if (availableAmt == 0)
                                {
                                    break;
                                }

                                if (availableAmt >= LANRERIAConvert.ToDouble(gRow.gridRow.Amount))
                                {
                                    ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, true, true, promotion.CampaignID, promotion.PromotionID);
                                    availableAmt = availableAmt - LANRERIAConvert.ToDouble(gRow.gridRow.Amount);
                                }
                                else
                                {
                                    // In this loop the budget shrinks by OfferValue per
                                    // single-unit discount: a remainder of 250 with OfferValue 100
                                    // yields three discounts, at 250, 150 and 50.
                                    while (availableAmt > 0)
                                    {
                                        ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                                        availableAmt = availableAmt - promotion.PromotionDetails[0].OfferValue;
                                    }
                                }
                            }
                            break;
                        // Applies only when the bought and discounted sets are the same; the
                        // budget is again the whole bought amount.
                        case LANRERIAPromoOffer.Free:
                            if (promotion.PromotedItemID == promotion.DiscountedItemID)
                            {
                                double availableAmtFDisc = amount;
                                foreach (clsGridRow gRow in discountedRows)
                                {
                                    if (availableAmtFDisc == 0)
                                    {
                                        break;
                                    }

                                    // The fit test compares with the row's DocQty while the budget
                                    // shrinks by the row's Amount, mirroring the amount-limit
                                    // logic of the first phase.
                                    if (availableAmtFDisc >= LANRERIAConvert.ToDouble(gRow.gridRow.DocQty))
                                    {
                                        ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, false, true, promotion.CampaignID, promotion.PromotionID);
                                        availableAmtFDisc = availableAmtFDisc - LANRERIAConvert.ToDouble(gRow.gridRow.Amount);
                                    }
                                    else
                                    {
                                        while (availableAmtFDisc > 0)
                                        {
                                            ApplyPromotionOnRow(gRow, promotion.PromotionDetails[0].OfferValue, false, false, promotion.CampaignID, promotion.PromotionID);
                                            availableAmtFDisc = availableAmtFDisc - LANRERIAConvert.ToDouble(gRow.gridRow.Amount);
                                        }
                                    }
                                }
                            }
                            break;
                        // Spreads the whole bought amount over the rows' net amounts, the same
                        // allocation as the quantity-threshold version.
                        case LANRERIAPromoOffer.BillPercentWiseFreeItem:
                            availableAmt = amount;
                            foreach (clsGridRow gRow in discountedRows)
                            {
                                if (availableAmt == 0)
                                {
                                    break;
                                }
                                if (availableAmt >= LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillNetAmount))
                                {
                                    ApplyPromotionOnRow(gRow, LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillNetAmount), false, true, promotion.CampaignID, promotion.PromotionID);
                                    availableAmt = availableAmt - LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillNetAmount);
                                }
                                else
                                {
                                    ApplyPromotionOnRow(gRow, availableAmt, false, true, promotion.CampaignID, promotion.PromotionID);
                                    availableAmt = 0;
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.BulkFreeItem:
                            if (promotion.PromotedItemID == promotion.DiscountedItemID)
                            {
                                for (int n = 1; n <= noOfTimes; n++)
                                {
                                    double availableBill = promotion.PromotionDetails[0].OfferValue;
                                    double availableQty = UptoValue;
                                    foreach (clsGridRow dRow in discountedRows)
                                    {
                                        double remainingQty = dRow.gridRow.Amount - dRow.gridRow.POSInfo.PromotionAppliedValue;
                                        if (availableQty >= remainingQty)
                                        {
                                            if (availableBill >= LANRERIAConvert.ToDouble(dRow.gridRow.BillingInfo.BillNetAmount))
                                            {
                                                availableBill = availableBill - LANRERIAConvert.ToDouble(dRow.gridRow.BillingInfo.BillNetAmount);
                                                availableQty = availableQty - remainingQty;
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        // Queues one entry per full UptoValue contained in the bought amount,
                        // which equals noOfTimes: 2500 with UptoValue 1000 gives 2.
                        case LANRERIAPromoOffer.OfferWithFixAmount:
                            availableAmt = amount;
                            while (availableAmt >= promotion.PromotionDetails[0].UptoValue)
                            {
                                lstFreeBee.Add(new FreeBeeInfo(promotion.PromotionDetails[0].FreeItemID.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                availableAmt = availableAmt - promotion.PromotionDetails[0].UptoValue;
                            }
                            break;
                        // Each pass queues one entry per promoted row with a mapped free item and
                        // subtracts OfferValue for each. A pass that queues nothing ends the loop,
                        // so an unmapped bill cannot loop forever. Amount 250, OfferValue 100 and
                        // one mapped row give 3 entries.
                        case LANRERIAPromoOffer.OfferIndividualItemWiseFixAmount:
                            availableAmt = amount;
                            while (availableAmt > 0)
                            {
                                bool freeBeeAdded = false;
                                if (!LANRERIAValidateData.IsNotValidDataSet(promotion.dsItemWiseFreeItem))
                                {
                                    foreach (clsGridRow gRow in grdRows)
                                    {
                                        Guid itemID = LANRERIAConvert.ToGuid(gRow.gridRow.Item.id);
                                        Guid freeItemID = LANRERIAConvert.ToGuid(LANRERIAApplicationMethod.GetColumnValue(promotion.dsItemWiseFreeItem, "ItemID", itemID.ToString(), "FreeItemID", ""));
                                        if (freeItemID == Guid.Empty)
                                        {
                                            continue;
                                        }

                                        lstFreeBee.Add(new FreeBeeInfo(freeItemID.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                        availableAmt = availableAmt - promotion.PromotionDetails[0].OfferValue;
                                        freeBeeAdded = true;
                                    }
                                }
                                // This guard is the exit when no promoted row has a mapped free
                                // item.
                                if (!freeBeeAdded)
                                {
                                    break;
                                }
                            }
                            break;
                        // Same budget loop as the fixed-amount variant, but the entries are of
                        // type Discount and carry the mapping row's rate and value.
                        case LANRERIAPromoOffer.OfferIndividualItemWisePerentage:
                            availableAmt = amount;
                            while (availableAmt > 0)
                            {
                                bool freeBeeAdded = false;
                                if (!LANRERIAValidateData.IsNotValidDataSet(promotion.dsItemWiseFreeItem))
                                {
                                    foreach (clsGridRow gRow in grdRows)
                                    {
                                        Guid itemID = LANRERIAConvert.ToGuid(gRow.gridRow.Item.id);
                                        DataRow dr = LANRERIAApplicationMethod.GetRow(promotion.dsItemWiseFreeItem, "ItemID", itemID.ToString());
                                        if (dr == null || LANRERIAConvert.ToGuid(dr["FreeItemID"]) == Guid.Empty)
                                        {
                                            continue;
                                        }

                                        lstFreeBee.Add(new FreeBeeInfo(LANRERIAConvert.ToGuid(dr["FreeItemID"]).ToString(), promotion.PromotionDetails[0].OfferValue, LANRERIAConvert.ToDouble(dr["DiscountRate"]), LANRERIAConvert.ToDouble(dr["DiscountValue"]), LANRERIAFreeBeeType.Discount, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                        availableAmt = availableAmt - promotion.PromotionDetails[0].OfferValue;
                                        freeBeeAdded = true;
                                    }
                                }
                                if (!freeBeeAdded)
                                {
                                    break;
                                }
                            }
                            break;
                        // Queues Point entries of OfferValue until the amount is used up, one per
                        // started OfferValue: 250 with OfferValue 100 gives 3.
                        case LANRERIAPromoOffer.ItemWisePointValue:
                            availableAmt = amount;
                            while (availableAmt > 0)
                            {
                                lstFreeBee.Add(new FreeBeeInfo(Guid.Empty.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Point, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                availableAmt = availableAmt - promotion.PromotionDetails[0].OfferValue;
                            }
                            break;
                        // Same stepping as the point entries, but with amount-type entries for the
                        // detail's free item.
                        case LANRERIAPromoOffer.FreeItemWithFixAmount:
                            availableAmt = amount;
                            while (availableAmt > 0)
                            {
                                lstFreeBee.Add(new FreeBeeInfo(promotion.PromotionDetails[0].FreeItemID.ToString(), promotion.PromotionDetails[0].OfferValue, 100, 0, LANRERIAFreeBeeType.Amount, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                availableAmt = availableAmt - promotion.PromotionDetails[0].OfferValue;
                            }
                            break;
                    }
                    break;
                // Selects a tier as the first phase does, but the amount total here is BillAmount,
                // whereas the first phase totals BillNetAmount.
                case LANRERIAPromoCondition.AmountQtyWise:
                case LANRERIAPromoCondition.AmountWise:
                    double TotalQty = 0, TotalAmt = 0;
                    foreach (clsGridRow gRow in grdRows)
                    {
                        TotalQty = TotalQty + LANRERIAConvert.ToDouble(gRow.gridRow.DocQty);
                        TotalAmt = TotalAmt + LANRERIAConvert.ToDouble(gRow.gridRow.BillingInfo.BillAmount);
                    }

                    clsPromotionDetail promoLevel = null;
                    // First tier in list order whose UptoValue covers the total. With tiers 1000,
                    // 2000 and 5000 and a total of 2500, tier 5000 is chosen.
                    foreach (clsPromotionDetail promoLvl in promotion.PromotionDetails)
                    {
                        if (promotion.Condition == LANRERIAPromoCondition.AmountQtyWise)
                        {
                            if (promoLvl.UptoValue >= TotalQty)
                            {
                                promoLevel = promoLvl;
                                break;
                            }
                        }
                        else
                        {
                            if (promoLvl.UptoValue >= TotalAmt)
                            {
                                promoLevel = promoLvl;
                                break;
                            }
                        }
                    }

                    if (promoLevel == null)
                    {
                        return false;
                    }
                    // Offers below use the chosen tier's OfferValue (and, for two of them, its
                    // FreeItemID) instead of the first detail's.
                    switch (promotion.Offer)
                    {
                        case LANRERIAPromoOffer.FreeItem:
                        case LANRERIAPromoOffer.DistributeFreePercent:
                        case LANRERIAPromoOffer.FreeAmount:
                        case LANRERIAPromoOffer.FreeWithRate:
                        case LANRERIAPromoOffer.BulkFreeItem:
                        case LANRERIAPromoOffer.ItemPointValue:
                            return false;
                        // Every discounted row gets the tier percentage over its whole quantity.
                        case LANRERIAPromoOffer.FreePercent:
                            foreach (clsGridRow dRow in discountedRows)
                            {
                                ApplyPromotionOnRow(dRow, promoLevel.OfferValue, true, true, promotion.CampaignID, promotion.PromotionID);
                            }
                            break;
                        // The cheapest row by Amount gets the tier percentage on a single unit
                        // only, since considerTotalQty is false here.
                        case LANRERIAPromoOffer.LowestFreePercent:
                            clsGridRow lowRow = discountedRows[0];
                            foreach (clsGridRow dRow in discountedRows)
                            {
                                if (LANRERIAConvert.ToDouble(dRow.gridRow.Amount) < LANRERIAConvert.ToDouble(lowRow.gridRow.Amount))
                                {
                                    lowRow = dRow;
                                }
                            }
                            // A single-unit call also increases PromotionAppliedValue by one for
                            // that row.
                            ApplyPromotionOnRow(lowRow, promoLevel.OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);

                            break;
                        case LANRERIAPromoOffer.HighestFreePercent:
                            clsGridRow hiRow = discountedRows[0];
                            foreach (clsGridRow dRow in discountedRows)
                            {
                                if (LANRERIAConvert.ToDouble(dRow.gridRow.Amount) > LANRERIAConvert.ToDouble(hiRow.gridRow.Amount))
                                {
                                    hiRow = dRow;
                                }
                            }
                            ApplyPromotionOnRow(hiRow, promoLevel.OfferValue, true, false, promotion.CampaignID, promotion.PromotionID);
                            break;
                        // Each discounted row gets the tier amount once, not multiplied by its
                        // quantity.
                        case LANRERIAPromoOffer.Free:
                            foreach (clsGridRow dRow in discountedRows)
                            {
                                ApplyPromotionOnRow(dRow, promoLevel.OfferValue, false, false, promotion.CampaignID, promotion.PromotionID);
                            }
                            break;
                        // The tier's OfferValue is a money budget spread over row Amounts in list
                        // order; each call is single-unit, so each granted amount is applied once.
                        case LANRERIAPromoOffer.BillPercentWiseFreeItem:
                            double promoFreeAmt = promoLevel.OfferValue;
                            foreach (clsGridRow dRow in discountedRows)
                            {
                                if (promoFreeAmt == 0)
                                {
                                    break;
                                }

                                double billAmount = LANRERIAConvert.ToDouble(dRow.gridRow.Amount);
                                if (promoFreeAmt >= billAmount)
                                {
                                    // The budget falls by the granted amount, and the first row
                                    // that does not fit takes the remainder, ending the
                                    // allocation.
                                    ApplyPromotionOnRow(dRow, billAmount, false, false, promotion.CampaignID, promotion.PromotionID);
                                    promoFreeAmt = promoFreeAmt - billAmount;
                                }
                                else
                                {
                                    ApplyPromotionOnRow(dRow, promoFreeAmt, false, false, promotion.CampaignID, promotion.PromotionID);
                                    promoFreeAmt = 0;
                                }
                            }
                            break;
                        // Subtracts OfferValue from the row's Amount and applies the difference
                        // once as a fixed discount.
                        case LANRERIAPromoOffer.BulkRateDiscount:
                            foreach (clsGridRow dRow in discountedRows)
                            {
                                ApplyPromotionOnRow(dRow, LANRERIAConvert.ToDouble(dRow.gridRow.Amount) - promoLevel.OfferValue, false, false, promotion.CampaignID, promotion.PromotionID);
                            }
                            break;
                        // Chooses its own tier: the one with the highest UptoValue that does not
                        // exceed TotalAmt. With tiers 1000, 2000 and 5000 and total 2500, the
                        // covering tier 5000 only gates this case, while tier 2000 supplies the
                        // free item.
                        case LANRERIAPromoOffer.OfferWithFixAmount:
                            double promoFreeAmount = TotalAmt;
                            clsPromotionDetail promotionLevel = null;
                            double maxUpToValue = 0;
                            foreach (clsPromotionDetail promoLvl in promotion.PromotionDetails)
                            {
                                // A total below every tier's UptoValue leaves promotionLevel null
                                // and queues nothing, while the method still returns true.
                                if (promoFreeAmount >= promoLvl.UptoValue && promoLvl.UptoValue > maxUpToValue)
                                {
                                    maxUpToValue = promoLvl.UptoValue;
                                    promotionLevel = promoLvl;
                                }
                            }

                            if (promotionLevel != null)
                            {
                                lstFreeBee.Add(new FreeBeeInfo(promotionLevel.FreeItemID.ToString(), promotionLevel.OfferValue, 100, 0, LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            }
                            break;
                        // One entry per promoted row with a mapped free item, valued at the chosen
                        // tier's OfferValue.
                        case LANRERIAPromoOffer.OfferIndividualItemWiseFixAmount:
                            if (!LANRERIAValidateData.IsNotValidDataSet(promotion.dsItemWiseFreeItem))
                            {
                                foreach (clsGridRow gRow in grdRows)
                                {
                                    Guid itemID = LANRERIAConvert.ToGuid(gRow.gridRow.Item.id);
                                    Guid freeItemID = LANRERIAConvert.ToGuid(LANRERIAApplicationMethod.GetColumnValue(promotion.dsItemWiseFreeItem, "ItemID", itemID.ToString(), "FreeItemID", ""));
                                    if (freeItemID == Guid.Empty)
                                    {
                                        continue;
                                    }

                                    lstFreeBee.Add(new FreeBeeInfo(freeItemID.ToString(), promoLevel.OfferValue, 100, 0, LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                }
                            }
                            break;
                        case LANRERIAPromoOffer.OfferIndividualItemWisePerentage:
                            if (!LANRERIAValidateData.IsNotValidDataSet(promotion.dsItemWiseFreeItem))
                            {
                                foreach (clsGridRow gRow in grdRows)
                                {
                                    Guid itemID = LANRERIAConvert.ToGuid(gRow.gridRow.Item.id);
                                    DataRow dr = LANRERIAApplicationMethod.GetRow(promotion.dsItemWiseFreeItem, "ItemID", itemID.ToString());
                                    if (dr == null || LANRERIAConvert.ToGuid(dr["FreeItemID"]) == Guid.Empty)
                                    {
                                        continue;
                                    }

                                    lstFreeBee.Add(new FreeBeeInfo(LANRERIAConvert.ToGuid(dr["FreeItemID"]).ToString(), promoLevel.OfferValue, LANRERIAConvert.ToDouble(dr["DiscountRate"]), LANRERIAConvert.ToDouble(dr["DiscountValue"]), LANRERIAFreeBeeType.Item, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                                }
                            }
                            break;
                        // One Point entry with the tier's value.
                        case LANRERIAPromoOffer.ItemWisePointValue:
                            lstFreeBee.Add(new FreeBeeInfo(Guid.Empty.ToString(), promoLevel.OfferValue, 100, 0, LANRERIAFreeBeeType.Point, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            break;
                        case LANRERIAPromoOffer.FreeItemWithFixAmount:
                            lstFreeBee.Add(new FreeBeeInfo(promoLevel.FreeItemID.ToString(), promoLevel.OfferValue, 100, 0, LANRERIAFreeBeeType.Amount, Guid.Empty.ToString(), promotion.CampaignID.ToString(), promotion.PromotionID.ToString(), 0, 0, 0));
                            break;
                    }
                    break;
            }
            // Reached when the condition and offer were handled, including offer values that match
            // no case and change nothing.
            return true;
        }

        /// <summary>
        /// Seeds the variable table used by the billing formulas: SQ is quantity, GQ and PQ are the
        /// pack quantities, MV is MRP, and each charge with an alias adds that alias with the row's
        /// current amount. IV and SV start at 0 for the caller to fill. Add throws on a duplicate
        /// key, so aliases must be unique and differ from these six names.
        /// </summary>
        private static void UpdateCalculationAmount(LANRERIAWebDocItemDetail gridRow, Dictionary<string, double> Values)
        {
            Values.Add("SQ", gridRow.DocQty);
            Values.Add("IV", 0);
            Values.Add("SV", 0);
            Values.Add("GQ", gridRow.GPackQty);
            Values.Add("PQ", gridRow.PackQty);
            Values.Add("MV", gridRow.MRP);

            // Requires m_dicBillingSetup to be set; ApplyPromotion loads it before any promotion
            // runs.
            foreach (LANRERIAMiscCharges mischarges in m_dicBillingSetup.Keys)
            {
                if (string.IsNullOrWhiteSpace(m_dicBillingSetup[mischarges].Alias))
                {
                    continue;
                }

                // Exposes each charge's current amount under its alias, so a formula can refer to
                // other charges on the same row.
                Values.Add(m_dicBillingSetup[mischarges].Alias, gridRow.BillingInfo.GetAmount(mischarges));
            }
        }

        /// <summary>
        /// Adds a discount to one row and records the promotion on it. With percent set, the
        /// discount is a rate evaluated through the DiscountAmount1 billing formula; otherwise it
        /// is an amount. considerTotalQty chooses between the whole quantity and a single unit,
        /// both for the base and for the applied-unit counter.
        /// </summary>
        private static void ApplyPromotionOnRow(clsGridRow Row, double discount, bool percent, bool considerTotalQty, Guid CampaignID, Guid PromotionID)
        {
            LANRERIAWebDocItemDetail gridRow = Row.gridRow;
            double rate = LANRERIAConvert.ToDouble(gridRow.Rate);
            // Starts from the row's existing promotion discount, so repeated calls, such as one
            // per free unit, accumulate on the same row.
            double promDiscount = Math.Abs(gridRow.BillingInfo.PromDiscount1);
            Dictionary<string, double> Values = new Dictionary<string, double>();
            // The percentage path hands the calculation to the DiscountAmount1 setup formula, so
            // the result follows that charge's rounding and rate mapping.
            if (percent)
            {
                UpdateCalculationAmount(gridRow, Values);
                if (considerTotalQty)
                {
                    // The item value is the whole line (rate × quantity) or one unit's rate: with
                    // rate 50 and quantity 4 it is 200 or 50.
                    Values["IV"] = rate * gridRow.DocQty;
                }
                else
                {
                    Values["IV"] = rate;
                }
                // SV and MV are replaced with the same base, so formulas using any of IV, SV or MV
                // all see the value being discounted.
                Values["SV"] = Values["IV"];
                Values["MV"] = Values["IV"];

                // GetAmount returns 0 when the billing setup has no DiscountAmount1 entry, and
                // then no percentage discount is added.
                promDiscount += GetAmount(LANRERIAMiscCharges.DiscountAmount1, discount, Values);
                gridRow.BillingInfo.PromDiscount1Percent = discount;
            }
            else
            {
                // The amount path adds the fixed value per unit times quantity, or once: 15 off
                // with quantity 2 adds 30.
                if (considerTotalQty)
                {
                    promDiscount += gridRow.DocQty * discount;
                }
                else
                {
                    promDiscount += discount;
                }

                // Converts the accumulated amount back to a percentage of the row's Amount, for
                // example 100 off 500 is 20. With an Amount of 0 the double division yields
                // infinity or NaN rather than throwing.
                gridRow.BillingInfo.PromDiscount1Percent = (promDiscount / gridRow.Amount) * 100;
            }
            // The discount is stored as a negative figure, whatever the sign of the accumulated
            // value.
            gridRow.BillingInfo.PromDiscount1 = (-1 * Math.Abs(promDiscount));

            // Stamps the row with the campaign that last discounted it; a later promotion from
            // another campaign overwrites the name and ID.
            if (m_dicCampaign.ContainsKey(CampaignID))
            {
                gridRow.POSInfo.Campaign.name = m_dicCampaign[CampaignID].Name;
                gridRow.POSInfo.Campaign.id = CampaignID.ToString();
            }

            // PromotionApplied may be null after ClearPromotion, so the list is created on first
            // use.
            if (gridRow.POSInfo.PromotionApplied == null)
            {
                gridRow.POSInfo.PromotionApplied = new List<clsPromotionInfo>();
            }
            clsPromotionInfo promoInfo = new clsPromotionInfo();
            promoInfo.CampaignID = CampaignID;
            promoInfo.PromotionID = PromotionID;
            promoInfo.PromotedDiscounted = 1;

            gridRow.POSInfo.PromotionApplied.Add(promoInfo);

            // A single-unit call adds one to the applied count, while a whole-quantity call sets
            // it to DocQty. The threshold loops compare this count with DocQty to decide when to
            // drop a row.
            if (!considerTotalQty)
            {
                gridRow.POSInfo.PromotionAppliedValue = gridRow.POSInfo.PromotionAppliedValue + 1;
            }
            else
            {
                gridRow.POSInfo.PromotionAppliedValue = gridRow.DocQty;
            }
        }

        /// <summary>
        /// Returns the charge amount for the given rate, or 0 when the setup has no such charge.
        /// Without rate mapping the rate is returned unchanged. With mapping, the formula's base is
        /// taken as a percentage, as a tax-style share of a rate-inclusive base, or multiplied by
        /// the rate. The rounded result is written back into Values under the charge's alias.
        /// </summary>
        private static double GetAmount(LANRERIAMiscCharges charges, double rate, Dictionary<string, double> Values)
        {
            // The null check lets callers use this before the billing setup is loaded; the result
            // is then 0.
            if (m_dicBillingSetup == null || !m_dicBillingSetup.ContainsKey(charges))
            {
                return 0;
            }
            // Evaluates the charge's Calculation expression with the variables built by
            // UpdateCalculationAmount, producing the base the rate applies to.
            double dMiscAmt = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(m_dicBillingSetup[charges].Calculation, Values));
            double dAmount = 0;
            // With no rate mapping the passed rate is the amount itself, so the formula result is
            // not used.
            if (m_dicBillingSetup[charges].RateMappingOn == LANRERIABillSetupRateMapping.None)
            {
                dAmount = rate;
            }
            else
            {
                if (m_dicBillingSetup[charges].QtyAmount == LANRERIAQuantityAmount.Percentage)
                {
                    // The inclusive form extracts the charge already contained in the base: base
                    // 110 at rate 10 gives 110 / 1.1 × 0.1 = 10.
                    if (m_dicBillingSetup[charges].InclusiveInRate == true)
                    {
                        dAmount = (dMiscAmt / (1 + (rate / 100))) * (rate / 100);
                    }
                    else
                    {
                        // The exclusive form takes rate percent of the base: 200 at 10 gives 20.
                        dAmount = dMiscAmt * rate / 100;
                    }
                }
                else
                {
                    // A non-percentage charge is the base times the rate, for example 3 × 5 = 15.
                    dAmount = dMiscAmt * rate;
                }
            }
            // Rounds by the charge's RoundOff setting, passed on as its enum value.
            dAmount = LANRERIAConvert.ToLANRERIARound(dAmount, m_dicBillingSetup[charges].RoundOff.GetHashCode());
            // Writing the result back under the alias lets a formula evaluated later with the same
            // dictionary see the new amount.
            if (Values.ContainsKey(m_dicBillingSetup[charges].Alias))
            {
                Values[m_dicBillingSetup[charges].Alias] = dAmount;
            }

            return dAmount;
        }

        /// <summary>
        /// Turns every queued free-bee entry into a new bill row typed MisCharges and appends it to
        /// the grid, in queue order. Entries whose item cannot be loaded from the item master are
        /// skipped.
        /// </summary>
        private static void TransferFreePromoInGrid(APIExtendedData apiData, LANRERIAMenuMaster VType, List<FreeBeeInfo> lstFreeBee, List<LANRERIAWebDocItemDetail> ItemDetail, out string strErrorInfo)
        {
            strErrorInfo = "";
            // The cash-back item gets a minimum quantity of 1 below, so it is looked up once
            // before the loop.
            Guid freeBeeItem = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).POSCashBackItem);
            foreach (FreeBeeInfo freeBee in lstFreeBee)
            {
                // The entry's item name is taken from the item master, and its group, sub-group
                // and inventory unit are copied onto the new row.
                LANRERIAWebItemMasterInfo itemData = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, freeBee.Item.id, out strErrorInfo);
                if (itemData == null)
                {
                    continue;
                }
                freeBee.Item.name = itemData.CommonInfo.Name;
                LANRERIAWebDocItemDetail docItemDetail = new LANRERIAWebDocItemDetail();
                docItemDetail.ItemUIProperty.ItemGroup.SetValue(itemData.Group);
                docItemDetail.ItemUIProperty.ItemSubGroup.SetValue(itemData.SubGroup);
                docItemDetail.Item = freeBee.Item.Clone();
                docItemDetail.ItemUIProperty.InventoryUnit.SetValue(itemData.Properties.InventoryUnit);
                docItemDetail.DocUnit.SetValue(itemData.Properties.InventoryUnit);
                // The MisCharges row type lets ClearPromotion identify and remove these rows on
                // the next run.
                docItemDetail.POSInfo.POSRowType = FCAPOSRowType.MisCharges;
                // For the cash-back item a zero quantity becomes 1; other items take the entry's
                // quantity as it is, even when zero.
                if (LANRERIAConvert.ToGuid(freeBee.Item.id) == freeBeeItem)
                {
                    docItemDetail.DocQty = freeBee.Qty;
                    if (docItemDetail.DocQty == 0)
                    {
                        docItemDetail.DocQty = 1;
                    }
                }
                else
                {
                    docItemDetail.DocQty = freeBee.Qty;
                }

                // Rows are appended after all existing rows, so the discounted rows keep their
                // positions.
                ItemDetail.Add(docItemDetail);
            }
        }

        /// <summary>
        /// Sends dataString as a UTF-8 JSON body in a POST to a fixed HTTPS endpoint and returns
        /// the response body as text. On any exception it returns an empty string and sets error to
        /// a fixed prefix plus the exception message; otherwise error stays empty.
        /// </summary>
        internal static string postDataBajajFinDocUpload(string dataString, out string error)
        {
            string URI = "https://bfl-api-dev.azure-api.net/POSISDDocsUploadWS/SubmitDocument";

            string data = string.Empty;
            WebResponse response = null;
            Stream dataStream = null;
            error = "";
            try
            {
                // ServicePointManager.SecurityProtocol is process-wide, so this also switches
                // every later HttpWebRequest in the process to TLS 1.2 only.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                Byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(dataString);

                WebRequest request = WebRequest.Create(URI);
                // Timeout is in milliseconds, so 30000 is 30 seconds; it covers getting the
                // request stream and the response.
                request.Timeout = 30000;
                request.Method = "POST";
                request.ContentType = "application/json";
                request.ContentLength = byteArray.Length;
                request.Headers.Add("Ocp-Apim-Subscription-Key", "YOUR_SUBSCRIPTION_KEY");

                // ContentLength must be set before the request stream is opened and must equal the
                // number of bytes written next.
                dataStream = request.GetRequestStream();

                dataStream.Write(byteArray, 0, byteArray.Length);

                dataStream.Close();

                // A non-success HTTP status makes GetResponse throw a WebException, which the
                // catch below turns into the error text.
                response = request.GetResponse();

                // data is assigned only after the whole body has been read, so a failure while
                // reading leaves it empty.
                if (response != null)
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            data = reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The response text is not kept on failure; only the exception message is
                // returned, through error.
                error = "Bajaj Fin API Doc Upload: " + ex.Message;
            }
            finally
            {
                // Closing the response releases the connection on both the success and the failure
                // path.
                if (response != null)
                {
                    response.Close();
                }
            }

            // Runs after success and failure alike, logging the response text, which is empty
            // after a failure, with the Error entry type.
            LANRERIAMessageLogger.LogMessage("Bajaj Fin API Doc Upload Exception : ", data, System.Diagnostics.EventLogEntryType.Error);
            return data;
        }

        /// <summary>
        /// Pairs a bill row with the values its item set assigns to it; the same bill row can sit
        /// inside wrappers of both the promoted and the discounted lists at once.
        /// </summary>
        class clsGridRow
        {
            /// <summary>
            /// A reference to the bill row itself, so discounts written through a wrapper land on
            /// the bill.
            /// </summary>
            internal LANRERIAWebDocItemDetail gridRow = null;
            /// <summary>
            /// Per-row values from the matched item-set row, used by DistributeFreePercent,
            /// FreeAmount and ItemPointValue; they stay 0 for the default and All sets.
            /// </summary>
            internal double discountRate = 0;
            internal double discountAmount = 0;
            internal double pointValue = 0;
        }
    }
}
