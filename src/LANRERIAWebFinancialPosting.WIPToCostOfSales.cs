/*
 * Builds extra ledger posting rows that move work-in-progress and unbilled-revenue balances to
 * cost of sales for a service-vertical division, and adds them to the posting list the caller
 * passes in. Two helpers turn project, work-order, site and activity identifiers into quoted,
 * comma-separated GUID lists, which are spliced into query filter conditions.
 * ExtraPostingWIPToCOS_Service works line by line. It queries balances once for the lines'
 * attribute combinations, then draws down a running balance keyed by the four attributes.
 * ExtraPostingWIPToCOS reverses each returned balance row as a pair of opposite entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using static LANRERIAIntUtility.LANRERIAApplicationClass;


namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {
        /// <summary>
        /// Generates a comma-separated list of distinct, non-empty IDs from the specified attribute in each item detail.
        /// </summary>
        /// <param name="ItemDetail">The collection of item details to extract IDs from.</param>
        /// <param name="Column">The attribute column to extract IDs from.</param>
        /// <returns>A comma-separated string of distinct IDs.</returns>
        private static string GetDistinctIDsFromGridColumn(List<LANRERIAWebDocItemDetail> ItemDetail, ItemEnumGrid Column)
        {
            // Accumulates "'id'," fragments across items; the trailing comma is removed after the
            // loop.
            string ids = string.Empty;

            foreach (var item in ItemDetail)
            {
                string id = string.Empty;
                // Column picks one of the four attribute slots. Any other enum value leaves id
                // empty, so every item is skipped and the result is empty.
                switch (Column)
                {
                    case ItemEnumGrid.ProjectID:
                        id = item.ItemSDAttributes.Attribute1.id;
                        break;
                    case ItemEnumGrid.WorkOrderID:
                        id = item.ItemSDAttributes.Attribute2.id;
                        break;
                    case ItemEnumGrid.SiteID:
                        id = item.ItemSDAttributes.Attribute3.id;
                        break;
                    case ItemEnumGrid.ActivityID:
                        id = item.ItemSDAttributes.Attribute4.id;
                        break;
                }

                Guid parsedID;
                // Skips blank, non-GUID and already-listed ids. Duplicates are found by searching
                // the accumulated string, so items with ids A, A and "x" produce just "'A'".
                if (string.IsNullOrWhiteSpace(id) || !Guid.TryParse(id, out parsedID) || ids.Contains(id)) continue;

                // Each id is single-quoted so the result can be placed directly inside an SQL IN
                // (...) list.
                ids += "'" + id + "',";
            }

            // An empty result tells the caller to add no filter for this attribute at all.
            if (string.IsNullOrWhiteSpace(ids))
                return string.Empty;

            // Remove the trailing comma
            ids = ids.Remove(ids.Length - 1);
            // Example: two items with G1 and G2 build "'G1','G2',", and removing the last
            // character gives "'G1','G2'".
            return ids;
        }

        /// <summary>
        /// Rebuilds a comma-separated list of quoted IDs, keeping only entries that are GUIDs; empty entries become Guid.Empty.
        /// </summary>
        /// <param name="ids">The comma-separated list of IDs.</param>
        /// <returns>A comma-separated string of quoted GUIDs, or an empty string when the list is empty.</returns>
        private static string GetGuidIDList(string ids)
        {
            // Blank input returns empty, so the caller adds no IN clause for that attribute.
            if (string.IsNullOrWhiteSpace(ids)) return string.Empty;

            List<string> parsedIDs = new List<string>();
            foreach (string part in ids.Split(','))
            {
                // Spaces and single quotes are trimmed from each piece, so both a,b and 'a','b'
                // inputs are accepted.
                string id = part.Trim().Trim('\'').Trim();
                Guid parsedID;
                // An empty piece (as in "a,,b" or a trailing comma) becomes Guid.Empty, so rows
                // with an empty attribute still match. A non-empty piece that is not a GUID is
                // dropped.
                if (id.Length == 0) parsedID = Guid.Empty;
                else if (!Guid.TryParse(id, out parsedID)) continue;
                // Re-formatting through Guid writes the id in the standard lowercase hyphenated
                // form, whatever casing or braces the input used.
                parsedIDs.Add("'" + parsedID + "'");
            }

            // If every piece was dropped as invalid, the list becomes the single empty GUID rather
            // than empty. The caller then still adds an IN clause, one that matches only
            // empty-GUID attributes.
            if (parsedIDs.Count == 0) parsedIDs.Add("'" + Guid.Empty + "'");
            // Example: " 'g1' , , x" gives the quoted g1 followed by the quoted empty GUID; x is
            // discarded.
            return string.Join(",", parsedIDs);
        }

        /// <summary>
        /// Performs extra postings to move the WIP amount to cost of sales (COS) for Service businesses.
        /// </summary>
        /// <param name="apiData">The API data containing user and company information.</param>
        /// <param name="VType">The type of voucher being posted.</param>
        /// <param name="VDate">The date of the voucher.</param>
        /// <param name="currencyID">The currency ID for the voucher.</param>
        /// <param name="ConvRate">The conversion rate.</param>
        /// <param name="ItemDetail">The item details of the voucher.</param>
        /// <param name="lstPosting">The list of posting information to which the posting entries are to be added.</param>
        /// <param name="WIPLedger">The WIP ledger information.</param>
        /// <param name="BillingInfo">The billing information of the voucher.</param>
        /// <param name="serviceInOutType">The service in-out type.</param>
        /// <param name="CurrentVID">The current voucher ID.</param>
        /// <param name="strErrorInfo">Outputs any error information.</param>
        private static void ExtraPostingWIPToCOS_Service(APIExtendedData apiData, LANRERIAMenuMaster VType, DateTime VDate, Guid currencyID, double ConvRate, List<LANRERIAWebDocItemDetail> ItemDetail,
            List<FinPostingInfo> lstPosting, LANRERIALedger WIPLedger, LANRERIAWebBillingCharges BillingInfo, LANRERIAServiceInOutType serviceInOutType,
            Guid CurrentVID, out string strErrorInfo)
        {
            // Each lookup below overwrites strErrorInfo, so the value the caller sees comes from
            // the last call made.
            strErrorInfo = string.Empty;
            FCANCompanyDivisionSetup DivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            // A setup error ends the method before anything is added to lstPosting.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            // Returns when sub-detail attributes are configured at ITEM level, and also for any
            // non-service vertical.
            if (DivSetup.Inventory.SetItemSubDetailAttributeAtLevel == LANRERIAItemPropertyAtLevel.ITEM) return;
            if (DivSetup.General.BusinessVertical != LANRERIABusinessVertical.SERVICE) return;
            // DefultAccount is indexed directly below, so every default-ledger key used here must
            // be present or the lookup throws KeyNotFoundException.
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> DefultAccount = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strErrorInfo);

            // Only these five voucher types go on; every other type returns at the else branch.
            if (VType == LANRERIAMenuMaster.SalesInvoiceGST || VType == LANRERIAMenuMaster.DispatchAdviceOutGST || VType == LANRERIAMenuMaster.CustomerPurchase_ServiceLocation
                || VType == LANRERIAMenuMaster.SalesInvoiceGSTTradingDivision || VType == LANRERIAMenuMaster.DispatchAdviceSales)
            {
                // Dispatch advice out and customer purchase post only when SalesInvoiceGST does
                // not update stock, while SalesInvoiceGST posts only when it does. The transfer is
                // therefore made at one of these stages, depending on that single setting.
                if (VType == LANRERIAMenuMaster.DispatchAdviceOutGST || VType == LANRERIAMenuMaster.CustomerPurchase_ServiceLocation)
                {
                    if (LANRERIAWebGenericUtility.IsStockUpdate(apiData, LANRERIAMenuMaster.SalesInvoiceGST, out strErrorInfo)) return;
                }
                if (VType == LANRERIAMenuMaster.SalesInvoiceGST)
                {
                    if (!LANRERIAWebGenericUtility.IsStockUpdate(apiData, LANRERIAMenuMaster.SalesInvoiceGST, out strErrorInfo)) return;
                }
            }
            else
            {
                return;
            }

            // An empty currency falls back to the base currency. The posting rows below always use
            // the base currency directly.
            if (currencyID == Guid.Empty)
            {
                currencyID = LANRERIAConvert.ToGuid(DivSetup.General.BaseCurrencyID);
            }
            // A zero conversion rate is replaced with 1, so ToBaseCurrency receives a usable rate.
            if (ConvRate == 0)
            {
                ConvRate = 1;
            }

            // Debit, Credit and WIP are reused for every line through CopyFrom. Debit and Credit
            // are assigned only when a balance key is first seen, so a later line with a known key
            // keeps whatever pair was assigned last.
            LANRERIALedger Debit = new LANRERIALedger();
            LANRERIALedger Credit = new LANRERIALedger();
            LANRERIALedger WIP = new LANRERIALedger();

            // index is filled by each GetFinGridRowWith call and passed to the following
            // SetFinGridAmount.
            int index = -1;
            FinPostingInfo posting;

            #region "Get Balance 'TemporaryWIPOutLedger', 'TemporaryWIPInLedger', 'DispatchedMaterial', 'WorkInProgressLedger' Ledger Balance Query + Party Specific Sales Account"

            // LedgerBalance holds the remaining balance for each attribute combination. Lines that
            // share a combination draw it down in turn, so together they never post more than the
            // queried balance.
            Dictionary<string, double> LedgerBalance = new Dictionary<string, double>();
            string condition = string.Empty;
            //Project, SubProject, Site, Acitivity Filter
            string distinctIDs = GetDistinctIDsFromGridColumn(ItemDetail, ItemEnumGrid.ProjectID);
            if (!string.IsNullOrWhiteSpace(distinctIDs))
            {
                condition += " And EtTransactionMaster.GLAttribID1 IN (" + distinctIDs + ") ";
            }
            distinctIDs = GetDistinctIDsFromGridColumn(ItemDetail, ItemEnumGrid.WorkOrderID);
            if (!string.IsNullOrWhiteSpace(distinctIDs))
            {
                condition += " And EtTransactionMaster.GLAttribID2 IN (" + distinctIDs + ") ";
            }
            distinctIDs = GetDistinctIDsFromGridColumn(ItemDetail, ItemEnumGrid.SiteID);
            if (!string.IsNullOrWhiteSpace(distinctIDs))
            {
                condition += " And EtTransactionMaster.GLAttribID3 IN (" + distinctIDs + ") ";
            }
            distinctIDs = GetDistinctIDsFromGridColumn(ItemDetail, ItemEnumGrid.ActivityID);
            if (!string.IsNullOrWhiteSpace(distinctIDs))
            {
                condition += " And EtTransactionMaster.GLAttribID4 IN (" + distinctIDs + ") ";
            }

            // The current voucher's own transactions are excluded, so re-posting it does not count
            // its earlier entries as balance.
            condition += " And EtTransactionMaster.VID<>'" + LANRERIAConvert.ToGuid(CurrentVID) + "'";

            // Parameters are the voucher date, the WIP cost-of-sales, unbilled cost-of-sales and
            // dispatched-material ledger ids, then the built condition.
            DataSet dsBalance = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectLedgerBalanceForUnbilledAndProvision, apiData.db_name,
                new object[] { VDate, DefultAccount[LANRERIADefaultLedger.WorkInProgressCostOfSales].Ledger.id, DefultAccount[LANRERIADefaultLedger.UnbilledRevenueCostOfSales].Ledger.id,
                DefultAccount[LANRERIADefaultLedger.DispatchedMaterial].Ledger.id, condition }, true, out strErrorInfo, true);

            // A query error or an empty data set means no extra postings at all.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            if (LANRERIAValidateData.IsNotValidDataSet(dsBalance)) return;
            #endregion

            #region Posting WIP and UnBilled to Cost of Sales.
            List<CommonAttribute> attributeList = null;

            //foreach Item Detail
            foreach (LANRERIAWebDocItemDetail item in ItemDetail)
            {
                // amount is the base-currency value to move for this line; zero means the line is
                // skipped.
                double amount = 0;

                switch (VType)
                {
                    case LANRERIAMenuMaster.SalesInvoiceGST:
                    case LANRERIAMenuMaster.DispatchAdviceOutGST:
                    case LANRERIAMenuMaster.CustomerPurchase_ServiceLocation:
                        // Invoice-type vouchers consider only lines whose posting GL is the
                        // UnbilledRevenue_CO ledger.
                        if (LANRERIAConvert.ToGuid(item.LineLevelPostingGL.PostingGL.id) != LANRERIAConvert.ToGuid(DefultAccount[LANRERIADefaultLedger.UnbilledRevenue_CO].Ledger.id))
                        {
                            continue;
                        }
                        WIP.CopyFrom(DefultAccount[LANRERIADefaultLedger.UnbilledRevenue]);
                        // Sale value from GetSalePurchaseValue (with both tax modes), converted to
                        // base currency at ConvRate.
                        amount = LANRERIAConvert.ToBaseCurrency(GetSalePurchaseValue(apiData, VType, item, BillingInfo, out strErrorInfo, LANRERIATaxInclusiveExclusive.BOTH), ConvRate);
                        break;
                    case LANRERIAMenuMaster.DispatchAdviceSales:
                        WIP.CopyFrom(DefultAccount[LANRERIADefaultLedger.WorkInProgress]);
                        // Dispatch advice sales values the line at stock quantity times rate, e.g.
                        // 5 × 120 = 600.
                        amount = item.StkQty * item.Rate;
                        break;
                    default:
                        // Reached only by SalesInvoiceGSTTradingDivision among the accepted types:
                        // stock quantity times item cost price.
                        WIP.CopyFrom(DefultAccount[LANRERIADefaultLedger.WorkInProgress]);
                        amount = item.StkQty * item.ItemCostPrice;
                        break;
                }

                if (amount == 0) continue;

                //Dispatch document = 269
                if (VType != LANRERIAMenuMaster.DispatchAdviceSales)
                {
                    double availableAmt = 0;
                    Guid ProjectID = LANRERIAConvert.ToGuid(item.ItemSDAttributes.Attribute1.id);
                    Guid SubProjectID = LANRERIAConvert.ToGuid(item.ItemSDAttributes.Attribute2.id);
                    Guid SiteID = LANRERIAConvert.ToGuid(item.ItemSDAttributes.Attribute3.id);
                    Guid ActivityID = LANRERIAConvert.ToGuid(item.ItemSDAttributes.Attribute4.id);

                    // Filters the queried rows in memory to the line's exact four-attribute
                    // combination.
                    DataRow[] dr1 = dsBalance.Tables[0].Select("GLAttribID1 = '" + ProjectID + "'" +
                        " And GLAttribID2 = '" + SubProjectID + "'" +
                        " And GLAttribID3 = '" + SiteID + "'" +
                        " And GLAttribID4 = '" + ActivityID + "'");

                    // A line with no matching balance row gets no posting, not even the residual
                    // WIP pair.
                    if (dr1 == null || dr1.Length == 0) continue;

                    double UnbilledAmount = 0, WIPAmount = 0, drAmount = 0;
                    string key;
                    // Rows are classified by GLID: the WIP cost-of-sales balance, the unbilled
                    // cost-of-sales balance, or, for any other GL, a debit amount. If several rows
                    // share a class, the last one read wins.
                    foreach (DataRow dr in dr1)
                    {
                        //decide which type.
                        if (LANRERIAConvert.ToGuid(dr["GLID"]) == LANRERIAConvert.ToGuid(DefultAccount[LANRERIADefaultLedger.WorkInProgressCostOfSales].Ledger.id))
                        {
                            WIPAmount = LANRERIAConvert.ToDouble(dr["Amount"]);
                        }
                        else if (LANRERIAConvert.ToGuid(dr["GLID"]) == LANRERIAConvert.ToGuid(DefultAccount[LANRERIADefaultLedger.UnbilledRevenueCostOfSales].Ledger.id))
                        {
                            UnbilledAmount = LANRERIAConvert.ToDouble(dr["Amount"]);
                        }
                        else
                        {
                            drAmount = LANRERIAConvert.ToDouble(dr["DebitAmount"]);
                        }
                    }

                    // Without a positive debit amount from the third kind of row, the line is
                    // skipped entirely.
                    if (drAmount <= 0) continue;

                    #region Set How much amount is available according to 
                    if (dr1 != null && dr1.Length > 0)
                    {
                        // The party firm type comes from the first matching row. A VILLAGE party
                        // sends the residual amount to SalesOutOfScope instead of the voucher
                        // type's WIP ledger.
                        LANRERIAFirmType partyFirmType = (LANRERIAFirmType)LANRERIAConvert.ToInt32(dr1[0]["FirmType"]);
                        if (partyFirmType == LANRERIAFirmType.VILLAGE)
                        {
                            WIP.CopyFrom(DefultAccount[LANRERIADefaultLedger.SalesOutOfScope]);
                        }
                    }
                    #endregion

                    // Key format is Project|SubProject|Site|Activity, matching the combination
                    // used in the row filter above.
                    key = LANRERIAConvert.ToString(ProjectID) + "|" + LANRERIAConvert.ToString(SubProjectID) + "|" + LANRERIAConvert.ToString(SiteID) + "|" + LANRERIAConvert.ToString(ActivityID);

                    if (!LedgerBalance.ContainsKey(key))
                    {
                        // The first time a key is seen, its balance is seeded and the debit/credit
                        // pair chosen. Invoice types use the unbilled balance and unbilled
                        // ledgers; the trading-division type uses the WIP balance and WIP ledgers.
                        if (VType == LANRERIAMenuMaster.SalesInvoiceGST || VType == LANRERIAMenuMaster.DispatchAdviceOutGST ||
                            VType == LANRERIAMenuMaster.CustomerPurchase_ServiceLocation)
                        {
                            LedgerBalance.Add(key, UnbilledAmount);

                            Debit.CopyFrom(DefultAccount[LANRERIADefaultLedger.UnbilledRevenueCostOfSales]);
                            Credit.CopyFrom(DefultAccount[LANRERIADefaultLedger.UnbilledRevenue_CO]);
                        }
                        else
                        {
                            LedgerBalance.Add(key, WIPAmount);

                            Debit.CopyFrom(DefultAccount[LANRERIADefaultLedger.WorkInProgressCostOfSales]);
                            Credit.CopyFrom(DefultAccount[LANRERIADefaultLedger.WorkInProgress_CO]);
                        }
                    }

                    availableAmt = 0;

                    // Draws from the balance only when some remains and both ledgers of the pair
                    // have ids.
                    if (LedgerBalance[key] > 0 && LANRERIAConvert.ToGuid(Debit.Ledger.id) != Guid.Empty && LANRERIAConvert.ToGuid(Credit.Ledger.id) != Guid.Empty)
                    {
                        // Example: balance 1000 and a line of 600 give availableAmt 600 with 400
                        // left. A next line of 700 on the same key gets 400, the balance drops to
                        // 0, and its remaining 300 goes to the residual pair.
                        if (amount >= LedgerBalance[key])
                        {
                            availableAmt = LedgerBalance[key];
                            LedgerBalance[key] = 0;
                        }
                        else
                        {
                            availableAmt = amount;
                            LedgerBalance[key] -= amount;
                        }

                        // Debit leg of the cost-of-sales pair, in base currency, with Credit as
                        // contra ledger and the attribute list computed for the debit ledger.
                        attributeList = GetCommonAttributeList(apiData, VType, LANRERIAConvert.ToGuid(Debit.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out strErrorInfo);
                        posting = GetFinGridRowWith(lstPosting, Debit, LANRERIAConvert.ToGuid(DivSetup.General.BaseCurrencyID), attributeList, 2, out index);
                        posting.SetFinGridAmount(index, LANRERIADebitCreditMode.DEBIT, availableAmt);
                        posting.Currency.SetValue(DivSetup.General.BaseCurrencyID, DivSetup.General.BaseCurrencyName);
                        posting.ContraLedger.CopyFrom(Credit);
                        posting.SetCommonAttributeInRow(attributeList);

                        // Matching credit leg for the same availableAmt, with Debit as contra, so
                        // the pair always balances.
                        attributeList = GetCommonAttributeList(apiData, VType, LANRERIAConvert.ToGuid(Credit.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out strErrorInfo);
                        posting = GetFinGridRowWith(lstPosting, Credit, LANRERIAConvert.ToGuid(DivSetup.General.BaseCurrencyID), attributeList, 2, out index);
                        posting.SetFinGridAmount(index, LANRERIADebitCreditMode.CREDIT, availableAmt);
                        posting.Currency.SetValue(DivSetup.General.BaseCurrencyID, DivSetup.General.BaseCurrencyName);
                        posting.ContraLedger.CopyFrom(Debit);
                        posting.SetCommonAttributeInRow(attributeList);
                    }

                    // Whatever the balance did not cover goes to the WIP ledger against Credit.
                    // When no draw happened, availableAmt is 0 and the whole amount goes here.
                    if (amount - availableAmt > 0)
                    {
                        // Debit on WIP, which is the voucher type's default ledger or
                        // SalesOutOfScope for VILLAGE parties.
                        attributeList = GetCommonAttributeList(apiData, VType, LANRERIAConvert.ToGuid(WIP.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out strErrorInfo);
                        posting = GetFinGridRowWith(lstPosting, WIP, LANRERIAConvert.ToGuid(DivSetup.General.BaseCurrencyID), attributeList, 2, out index);
                        posting.SetFinGridAmount(index, LANRERIADebitCreditMode.DEBIT, amount - availableAmt);
                        posting.Currency.SetValue(DivSetup.General.BaseCurrencyID, DivSetup.General.BaseCurrencyName);
                        posting.ContraLedger.CopyFrom(Credit);
                        posting.SetCommonAttributeInRow(attributeList);

                        // Credit leg of the residual pair for the same amount, with WIP as contra.
                        attributeList = GetCommonAttributeList(apiData, VType, LANRERIAConvert.ToGuid(Credit.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out strErrorInfo);
                        posting = GetFinGridRowWith(lstPosting, Credit, LANRERIAConvert.ToGuid(DivSetup.General.BaseCurrencyID), attributeList, 2, out index);
                        posting.SetFinGridAmount(index, LANRERIADebitCreditMode.CREDIT, amount - availableAmt);
                        posting.Currency.SetValue(DivSetup.General.BaseCurrencyID, DivSetup.General.BaseCurrencyName);
                        posting.ContraLedger.CopyFrom(WIP);
                        posting.SetCommonAttributeInRow(attributeList);
                    }
                }
                else
                {
                    #region "When Dispatch One"
                    // For dispatch advice sales, the variable named Credit holds WorkInProgress_CO
                    // and receives the debit leg for the full amount, with no balance check.
                    Credit.CopyFrom(DefultAccount[LANRERIADefaultLedger.WorkInProgress_CO]);
                    attributeList = GetCommonAttributeList(apiData, VType, LANRERIAConvert.ToGuid(Credit.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out strErrorInfo);
                    posting = GetFinGridRowWith(lstPosting, Credit, LANRERIAConvert.ToGuid(DivSetup.General.BaseCurrencyID), attributeList, 2, out index);
                    posting.SetFinGridAmount(index, LANRERIADebitCreditMode.DEBIT, amount);
                    posting.Currency.SetValue(DivSetup.General.BaseCurrencyID, DivSetup.General.BaseCurrencyName);
                    posting.ContraLedger.CopyFrom(WIP);
                    posting.SetCommonAttributeInRow(attributeList);

                    // WIP (WorkInProgress) takes the matching credit for the same amount, so the
                    // pair balances.
                    attributeList = GetCommonAttributeList(apiData, VType, LANRERIAConvert.ToGuid(WIP.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out strErrorInfo);
                    posting = GetFinGridRowWith(lstPosting, WIP, LANRERIAConvert.ToGuid(DivSetup.General.BaseCurrencyID), attributeList, 2, out index);
                    posting.SetFinGridAmount(index, LANRERIADebitCreditMode.CREDIT, amount);
                    posting.Currency.SetValue(DivSetup.General.BaseCurrencyID, DivSetup.General.BaseCurrencyName);
                    posting.ContraLedger.CopyFrom(Credit);
                    posting.SetCommonAttributeInRow(attributeList);
                }
                #endregion

            }

            #endregion
        }

        /// <summary>
        /// Performs extra postings to move the WIP amount to cost of sales (COS) for Service businesses.
        /// </summary>
        /// <param name="apiData">The API data containing user and company information.</param>
        /// <param name="VType">The type of voucher being posted.</param>
        /// <param name="projectIDs">The comma-separated list of project IDs.</param>
        /// <param name="subProjectIDs">The comma-separated list of sub-project IDs.</param>
        /// <param name="siteIDs">The comma-separated list of site IDs.</param>
        /// <param name="activityIDs">The comma-separated list of activity IDs.</param>
        /// <param name="VoucherID">The voucher ID.</param>
        /// <param name="VDate">The date of the voucher.</param>
        /// <param name="lstPosting">The list of posting information to which the posting entries are to be added.</param>
        /// <param name="partyID">Party ID</param>
        /// <param name="strErrorInfo">Outputs error information, if any.</param>
        private static void ExtraPostingWIPToCOS(APIExtendedData apiData, LANRERIAMenuMaster VType, string projectIDs, string subProjectIDs,
            string siteIDs, string activityIDs, Guid VoucherID, DateTime VDate, List<FinPostingInfo> lstPosting, Guid partyID, out string strErrorInfo)
        {
            // Each lookup overwrites strErrorInfo; the caller sees the value of the last call.
            strErrorInfo = string.Empty;
            FCANCompanyDivisionSetup DivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
            // Returns when setup failed, the division is not service, or no project ids were
            // given. The project list is required; the other three lists are optional.
            if (DivSetup.General.BusinessVertical != LANRERIABusinessVertical.SERVICE || string.IsNullOrWhiteSpace(projectIDs)) return;
            // DefultAccount is indexed directly, so the _CO, counterpart and SalesOutOfScope keys
            // must all be present.
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> DefultAccount = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strErrorInfo);

            #region "Get Balance 'TemporaryWIPOutLedger', 'TemporaryWIPInLedger', 'DispatchedMaterial', 'WorkInProgressLedger' Ledger Balance Query + Party Specific Sales Account"
            // dbCrType, EntryAmount, Ledger and posting are reused for every row; index stays -1
            // throughout.
            LANRERIADebitCreditMode dbCrType = LANRERIADebitCreditMode.DEBIT;
            double EntryAmount = 0;
            FinPostingInfo posting;
            int index = -1;
            LANRERIALedger Ledger = new LANRERIALedger();
            string condition = string.Empty;
            //Project, SubProject, Site, Acitivity Filter
            projectIDs = GetGuidIDList(projectIDs);
            if (!string.IsNullOrWhiteSpace(projectIDs))
            {
                condition += " And TM.GLAttribID1 IN (" + projectIDs + ") ";
            }
            subProjectIDs = GetGuidIDList(subProjectIDs);
            if (!string.IsNullOrWhiteSpace(subProjectIDs))
            {
                condition += " And TM.GLAttribID2 IN (" + subProjectIDs + ") ";
            }
            siteIDs = GetGuidIDList(siteIDs);
            if (!string.IsNullOrWhiteSpace(siteIDs))
            {
                condition += " And TM.GLAttribID3 IN (" + siteIDs + ") ";
            }
            activityIDs = GetGuidIDList(activityIDs);
            if (!string.IsNullOrWhiteSpace(activityIDs))
            {
                condition += " And TM.GLAttribID4 IN (" + activityIDs + ") ";
            }

            // Limits the balance rows to the four clearing ledgers: WorkInProgress_CO,
            // TemporaryWIPOut_CO, TemporaryWIPIn_CO and UnbilledRevenue_CO.
            condition += " And TM.GLID IN ('" + DefultAccount[LANRERIADefaultLedger.WorkInProgress_CO].Ledger.id + "', '" +
                DefultAccount[LANRERIADefaultLedger.TemporaryWIPOut_CO].Ledger.id + "', '" +
                DefultAccount[LANRERIADefaultLedger.TemporaryWIPIn_CO].Ledger.id + "', '" +
                DefultAccount[LANRERIADefaultLedger.UnbilledRevenue_CO].Ledger.id + "') ";

            // Only transactions dated on or before the voucher date count toward the balance.
            condition += " And TM.VDate <= LANRERIA_QUERY_FORMATDATE(" + VDate + ")";
            // The voucher being posted is excluded so that its own earlier entries do not feed the
            // balance.
            condition += " And TM.VID <> '" + VoucherID + "'";

            #endregion

            #region Query to find out current fiscal year unbilled and WIP account balance
            DataSet dsBalance = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectUnBilledRevenueWIPtoCOSPosting, apiData.db_name,
                new object[] { condition }, true, out strErrorInfo, true);

            // A query error returns; an empty data set just skips the loop and posts nothing.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
            #endregion
            #region Posting WIP and UnBilled to Cost of Sales.
            // isConsumer applies only to journal vouchers whose party is VILLAGE. For other types,
            // && skips the party lookup entirely.
            bool isConsumer = (VType == LANRERIAMenuMaster.JournalVoucher &&
                LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, partyID.ToString(), out strErrorInfo).Basic.FirmType == LANRERIAFirmType.VILLAGE);
            if (!LANRERIAValidateData.IsNotValidDataSet(dsBalance))
            {
                foreach (DataRow dr in dsBalance.Tables[0].Rows)
                {
                    // A positive Amount is credited on its clearing ledger to clear it; zero or
                    // negative is debited. Example: 500 credits 500 on the row's GL, while -200
                    // debits 200.
                    dbCrType = LANRERIAConvert.ToDouble(dr["Amount"]) > 0 ? LANRERIADebitCreditMode.CREDIT : LANRERIADebitCreditMode.DEBIT;

                    // Journal vouchers clear only positive balances; rows that would be debited
                    // are skipped.
                    if (VType == LANRERIAMenuMaster.JournalVoucher && dbCrType == LANRERIADebitCreditMode.DEBIT) continue;

                    // Each clearing ledger maps to its counterpart, or to SalesOutOfScope for
                    // consumers. A GLID matching none of them leaves Ledger as set by the previous
                    // row, or empty for the first row.
                    if (LANRERIAConvert.ToGuid(dr["GLID"]) == LANRERIAConvert.ToGuid(DefultAccount[LANRERIADefaultLedger.WorkInProgress_CO].Ledger.id))
                    {
                        Ledger.CopyFrom(DefultAccount[LANRERIADefaultLedger.WorkInProgress]);
                        if (isConsumer) Ledger.CopyFrom(DefultAccount[LANRERIADefaultLedger.SalesOutOfScope]);
                    }
                    else if (LANRERIAConvert.ToGuid(dr["GLID"]) == LANRERIAConvert.ToGuid(DefultAccount[LANRERIADefaultLedger.TemporaryWIPOut_CO].Ledger.id))
                    {
                        Ledger.CopyFrom(DefultAccount[LANRERIADefaultLedger.TemporaryWIPOut]);
                        if (isConsumer) Ledger.CopyFrom(DefultAccount[LANRERIADefaultLedger.SalesOutOfScope]);
                    }
                    else if (LANRERIAConvert.ToGuid(dr["GLID"]) == LANRERIAConvert.ToGuid(DefultAccount[LANRERIADefaultLedger.TemporaryWIPIn_CO].Ledger.id))
                    {
                        Ledger.CopyFrom(DefultAccount[LANRERIADefaultLedger.TemporaryWIPIn]);
                        if (isConsumer) Ledger.CopyFrom(DefultAccount[LANRERIADefaultLedger.SalesOutOfScope]);
                    }
                    else if (LANRERIAConvert.ToGuid(dr["GLID"]) == LANRERIAConvert.ToGuid(DefultAccount[LANRERIADefaultLedger.UnbilledRevenue_CO].Ledger.id))
                    {
                        Ledger.CopyFrom(DefultAccount[LANRERIADefaultLedger.UnbilledRevenue]);
                        if (isConsumer) Ledger.CopyFrom(DefultAccount[LANRERIADefaultLedger.SalesOutOfScope]);
                    }

                    #region Posting Generate for Sales
                    // The sign has already set the side, so the amount itself is taken as
                    // absolute.
                    EntryAmount = Math.Abs(LANRERIAConvert.ToDouble(dr["Amount"]));
                    // First entry, on the row's own GL and sub-ledger. It is a new FinPostingInfo
                    // added directly, not merged into an existing row.
                    posting = new FinPostingInfo();
                    posting.Ledger.Ledger.SetValue(LANRERIAConvert.ToString(dr["GLID"]), LANRERIAConvert.ToString(dr["GLName"]));
                    posting.Ledger.Party_SubLedger.SetValue(LANRERIAConvert.ToString(dr["SLID"]), LANRERIAConvert.ToString(dr["SLName"]));
                    posting.SetFinGridAmount(index, dbCrType, EntryAmount);
                    posting.Currency.SetValue(DivSetup.General.BaseCurrencyID, DivSetup.General.BaseCurrencyName);
                    // The four ledger attributes come from the query's id and name columns for
                    // project, work order, site and activity.
                    posting.LedgerAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(dr["ProjectID"]), LANRERIAConvert.ToString(dr["ProjectName"]));
                    posting.LedgerAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(dr["WorkOrderID"]), LANRERIAConvert.ToString(dr["WorkOrderNo"]));
                    posting.LedgerAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(dr["SiteID"]), LANRERIAConvert.ToString(dr["SiteName"]));
                    posting.LedgerAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(dr["ActivityID"]), LANRERIAConvert.ToString(dr["ActivityName"]));
                    posting.ContraLedger.CopyFrom(Ledger);
                    lstPosting.Add(posting);

                    // Mirror entry on the counterpart ledger, on the opposite side for the same
                    // amount, with the row's GL as contra. Each balance row therefore yields a
                    // balanced pair.
                    posting = new FinPostingInfo();
                    posting.Ledger.CopyFrom(Ledger);
                    posting.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(dbCrType), EntryAmount);
                    posting.Currency.SetValue(DivSetup.General.BaseCurrencyID, DivSetup.General.BaseCurrencyName);
                    posting.LedgerAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(dr["ProjectID"]), LANRERIAConvert.ToString(dr["ProjectName"]));
                    posting.LedgerAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(dr["WorkOrderID"]), LANRERIAConvert.ToString(dr["WorkOrderNo"]));
                    posting.LedgerAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(dr["SiteID"]), LANRERIAConvert.ToString(dr["SiteName"]));
                    posting.LedgerAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(dr["ActivityID"]), LANRERIAConvert.ToString(dr["ActivityName"]));
                    posting.ContraLedger.Ledger.SetValue(LANRERIAConvert.ToString(dr["GLID"]), LANRERIAConvert.ToString(dr["GLName"]));
                    posting.ContraLedger.Party_SubLedger.SetValue(LANRERIAConvert.ToString(dr["SLID"]), LANRERIAConvert.ToString(dr["SLName"]));
                    lstPosting.Add(posting);
                    #endregion
                }
            }
            #endregion
        }
    }
}
