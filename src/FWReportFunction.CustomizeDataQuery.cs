/*
 * Builds the final SQL text for a web report by swapping placeholder tokens in a stored query for
 * clauses built from the report filter. CustomizeDataQuery first loads the company division setup,
 * the company info and the default ledgers. It then switches on the menu to decide which numbered,
 * lettered and date tokens to replace, and with what. A shared step after the switch fills any
 * '01/01/1753' and '01/01/1754' tokens that are still left with the From and To dates. A failure
 * loading setup or company info returns an empty string with strErrorInfo set. An exception is
 * logged, and the query is returned as far as it had been filled. GetGuidList rewrites a
 * comma-separated ID list for one report.
 */
#region SyreZa Namespaces.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel.Web;
using System.Transactions;

using MySql.Data.MySqlClient;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using FCAIntUtility; using LANRERIAIntUtility;
using DevExpress.XtraReports.UI;
using StackExchange.Redis;

#endregion

namespace SyreZa
{
    internal static partial class FWReportFunction
    {
        /// <summary>
        /// Fills the placeholder tokens in a report's query text for the given menu and report ID
        /// and returns the finished query. Each case replaces only the tokens its query carries.
        /// The date tokens left over are filled after the switch, so a case that has to put a
        /// different date in a token must do so inside its own branch.
        /// </summary>
        public static string CustomizeDataQuery(APIExtendedData apiData, LANRERIAMenuMaster menuMaster, Guid ReportID, string strQuery, LANRERIAWebReportFilter Filter, out string strErrorInfo)
        {
            // An out parameter must be assigned on every return path in C#. Setting it first
            // covers the null-filter return, the normal return and the return after the catch.
            // Later calls reuse it as their own error target, so it holds the text of whichever
            // call wrote it last.
            strErrorInfo = string.Empty;

            // With no filter there is nothing to fill, so the query is returned as it came in.
            if (Filter == null)
            {
                return strQuery;
            }

            // Everything from here runs inside one try. Any exception is logged by the catch, and
            // the method still returns strQuery with whatever replacements were made before the
            // failure. Examples are a default-ledger key missing from the dictionary, an invalid
            // DateTime built from Filter.Year and Filter.Month, or an index that Substring
            // rejects.
            try
            {

                /* Get Company Business Setup */
                FCANCompanyDivisionSetup CompanyDivisonSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
                // An error loading setup returns an empty query. The caller reads strErrorInfo.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return ""; }

                // Company info supplies the accounting period dates used below and the
                // DivisionApplicable flag that several cases check. strErrorInfo is reused as the
                // out target, so a failure here overwrites the earlier text and returns an empty
                // query in the same way as the setup check above.
                FCANCompanyInfo CompanyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return ""; }

                // strIDs is a shared buffer that many cases build their clause into before
                // replacing a token. It starts empty, and only one case runs per call. A case that
                // assigns it only for some Combo1 values therefore replaces its token with an
                // empty string for every other value, which removes the condition.
                string strIDs = string.Empty;
                Guid ID = Guid.Empty;

                // These dates may be replaced below for reports that build their own range.
                DateTime FromDate = LANRERIAConvert.ToDateTimeFromString(Filter.FromDate);
                // ToDateTimeFromString turns the filter's text dates into DateTime values.
                // FromDate and ToDate feed most of the date clauses below and the shared
                // replacement after the switch, so a case that reassigns them changes what that
                // final step writes as well.
                DateTime ToDate = LANRERIAConvert.ToDateTimeFromString(Filter.ToDate);

                // strTempIDs holds a quoted, comma-split ID list before it is wrapped in a clause.
                // strUnionPart is used only by the RG1 register. strOrderBy and strGetSelectPart
                // are chosen per report level by both the RG1 and the RG23A register cases.
                string strTempIDs = string.Empty;
                string strUnionPart = string.Empty;
                string strOrderBy = string.Empty;
                string strGetSelectPart = string.Empty;

                // PeriodStartDate and PeriodEndDate are the bounds of the company's accounting
                // period. Cases that anchor dates to the period use them, such as the
                // purchase-plan shift, the month-to-date summary, the reference-wise trial
                // balance, the balance split and the financial statements.
                DateTime PeriodStartDate = LANRERIAConvert.ToDateTimeFromString(CompanyInfo.AccountingPeriod.from_period);
                DateTime PeriodEndDate = LANRERIAConvert.ToDateTimeFromString(CompanyInfo.AccountingPeriod.to_period);

                /* Get Default Account And Party Setup */
                Dictionary<LANRERIADefaultLedger, LANRERIALedger> DefAccountsAndPartySetup = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strErrorInfo);

                // Menus with no case here have no case-specific change. Only the shared date
                // replacement after the switch touches their query. A token that no case replaces
                // stays in the returned text exactly as written.
                switch (menuMaster)
                {
                    // Both payroll summary menus take the month and year as bare integers, with no
                    // quotes. For Month 3 and Year 2024, @0 becomes 3 and @1 becomes 2024. @0 is
                    // replaced before @1.
                    case LANRERIAMenuMaster.ReportPayrollSummary:
                    case LANRERIAMenuMaster.ReportPayrollSummaryS1804:

                        strQuery = strQuery.Replace("@0", Filter.Month.ToString());
                        strQuery = strQuery.Replace("@1", Filter.Year.ToString());
                        break;

                    case LANRERIAMenuMaster.ReportBankRegister:

                        // Single quotes are doubled so the bank value stays inside its SQL string
                        // literal.
                        string strBankValue = (Filter.MiscTextBox4 ?? string.Empty).Replace("'", "''");
                        // The bank text is compared with either of the first two multi-detail
                        // values of IME. An empty MiscTextBox4 still adds the clause, which then
                        // compares both columns with an empty string.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And (IME.MultiDetValue1 = '" + strBankValue + "' OR IME.MultiDetValue2 = '" + strBankValue + "')");
                        break;

                    case LANRERIAMenuMaster.ReportDocumentListing:
                        // Builds extra empty columns named after enum members and places them at
                        // FCA_REPORT_PARAM2. Each fragment starts with a comma, so the token must
                        // follow an existing select column. For two members X and Y the text is
                        // ",'' as X,'' as Y".
                        string strDocSetupType = string.Empty;
                        // The report ID is compared as text. Guid.ToString gives the lowercase
                        // hyphenated form, so the literal must be written in the same form to
                        // match.
                        if (ReportID.ToString() == "c93e7367-f7ce-45b5-a685-76890c29c055")
                        {
                            // The foreach unboxes each enum value as int, which needs the enum's
                            // underlying type to be int. Casting back to the enum then gives the
                            // member name used as the column alias.
                            foreach (int i in Enum.GetValues(typeof(LANRERIADocumentSetupType)))
                            {
                                // All and AllMaster are skipped, as are members whose names start
                                // with UserWise_. Only the remaining setup types get a column for
                                // this report ID.
                                if (i == (int)LANRERIADocumentSetupType.All || i == (int)LANRERIADocumentSetupType.AllMaster) { continue; }
                                if (((LANRERIADocumentSetupType)i).ToString().StartsWith("UserWise_")) { continue; }
                                // Each enum member becomes an empty column named after it: the
                                // non-user-wise members for this report ID, and the user-wise
                                // members for any other.
                                strDocSetupType += ",'' as " + ((LANRERIADocumentSetupType)i); ;
                            }
                        }
                        else
                        {
                            // For any other report ID, only the members whose names start with
                            // UserWise_ get columns, so the two branches produce disjoint column
                            // sets.
                            foreach (int i in Enum.GetValues(typeof(LANRERIADocumentSetupType)))
                            {
                                if (((LANRERIADocumentSetupType)i).ToString().StartsWith("UserWise_"))
                                {
                                    strDocSetupType += ",'' as " + ((LANRERIADocumentSetupType)i); ;
                                }
                            }
                        }

                        // When no member matched, strDocSetupType stays empty and the token is
                        // removed without adding any column.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strDocSetupType);
                        break;

                    case LANRERIAMenuMaster.ReportBatchRegisterBTRM:
                        // The text box is converted to an integer before it is placed in the
                        // query.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " " + LANRERIAConvert.ToInt32(Filter.MiscTextBox1) + " ");
                        break;

                    case LANRERIAMenuMaster.ReportItemBarCodesRegister:
                        // Combo1 0 keeps items with balance left, 1 keeps those at or below zero,
                        // and any other value removes the condition. Many cases below follow this
                        // three-way pattern, each with its own pending expression in place of
                        // Balance.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And Balance > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And Balance <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportProductionOrderSizePending:

                        // Pending here is size order quantity less size allocated quantity. Combo1
                        // 0 keeps sizes still to be allocated, and 1 keeps sizes fully or
                        // over-allocated.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And SizeOrderQty - SizeAllocatedQty > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And SizeOrderQty - SizeAllocatedQty <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportProductionOrderSizePendingPacking:

                        // Same three-way choice as the case above, but pending is measured against
                        // packing advice quantity instead of allocated quantity.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And SizeOrderQty - SizePackingAdviceQty > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And SizeOrderQty - SizePackingAdviceQty <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportChequeRegister:

                        // ISNULL treats a missing pending quantity as 0, so cheques with no
                        // pending value fall into the Combo1 1 set rather than being dropped.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(PendingQty, 0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(PendingQty, 0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportMaterialAllocationDetailedCJ5:

                        // The linked quantity sums EtLinkage rows of one fixed voucher type for
                        // each requisition line. ISNULL turns "no links" into 0, so an unlinked
                        // line counts as fully pending under Combo1 0.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ReqDet.StockQty - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = 194 And ReqItemID = ReqDet.ID), 0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ReqDet.StockQty - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = 194 And ReqItemID = ReqDet.ID), 0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportPendingMaterialRequisitionList:

                        // The issued quantity sums links of the two listed voucher types against
                        // each receipt line. Pending is the line's stock quantity less that sum,
                        // with no links counted as 0.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And RecDet.StockQty - ISNULL((Select Sum(DocQty) From EtLinkage Where MRIItemID = RecDet.ID And VType IN (236, 24)), 0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And RecDet.StockQty - ISNULL((Select Sum(DocQty) From EtLinkage Where MRIItemID = RecDet.ID And VType IN (236, 24)), 0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportApparelComparativePurchasePlan:
                    case LANRERIAMenuMaster.ReportApparelComparativePurchasePlanSummary:

                        // The purchase plan is shown for the accounting period moved to
                        // Filter.Year. If the period runs 1 Apr 2023 to 31 Mar 2024 and the Year
                        // is 2025, the range becomes 1 Apr 2025 to 31 Mar 2026.
                        FromDate = new DateTime(Filter.Year, PeriodStartDate.Month, PeriodStartDate.Day);
                        // Comparing the years of the two period bounds tells a calendar-year
                        // period apart from one that crosses a year end. new DateTime throws when
                        // the day does not exist in the target year, for example 29 February moved
                        // to a non-leap year, and the catch then logs it.
                        if (PeriodEndDate.Year == PeriodStartDate.Year)
                        {
                            ToDate = new DateTime(Filter.Year, PeriodEndDate.Month, PeriodEndDate.Day);
                        }
                        else
                        {
                            // A period that ends in the next calendar year ends in Filter.Year +
                            // 1, so the moved range keeps its full length.
                            ToDate = new DateTime(Filter.Year + 1, PeriodEndDate.Month, PeriodEndDate.Day);
                        }
                        // This case replaces nothing itself. The moved FromDate and ToDate reach
                        // the query only through the shared date step after the switch.
                        break;

                    case LANRERIAMenuMaster.POPending:

                        // Credited quantity is taken from total quantity, with nulls read as 0.
                        // Combo1 0 keeps lines with any quantity still to be credited.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(A.TotalQty,0) - ISNULL(A.CreditedQty,0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(A.TotalQty,0) - ISNULL(A.CreditedQty,0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.POPendingValue:

                        // This value-based variant tests the stored pending quantity directly
                        // instead of subtracting credited from total.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(A.PendingQty,0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(A.PendingQty,0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportBOMCostWithAttributes:

                        // The text boxes are converted to integers before they are placed in the
                        // query.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM8", LANRERIAConvert.ToInt32(Filter.MiscTextBox1).ToString());
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM9", LANRERIAConvert.ToInt32(Filter.MiscTextBox2).ToString());
                        break;

                    case LANRERIAMenuMaster.ReportSalesOrderPendingWt:

                        // Pending weight is total weight less used weight, each null read as 0.
                        // Combo1 0 keeps orders with weight still to be used.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(TotalWt,0) - ISNULL(A.UsedWt,0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(TotalWt,0) - ISNULL(A.UsedWt,0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportProductionSchedulerProductionOrder:

                        // Rows with no remark date, or a date in the placeholder range, count as
                        // unscheduled. The range is written as yyyyMMdd, so the step after the
                        // switch does not take it for the From and To tokens.
                        if (Filter.Check1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And (H.RemarkDate IS NULL OR (H.RemarkDate >= '17530101' And H.RemarkDate <= '17540101'))"); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.LeaveSchedule:

                        // Unlike most cases, Combo1 0 removes the condition here. 1 keeps rows
                        // with movement today, 2 keeps rows with movement during the range, and
                        // the token is FCA_REPORT_PARAM3.
                        if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ISNULL(A.MovementToday,0) > 0 "); }
                        else if (Filter.Combo1 == 2) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ISNULL(A.MovementDuring,0) > 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportIPWise:

                        // A null pending amount counts as 0, so such rows fall in the Combo1 1
                        // set.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(A1.PendingAmount,0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(A1.PendingAmount,0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    // Misc3IDs goes through ToGuid before it is quoted into the clause. Only a
                    // single operation ID, in Guid form, is written into the literal.
                    case LANRERIAMenuMaster.ReportItemStageWise:
                        
                        // Combo1 0 filters on the operation the stage is for. Any other value
                        // filters on the operation it comes from.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And T.RITag = 1 And T.ForOperationID = '" + LANRERIAConvert.ToGuid(Filter.Misc3IDs) + "'"); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And T.RITag = 0 And T.FromOperationID = '" + LANRERIAConvert.ToGuid(Filter.Misc3IDs) + "' "); }

                        // Combo2 0 and 1 keep production order lines with RowStatus 0 or 1. Any
                        // other value keeps all lines.
                        if (Filter.Combo2 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And PODet.RowStatus = 0 "); }
                        else if (Filter.Combo2 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And PODet.RowStatus = 1 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", ""); }
                        break;

                    case LANRERIAMenuMaster.ProductionOrderStageRegister:

                        // Same RowStatus choice as the stage-wise report, but driven by Combo1 and
                        // written to FCA_REPORT_PARAM3.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And PODet.RowStatus = 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And PODet.RowStatus = 1 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportLoss:

                        // Same RowStatus choice again, this time on Combo1 and FCA_REPORT_PARAM2.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And PODet.RowStatus = 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And PODet.RowStatus = 1 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportProductionOrderTrimAccessoryDetail4:

                        // Only Combo2 and FCA_REPORT_PARAM3 are used by this report. Any
                        // FCA_REPORT_PARAM2 in its query is not touched by this case.
                        if (Filter.Combo2 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And PODet.RowStatus = 0 "); }
                        else if (Filter.Combo2 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And PODet.RowStatus = 1 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportDebitNotePending:

                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And A.Shortage - A.DebitNoteQty > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And A.Shortage - A.DebitNoteQty <= 0 "); }
                        else if (Filter.Combo1 == 2) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.LedgerBalance:
                        // The balance adds amounts on rows with DebitCredit 0 and subtracts all
                        // others. The condition is a Having clause, so the token must come after
                        // the query's Group By. Combo1 0 keeps positive balances and 1 keeps zero
                        // or negative ones.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " Having Sum(Case When TM.DebitCredit = 0 then TM.Amount else -TM.Amount end) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " Having Sum(Case When TM.DebitCredit = 0 then TM.Amount else -TM.Amount end) <= 0 "); }
                        else if (Filter.Combo1 == 2) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }

                        if (Filter.SkipZeroBalance)
                        {
                            // This relies on FCA_REPORT_PARAM2 having been replaced first. If a
                            // Having clause is already in the text, the nonzero test is joined
                            // with And; otherwise it opens its own Having. Reordering these two
                            // steps changes which form is chosen.
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM4", (strQuery.Contains("Having ") ? " And " : " Having ") + " Sum(Case When TM.DebitCredit = 0 then TM.Amount else -TM.Amount end) <> 0 ");
                        }
                        else
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM4", "");
                        }
                        break;

                    case LANRERIAMenuMaster.ReportProductionOrderAccessory:

                        // When Check1 is set, only orders with a nonzero value in any of the six
                        // _FTD quantity columns are kept. Otherwise strIDs is still empty and the
                        // token is removed.
                        if (Filter.Check1) { strIDs = " And (ISNULL(CuttingPanelQty_FTD,0) <> 0 OR ISNULL(CuttingQty_FTD,0) <> 0 OR ISNULL(HalfStitchQty_FTD,0) <> 0 OR ISNULL(StitchQty_FTD,0) <> 0 OR ISNULL(FinishQty_FTD,0) <> 0 OR ISNULL(PackedQty_FTD,0) <> 0) "; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);

                        // The RowStatus choice here is on EtProductionOrderDetail by its table
                        // name rather than on a PODet alias.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And EtProductionOrderDetail.RowStatus = 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And EtProductionOrderDetail.RowStatus = 1 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportBillNotRaised:

                        // IS NULL on TBill.ID keeps rows with no joined bill, and IS NOT NULL
                        // keeps those with one. Other Combo1 values leave strIDs empty, so the
                        // token is removed.
                        if (Filter.Combo1 == 0) { strIDs = " And TBill.ID IS NULL "; }
                        else if (Filter.Combo1 == 1) { strIDs = " And TBill.ID IS NOT NULL "; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.ReportOperationIssMatWithoutBill:

                        // Same null test on the joined requisition, with the same empty fallback.
                        if (Filter.Combo1 == 0) { strIDs = " And Req.ID IS NULL "; }
                        else if (Filter.Combo1 == 1) { strIDs = " And Req.ID IS NOT NULL "; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.ProductionOrderBalancePending:

                        // Combo1 0 filters on the order date and any other value on the expected
                        // delivery date, both inclusive between From and To. .Date drops any time
                        // part before formatting.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And SO.VDate >= convert(datetime,'" + FromDate.Date.ToString("dd/MM/yyyy") + "',103) And SO.VDate <= convert(datetime,'" + ToDate.Date.ToString("dd/MM/yyyy") + "',103) "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And EtDocumentDetailExtin.ExpectedDeliveryDate >= convert(datetime,'" + FromDate.Date.ToString("dd/MM/yyyy") + "',103) And EtDocumentDetailExtin.ExpectedDeliveryDate <= convert(datetime,'" + ToDate.Date.ToString("dd/MM/yyyy") + "',103) "); }

                        if (Filter.Combo2 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And PODet.RowStatus = 0 "); }
                        else if (Filter.Combo2 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And PODet.RowStatus = 1 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportBalanceToBeSuppliedByFC:

                        // The open or pending production-order filter applies only to the Apparel
                        // and Manufacturing business verticals. Other verticals always clear the
                        // token.
                        if (CompanyDivisonSetup.General.BusinessVertical == LANRERIABusinessVertical.Apparel || CompanyDivisonSetup.General.BusinessVertical == LANRERIABusinessVertical.Manufacturing)
                        {
                            // The document status enum values are cast to int, so the subquery
                            // compares RowStatus with numbers. Combo1 0 keeps open orders and 1
                            // keeps pending ones.
                            if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And ST.SubDetAttribID2 IN (Select Distinct OrderID From EtProductionOrderDetail Where RowStatus = " + ((int)LANRERIADocumentStatus.Open) + ") "); }
                            else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And ST.SubDetAttribID2 IN (Select Distinct OrderID From EtProductionOrderDetail Where RowStatus = " + ((int)LANRERIADocumentStatus.Pending) + ") "); }
                            else { strQuery = strQuery.Replace("FCA_REPORT_PARAM5", ""); }
                        }
                        else
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM5", "");
                        }
                        break;

                    case LANRERIAMenuMaster.ReportPODatewisePendingForTrimItems:

                        // Same date-column choice as the production order balance case: order date
                        // for Combo1 0, expected delivery date otherwise.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ODate >= convert(datetime,'" + FromDate.Date.ToString("dd/MM/yyyy") + "',103) And ODate <= convert(datetime,'" + ToDate.Date.ToString("dd/MM/yyyy") + "',103) "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ExpectedDeliveryDate >= convert(datetime,'" + FromDate.Date.ToString("dd/MM/yyyy") + "',103) And ExpectedDeliveryDate <= convert(datetime,'" + ToDate.Date.ToString("dd/MM/yyyy") + "',103) "); }

                        // The subquery keeps order lines linked to production order lines with
                        // RowStatus 0 or 1. The voucher type is the ProductionOrder enum value:
                        // GetHashCode on an int-based enum gives its number, so the filter follows
                        // the enum.
                        if (Filter.Combo2 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And OrderDetailID IN (Select EtLinkage.OrderItemID From EtLinkage LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = EtLinkage.DetailID Where EtLinkage.VType = " + LANRERIAMenuMaster.ProductionOrder.GetHashCode() + " And PODet.RowStatus = 0) "); }
                        else if (Filter.Combo2 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And OrderDetailID IN (Select EtLinkage.OrderItemID From EtLinkage LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = EtLinkage.DetailID Where EtLinkage.VType = " + LANRERIAMenuMaster.ProductionOrder.GetHashCode() + " And PODet.RowStatus = 1) "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", ""); }
                        break;

                    case LANRERIAMenuMaster.MonthwiseQuantityStatusSrule1:

                        // Misc1IDs is converted to an integer for FCA_REPORT_PARAM2. The same
                        // value is then cast to a menu for the table lookup below, so both tokens
                        // come from one input.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", LANRERIAConvert.ToInt32(Filter.Misc1IDs).ToString());
                        // Misc1IDs is read as a menu number. When no attachment table is known for
                        // it, the bill attachment table is used.
                        string strTableName = LANRERIAQueryUtility.GetTableName((LANRERIAMenuMaster)LANRERIAConvert.ToInt32(Filter.Misc1IDs), LANRERIARetrievalInfoType.Attachment);
                        if (string.IsNullOrWhiteSpace(strTableName))
                        {
                            strTableName = "EtBillFile";
                        }


                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", strTableName);
                        break;

                    case LANRERIAMenuMaster.ReportBOMVsPO:

                        // Combo1 0 keeps sales order lines whose quantity is still above the
                        // quantity linked to them by one fixed voucher type. No links count as 0.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And SODet.DocQty - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = 28 And OrderItemID = SODet.ID),0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And SODet.DocQty - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = 28 And OrderItemID = SODet.ID),0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportJobAllocationPending:

                        // Pending is the allocated quantity for the production line less the
                        // summed quantity recorded against it, each null read as 0.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL((Select AllocateQty From WDEtRodAllocationDetail Where POItemID = PrdDet.ID),0) - ISNULL((Select Sum(Qty) From WDEtWDFMSDetail Where POItemID = PrdDet.ID),0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL((Select AllocateQty From WDEtRodAllocationDetail Where POItemID = PrdDet.ID),0) - ISNULL((Select Sum(Qty) From WDEtWDFMSDetail Where POItemID = PrdDet.ID),0) <= 0  "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportTNAKeyMilestoneDetailed1:

                        // Combo2 picks whose expected dates fill the end and start column tokens:
                        // 0 company, 1 buyer and 2 vendor. The same column names then drive the
                        // milestone filters that follow.
                        if (Filter.Combo2 == 0)
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " TNA.Company_ExpEndDate ");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " TNA.Company_ExpStartDate ");
                        }
                        else if (Filter.Combo2 == 1)
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " TNA.Buyer_ExpEndDate ");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " TNA.Buyer_ExpStartDate ");
                        }
                        else if (Filter.Combo2 == 2)
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " TNA.Vendor_ExpEndDate ");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " TNA.Vendor_ExpStartDate ");
                        }

                        if (menuMaster == LANRERIAMenuMaster.ReportTNAKeyMilestoneDetailed1)
                        {
                            // The '01/01/1754' literal here is itself a date token. The shared
                            // step after the switch turns it into the To date, so Combo3 1 keeps
                            // milestones due before the To date that are not done yet or were done
                            // after their due date.
                            if (Filter.Combo3 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And TNA.ActualDate IS NULL "); }
                            else if (Filter.Combo3 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And TNA.Company_ExpEndDate < '01/01/1754' And (TNA.ActualDate IS NULL OR TNA.ActualDate > TNA.Company_ExpEndDate) "); }
                            else { strQuery = strQuery.Replace("FCA_REPORT_PARAM4", ""); }
                        }

                        strIDs = string.Empty;
                        // GetUserMasterInfo gives the signed-in user's ID as text. It is compared
                        // with the super admin ID in its ToString form.
                        string strUserID = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID;
                        Guid SuperAdminID = LANRERIAGuidConstants.DefSuperAdminID;

                        // Users other than the super admin see only styles they design. If they
                        // design none, they see only milestones they are responsible for.
                        if (strUserID != SuperAdminID.ToString())
                        {
                            // strQuery1 selects styles whose designer is the current user. A null
                            // designer is read as Guid.Empty. The same text is run once to test
                            // for rows and is then embedded as a subquery.
                            string strQuery1 = "Select MstStyle.ID as StyleID " +
                                               " From MstItem MstStyle " +
                                               " Where ISNULL(MstStyle.SKUDesignerID, '" + Guid.Empty + "') = '" + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID + "' ";

                            // The style query runs on apiData.db_name with no parameters. A query
                            // error returns an empty string, and strErrorInfo keeps that error
                            // text.
                            DataSet DSAssignedStyle = LANRERIAWebDataUtility.GetData(strQuery1, apiData.db_name, null, true, out strErrorInfo, true);
                            if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return ""; }
                            // If any style is found, the filter limits rows to those styles. If
                            // none is found, it falls back to milestones whose responsibility is
                            // the current user.
                            if (!LANRERIAValidateData.IsNotValidDataSet(DSAssignedStyle))
                            {
                                strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And MstItem.ID IN (" + strQuery1 + ") ");
                            }
                            else
                            {
                                strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And TNA.ResponsibilityID = '" + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID + "'");
                            }
                        }


                        // This clears FCA_REPORT_PARAM5 for the super admin, and for anyone else
                        // after the filter above has already used the token.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", "");

                        strIDs = string.Empty;
                        // The division filter is added only when divisions were chosen. Rows with
                        // no division or branch are kept in both filters. Doubling single quotes
                        // keeps an ID from ending the SQL literal, and splitting on commas builds
                        // the IN list.
                        if (!string.IsNullOrWhiteSpace(Filter.DivisionIDs.id)) { strIDs += " And (Ord.DivisionID IS NULL OR Ord.DivisionID IN ('" + Filter.DivisionIDs.id.Replace("'", "''").Replace(",", "','") + "') ) "; }
                        // The branch filter is always added, even when the division filter was
                        // skipped. Rows with no branch pass it whatever list is given.
                        strIDs += " And (Ord.BranchID IS NULL OR Ord.BranchID IN ('" + Filter.BranchIDs.id.Replace("'", "''").Replace(",", "','") + "') ) ";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM6", strIDs);
                        break;

                    // These three menus share the date-column choice above. Only
                    // ReportPOPendingQtyStatusMonthwise1 also gets the division and branch filter,
                    // and it takes that filter at FCA_REPORT_PARAM5 instead of FCA_REPORT_PARAM6.
                    case LANRERIAMenuMaster.ReportPOValuewiseClosingCostLorbeliaTorrezo:
                    case LANRERIAMenuMaster.ReportPOPendingQtyStatusMonthwise1:
                    case LANRERIAMenuMaster.ReportTNABufferColourWise:

                        if (Filter.Combo2 == 0)
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " TNA.Company_ExpEndDate ");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " TNA.Company_ExpStartDate ");
                        }
                        else if (Filter.Combo2 == 1)
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " TNA.Buyer_ExpEndDate ");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " TNA.Buyer_ExpStartDate ");
                        }
                        else if (Filter.Combo2 == 2)
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " TNA.Vendor_ExpEndDate ");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " TNA.Vendor_ExpStartDate ");
                        }

                        if (menuMaster == LANRERIAMenuMaster.ReportPOPendingQtyStatusMonthwise1)
                        {
                            strIDs = string.Empty;
                            if (!string.IsNullOrWhiteSpace(Filter.DivisionIDs.id)) { strIDs += " And (Ord.DivisionID IS NULL OR Ord.DivisionID IN ('" + Filter.DivisionIDs.id.Replace("'", "''").Replace(",", "','") + "') ) "; }
                            strIDs += " And (Ord.BranchID IS NULL OR Ord.BranchID IN ('" + Filter.BranchIDs.id.Replace("'", "''").Replace(",", "','") + "') ) ";
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        }

                        break;

                    case LANRERIAMenuMaster.ReportJobBalanceWithValue:

                        // Combo1 0 keeps rows with no joined B record, and 1 keeps those that have
                        // one. Other values remove the condition.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And B.ID IS NULL "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And B.ID IS NOT NULL "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportJobPODetailWithAdvance:

                        // Same presence test on the joined purchase invoice.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And PurInv.ID IS NULL "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And PurInv.ID IS NOT NULL "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportIssueAgainstJobWork:

                        // Same presence test on the joined invoice.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And Inv.ID IS NULL "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And Inv.ID IS NOT NULL "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.SalesProformaInvoiceIndicator:
                        // The three sales in-transit ledgers are read from the default-account
                        // setup. A missing ledger key throws and is caught below.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesPendingItemInTransition].Ledger.id) + "', '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesPendingClaimInTransition].Ledger.id) + "', '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesPendingClaimInTransition_Local].Ledger.id) + "') ");
                        break;

                    case LANRERIAMenuMaster.PurchaseProformaInvoiceIndicator:
                        // Same pattern as the sales indicator, using the three purchase proforma
                        // in-transit ledgers from the default-account setup.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredItemInTransitOnPurchaseProformaInvoice].Ledger.id) + "', '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredClaimsInTransitOnPurchaseProformaInvoice].Ledger.id) + "', '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredClaimsInTransitOnPurchaseProformaInvoice_Local].Ledger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredItemInTransitOnPurchaseProformaInvoice].Ledger.id) + "', '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredClaimsInTransitOnPurchaseProformaInvoice].Ledger.id) + "', '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredClaimsInTransitOnPurchaseProformaInvoice_Local].Ledger.id) + "') ");
                        break;

                    case LANRERIAMenuMaster.ReportItemListByIDs:
                        // GetGuidList rewrites each ID in the list as a parsed Guid and keeps any
                        // quotes the entry already had. The token receives the rewritten list as
                        // it is.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", GetGuidList(Filter.Misc1IDs.id));
                        break;

                    case LANRERIAMenuMaster.ReportDocumentTypeWise:

                        // Combo1 0 keeps rows with no document type, and 1 keeps those with one.
                        // Other values put a single space in place of the token.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And DocType IS NULL"); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And DocType IS Not NULL"); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " "); }
                        break;

                    case LANRERIAMenuMaster.ReportSalesOrderMultiDetailPending:

                        // The dispatched quantity sums multi-detail rows of one fixed voucher type
                        // that are linked to the same sales order line and share both multi-detail
                        // values, with nulls compared as empty strings. Pending is the line
                        // quantity less that sum.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(MD.DocQty,0) - ISNULL((Select Sum(DMD.DocQty) From EtDocumentMultiDetail DMD LEFT OUTER JOIN EtLinkage SOVsDisp ON SOVsDisp.DetailID = DMD.DocDetailID Where DMD.VType = 21 And SOVsDisp.OrderItemID = SODet.ID And ISNULL(DMD.MultiDetValue1,'') = ISNULL(MD.MultiDetValue1,'') And ISNULL(DMD.MultiDetValue2,'') = ISNULL(MD.MultiDetValue2,'') ) ,0) > 0 "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(MD.DocQty,0) - ISNULL((Select Sum(DMD.DocQty) From EtDocumentMultiDetail DMD LEFT OUTER JOIN EtLinkage SOVsDisp ON SOVsDisp.DetailID = DMD.DocDetailID Where DMD.VType = 21 And SOVsDisp.OrderItemID = SODet.ID And ISNULL(DMD.MultiDetValue1,'') = ISNULL(MD.MultiDetValue1,'') And ISNULL(DMD.MultiDetValue2,'') = ISNULL(MD.MultiDetValue2,'') ) ,0) <= 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " "); }
                        break;

                    case LANRERIAMenuMaster.ReportSalesOrderVsProductionOrder:

                        // For this report ID, pending is sales order quantity less dispatch
                        // quantity. For any other ID, Combo1 tests whether a production order line
                        // exists.
                        if (ReportID.ToString() == "d3eac8a7-a168-427b-828f-4cef0b1b0281")
                        {
                            if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(SOQty,0) - ISNULL(DispatchQty,0) > 0 "); }
                            else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And ISNULL(SOQty,0) - ISNULL(DispatchQty,0) <= 0 "); }
                        }
                        else
                        {
                            if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And PODet.ID IS NULL "); }
                            else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And PODet.ID IS NOT NULL "); }
                        }
                        // This fallback clears FCA_REPORT_PARAM2 when Combo1 matched none of the
                        // choices above.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " ");
                        break;

                    case LANRERIAMenuMaster.ReportNextDocumentPending:

                        // This report reads Combo2, not Combo1, to test whether a next document
                        // exists.
                        if (Filter.Combo2 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And NextDocID IS NULL "); }
                        else if (Filter.Combo2 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And NextDocID IS NOT NULL "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " "); }
                        break;

                    case LANRERIAMenuMaster.ReportJewelleryLotStock:

                        // Only Combo2 2 limits rows to a non-empty lot code. The clause has no
                        // leading space, so the query must already have whitespace before the
                        // token.
                        if (Filter.Combo2 == 2) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And ISNULL(JweleryLotCode,'') <> ''"); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportRequisitionToInvoiceTracking:

                        // The voucher types come from the menu enum values, so the filter follows
                        // the enum.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And ReqVsPO.VType IN (" + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() + ", " + LANRERIAMenuMaster.ImportPurchaseOrder.GetHashCode() + ")");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", "And POVsGRN.VType = " + LANRERIAMenuMaster.GoodsReceiptNote.GetHashCode());
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", "And GRNVsInv.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode());
                        break;

                    case LANRERIAMenuMaster.ReportJobRequisitionToInvoiceTracking:

                        // The job-work chain uses fixed voucher type numbers instead of enum
                        // values, in the same requisition, order, receipt and invoice order as the
                        // case above.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And ReqVsPO.VType = 70");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", "And POVsGRN.VType = 76");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", "And GRNVsInv.VType = 80");
                        break;

                    case LANRERIAMenuMaster.ReportTransactionAmountRange:

                        // An amount range of 0 to 0 means no range is applied.
                        if (Filter.FromAmount == 0 && Filter.ToAmount == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", string.Empty); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And TAmount >= " + Filter.FromAmount + " And TAmount <= " + Filter.ToAmount); }
                        break;

                    case LANRERIAMenuMaster.ReportMonthlyMovement:

                        // The To date here goes into an '01/31/1753' token, which the shared step
                        // never looks for, so it must be replaced in this case.
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.Date.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'01/31/1753'", "convert(datetime,'" + ToDate.Date.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.ReportOutstandingAsOnDate:

                        // Replacing the single date token here with the To date stops the shared
                        // step from writing the From date into it.
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + ToDate.Date.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.ReportMonthToDateSummary:

                        // The three tokens become the period start, the first day of the To month
                        // and the To date, which gives period-to-date and month-to-date ranges.
                        // '01/01/1755' is used only by this case.
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + PeriodStartDate.ToString("dd/MM/yyyy") + "',103)");
                        // Subtracting Day - 1 gives the first day of ToDate's month. For example,
                        // 17 May minus 16 days is 1 May.
                        strQuery = strQuery.Replace("'01/01/1754'", "convert(datetime,'" + ToDate.AddDays(-(ToDate.Day - 1)).ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'01/01/1755'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.RG1Register:

                        // Each level fills the columns it does not group by with empty names and
                        // Guid.Empty values, so every level returns the same column set.
                        if (ReportID == LANRERIAGuidConstants.RptDataRG1GroupLevel)
                        {
                            // Each level's Order By sorts by its grouping columns first, then by
                            // Type, VDate, RITag and VNo. The opening rows from the union carry
                            // Type 0, so they sort before rows with higher Type values in the same
                            // group.
                            strOrderBy = " Order By GroupName , GroupID,Type, VDate,RITag, VNo ";
                            strGetSelectPart = " '00000000-0000-0000-0000-000000000000' as ItemID, '' as TariffName, '00000000-0000-0000-0000-000000000000' as TarrifID, '' as SubItemName, '00000000-0000-0000-0000-000000000000' as SubItemID, '' as ItemName, '' as Item_SubGroupName, MstItemGroup.Name as Item_SubGroup_GroupName, '' as UnitName, '' as SubGroupName, '00000000-0000-0000-0000-000000000000' as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG1SubGroupLevel)
                        {
                            strOrderBy = " Order By GroupName , GroupID, SubGroupName , SubGroupID,Type, VDate,RITag, VNo ";
                            strGetSelectPart = " '00000000-0000-0000-0000-000000000000' as ItemID, '' as TariffName, '00000000-0000-0000-0000-000000000000' as TarrifID, '' as SubItemName, '00000000-0000-0000-0000-000000000000' as SubItemID, '' as ItemName, '' as Item_SubGroupName, ( MstItemSubGroup.Name + ' - ' + MstItemGroup.Name) as Item_SubGroup_GroupName, '' as UnitName, MstItemSubGroup.Name as SubGroupName, MstItemSubGroup.ID as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG1ItemTariffLevel)
                        {
                            strOrderBy = " Order By TariffName , TarrifID,Type, VDate,RITag, VNo ";
                            strGetSelectPart = " '00000000-0000-0000-0000-000000000000' as ItemID, MstItemTariff.Name as TariffName, MstItem.TarrifID, '' as SubItemName, '00000000-0000-0000-0000-000000000000' as SubItemID, '' as ItemName, '' as Item_SubGroupName, '' as Item_SubGroup_GroupName, '' as UnitName, '' as SubGroupName, '00000000-0000-0000-0000-000000000000' as SubGroupID, '' as GroupName, '00000000-0000-0000-0000-000000000000' as GroupID, ";
                        }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG1ItemLevel || ReportID == Guid.Empty)
                        {
                            // An empty report ID is treated as the item level, both here and in
                            // the link step below.
                            strOrderBy = " Order By GroupName , GroupID, SubGroupName , SubGroupID,ItemName,ItemID,Type, VDate,RITag, VNo ";
                            strGetSelectPart = " MstItem.ID as ItemID, MstItemTariff.Name as TariffName, MstItem.TarrifID, '' as SubItemName, '00000000-0000-0000-0000-000000000000' as SubItemID, MstItem.Name as ItemName, (MstItem.Name + ' - ' + MstItemSubGroup.Name) as Item_SubGroupName, ( MstItemGroup.Name + ' - ' + MstItemSubGroup.Name + ' - ' + MstItem.Name) as Item_SubGroup_GroupName, MstItemUnit.Name as UnitName,  MstItemSubGroup.Name as SubGroupName, MstItemSubGroup.ID as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG1SubItemLevel)
                        {
                            strOrderBy = " Order By GroupName , GroupID, SubGroupName , SubGroupID,ItemName,ItemID,Type, VDate,RITag, VNo ";
                            strGetSelectPart = " MstItem.ID as ItemID, MstItemTariff.Name as TariffName, MstItem.TarrifID, MstItemSub.Name as SubItemName, MstItemSub.ID as SubItemID, MstItem.Name as ItemName, (MstItem.Name + ' - ' + MstItemSubGroup.Name) as Item_SubGroupName, (MstItemGroup.Name + ' - ' + MstItemSubGroup.Name + ' - ' + MstItem.Name) as Item_SubGroup_GroupName, MstItemUnit.Name as UnitName,  MstItemSubGroup.Name as SubGroupName, MstItemSubGroup.ID as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        }

                        // This union adds one opening-balance row per group, item or tariff, using
                        // the select columns chosen above. Rows whose Opening is zero are dropped.
                        // Its '01/01/1753' token is later turned into the From date, so Opening
                        // covers only stock dated before the period.
                        strUnionPart = " UNION ALL  (Select Distinct A.*, 0 as Closing From  (Select 0 as VType,'01/01/1753' as VDate, '' as VNo, " + strGetSelectPart +
                                       " (Select Sum(Case When RITag = 0 then StockQty Else -StockQty End) From EtStockTransFile ST" +
                                       " LEFT OUTER JOIN MstItem STItem ON STItem.ID = ST.ItemID" +
                                       " LEFT OUTER JOIN MstItemSubGroup STSubGroup ON STSubGroup.ID = STItem.SubGroupID" +
                                       " Where STItem.Exisable = 1 And STItem.Category = 1 FCA_REPORT_PARAM3 FCA_REPORT_PARAM2 And VDate < '01/01/1753') as Opening," +
                                       "0 as Type,0 as Received,  0 as RITag,0 as Issued, 0 as ManufacturedQty, 0 as Qty_RemovalWithDuty, 0 as AssValue_RemovalWithDuty, 0 as ExciseDuty_RemovalWithDuty, 0 as AED_RemovalWithDuty, 0 as EDU_RemovalWithDuty, 0 as SCess_RemovalWithDuty," +
                                       "0 as SCessPer_RemovalWithDuty,0 as ExciseDutyPer_RemovalWithDuty,0 as AEDPer_RemovalWithDuty, 0 as EDUPer_RemovalWithDuty,0 as Qty_ExportWithoutDuty,0 as AssValue_ExportWithoutDuty,0 as CaptiveConsumption " +
                                       " From MstItem " +
                                       " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                                       " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID " +
                                       " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = MstItem.InventoryUnitID " +
                                       " LEFT OUTER JOIN MstItemTariff ON MstItemTariff.ID = MstItem.TarrifID " +
                                       " LEFT OUTER JOIN MstItemSub ON MstItemSub.ItemID = MstItem.ID " +
                                       " Where MstItem.Exisable = 1 And MstItem.Category = 1 " +
                                       " FCA_REPORT_PARAM1 ) as A Where A.Opening <> 0) ";

                        // The union and order-by are added only when the query does not begin with
                        // "Top 1" within its first 20 characters. The union is appended before the
                        // date and FCA_REPORT_PARAM3 replacements below, so its own tokens are
                        // filled as well.
                        if (!LANRERIAConvert.LeftString(strQuery.Trim(), 20).Contains("Top 1"))
                        {
                            strQuery = strQuery + strUnionPart + strOrderBy;
                        }

                        // The dd/MM/yyyy format prints no time, so a time part in FromDate or
                        // ToDate has no effect here.
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'01/01/1754'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");

                        // The opening subquery is linked to the outer row at the level the report
                        // groups by.
                        if (ReportID == LANRERIAGuidConstants.RptDataRG1ItemLevel || ReportID == Guid.Empty) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ST.ItemID = MstItem.ID "); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG1SubGroupLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And STItem.SubGroupID = MstItemSubGroup.ID "); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG1GroupLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And STSubGroup.GroupID = MstItemGroup.ID "); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG1SubItemLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ST.SubItemID = MstItemSub.ID "); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG1ItemTariffLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And STItem.TarrifID = MstItem.TarrifID "); }
                        break;

                    // Works like the RG1 register. The level's select list and sort order go into
                    // query tokens instead of a union appended here. Unlike RG1, an empty report
                    // ID matches no level.
                    case LANRERIAMenuMaster.RG23APart1Register:

                        if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1GroupLevel)
                        {
                            strOrderBy = " Order By GroupName , GroupID, Type,VDate,RITag, VNo ";
                            strGetSelectPart = " '00000000-0000-0000-0000-000000000000' as ItemID, '' as TariffName, '00000000-0000-0000-0000-000000000000' as TarrifID, '' as SubItemName, '00000000-0000-0000-0000-000000000000' as SubItemID, '' as ItemName, '' as Item_SubGroupName, MstItemGroup.Name as Item_SubGroup_GroupName, '' as UnitName, '' as SubGroupName, '00000000-0000-0000-0000-000000000000' as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1SubGroupLevel)
                        {
                            strOrderBy = " Order By GroupName , GroupID, SubGroupName , SubGroupID, Type,VDate,RITag, VNo ";
                            strGetSelectPart = " '00000000-0000-0000-0000-000000000000' as ItemID, '' as TariffName, '00000000-0000-0000-0000-000000000000' as TarrifID, '' as SubItemName, '00000000-0000-0000-0000-000000000000' as SubItemID, '' as ItemName, '' as Item_SubGroupName, ( MstItemSubGroup.Name + ' - ' + MstItemGroup.Name) as Item_SubGroup_GroupName, '' as UnitName, MstItemSubGroup.Name as SubGroupName, MstItemSubGroup.ID as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1ItemTariffLevel)
                        {
                            strOrderBy = " Order By TariffName , TarrifID, Type,VDate,RITag, VNo ";
                            strGetSelectPart = " '00000000-0000-0000-0000-000000000000' as ItemID, MstItemTariff.Name as TariffName, MstItem.TarrifID, '' as SubItemName, '00000000-0000-0000-0000-000000000000' as SubItemID, '' as ItemName, '' as Item_SubGroupName, '' as Item_SubGroup_GroupName, '' as UnitName, '' as SubGroupName, '00000000-0000-0000-0000-000000000000' as SubGroupID, '' as GroupName, '00000000-0000-0000-0000-000000000000' as GroupID, ";
                        }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1ItemLevel)
                        {
                            strOrderBy = " Order By GroupName , GroupID, SubGroupName , SubGroupID,ItemName,ItemID,Type, VDate,RITag, VNo ";
                            strGetSelectPart = " MstItem.ID as ItemID, MstItemTariff.Name as TariffName, MstItem.TarrifID, '' as SubItemName, '00000000-0000-0000-0000-000000000000' as SubItemID, MstItem.Name as ItemName, (MstItem.Name + ' - ' + MstItemSubGroup.Name) as Item_SubGroupName, (MstItem.Name + ' - ' + MstItemSubGroup.Name + ' - ' + MstItemGroup.Name) as Item_SubGroup_GroupName, MstItemUnit.Name as UnitName,  MstItemSubGroup.Name as SubGroupName, MstItemSubGroup.ID as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1SubItemLevel)
                        {
                            strOrderBy = " Order By GroupName , GroupID, SubGroupName , SubGroupID,ItemName,ItemID,SubItemName,SubItemID,Type, VDate,RITag, VNo ";
                            strGetSelectPart = " MstItem.ID as ItemID, MstItemTariff.Name as TariffName, MstItem.TarrifID, MstItemSub.Name as SubItemName, MstItemSub.ID as SubItemID, MstItem.Name as ItemName, (MstItem.Name + ' - ' + MstItemSubGroup.Name) as Item_SubGroupName, (MstItem.Name + ' - ' + MstItemSubGroup.Name + ' - ' + MstItemGroup.Name) as Item_SubGroup_GroupName, MstItemUnit.Name as UnitName,  MstItemSubGroup.Name as SubGroupName, MstItemSubGroup.ID as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        }

                        // strItemColumns takes the sub-item name from MstItemSub and the sub-item
                        // ID from ST, so the token it fills always carries item-level columns,
                        // whichever level was chosen.
                        string strItemColumns = " MstItem.ID as ItemID, MstItemTariff.Name as TariffName, MstItem.TarrifID, MstItemSub.Name as SubItemName, ST.SubItemID, MstItem.Name as ItemName, (MstItem.Name + ' - ' + MstItemSubGroup.Name) as Item_SubGroupName, (MstItem.Name + ' - ' + MstItemSubGroup.Name + ' - ' + MstItemGroup.Name) as Item_SubGroup_GroupName, MstItemUnit.Name as UnitName,  MstItemSubGroup.Name as SubGroupName, MstItemSubGroup.ID as SubGroupID, MstItemGroup.Name as GroupName, MstItemGroup.ID as GroupID, ";
                        // FCA_REPORT_PARAM4 always gets the full item-level columns.
                        // FCA_REPORT_PARAM5 and FCA_REPORT_PARAM6 get the select list and sort
                        // order for the chosen level.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", strItemColumns).Replace("FCA_REPORT_PARAM5", strGetSelectPart).Replace("FCA_REPORT_PARAM6", strOrderBy);

                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'01/01/1754'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");

                        if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1ItemLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ST.ItemID = MstItem.ID "); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1SubGroupLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And STItem.SubGroupID = MstItemSubGroup.ID "); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1GroupLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And STSubGroup.GroupID = MstItemGroup.ID "); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1SubItemLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ST.SubItemID = MstItemSub.ID "); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataRG23APart1ItemTariffLevel) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And STItem.TarrifID = MstItem.TarrifID "); }
                        break;

                    // Customer Reports.
                    case LANRERIAMenuMaster.ReportExcessDiscountReceived:

                        // Both the two-digit tokens and the one-digit tokens are replaced here.
                        // The one-digit ones are replaced after, so a longer token is not broken
                        // apart by a shorter one first.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM22", " And GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Ledger.id) + "')  And ISNULL(SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Party_SubLedger.id) + "')");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM33", " And GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Ledger.id) + "')  And ISNULL(SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Party_SubLedger.id) + "')");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM44", " And GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Ledger.id) + "')  And ISNULL(SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Party_SubLedger.id) + "')");

                        // The single-digit tokens use the TM alias, while the two-digit tokens
                        // above use bare GLID and SLID. ISNULL maps a missing sub-ledger to
                        // Guid.Empty before comparing.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Ledger.id) + "')  And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Party_SubLedger.id) + "')");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Ledger.id) + "')  And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Party_SubLedger.id) + "')");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Ledger.id) + "')  And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Party_SubLedger.id) + "')");
                        // FCA_REPORT_PARAM5 lists all three discount ledgers together and adds no
                        // sub-ledger condition.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Ledger.id) + "', '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Ledger.id) + "', '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Ledger.id) + "')");
                        break;

                    case LANRERIAMenuMaster.ReportGainLossDueToWeightChargableToCustomer:

                        // This token covers all the weight gain and loss ledgers together. The
                        // tokens after it cover each ledger or group on its own.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossCharges].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossDebited].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucher].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortDamagePurchasedDebited].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToCustomer_Local].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesWeightLossClaimWithInInvoice].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessDamageChargesCredited].Ledger.id) + "')  And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossCharges].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossDebited].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucher].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortDamagePurchasedDebited].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToCustomer_Local].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesWeightLossClaimWithInInvoice].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessDamageChargesCredited].Party_SubLedger.id) + "')");
                        // Each numbered token pairs with a lettered token for the same ledgers: 3
                        // with A, 4 with B, 5 with C and 6 with D, each for one ledger. 7 with E
                        // and 8 with F each cover a group of three ledgers.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossCharges].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossCharges].Party_SubLedger.id) + "') ");
                        // The lettered tokens repeat the filter against EtTransactionMaster for
                        // queries that do not use the TM alias.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_A", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossCharges].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossCharges].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossDebited].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossDebited].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_B", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossDebited].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossDebited].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToCustomer_Local].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToCustomer_Local].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_C", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToCustomer_Local].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToCustomer_Local].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM6", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_D", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscount].Party_SubLedger.id) + "') ");

                        // FCA_REPORT_PARAM7 groups the reduced-in-voucher, weight gain discount
                        // and in-invoice claim ledgers. FCA_REPORT_PARAM8 groups the incentive
                        // discount, short damage and excess damage ledgers.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM7", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucher].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesWeightLossClaimWithInInvoice].Ledger.id) + "')  And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucher].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesWeightLossClaimWithInInvoice].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_E", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucher].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesWeightLossClaimWithInInvoice].Ledger.id) + "')  And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucher].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscount].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesWeightLossClaimWithInInvoice].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM8", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortDamagePurchasedDebited].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessDamageChargesCredited].Ledger.id) + "')  And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortDamagePurchasedDebited].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessDamageChargesCredited].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_F", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortDamagePurchasedDebited].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessDamageChargesCredited].Ledger.id) + "')  And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscount].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortDamagePurchasedDebited].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessDamageChargesCredited].Party_SubLedger.id) + "') ");

                        break;

                    // Supplier Reports.
                    case LANRERIAMenuMaster.ReportExcessDiscountAllowed:

                        // The supplier report works like the customer one. FCA_REPORT_PARAM2
                        // covers the three supplier discount ledgers together, and tokens 3 to 5
                        // with A to C cover each ledger alone.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscountSupplier].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscountSupplier].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscountSupplier].Ledger.id) + "')  And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscountSupplier].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscountSupplier].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscountSupplier].Party_SubLedger.id) + "')");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscountSupplier].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscountSupplier].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_A", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscountSupplier].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightLossDiscountSupplier].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscountSupplier].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscountSupplier].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_B", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscountSupplier].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WeightGainDiscountSupplier].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscountSupplier].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscountSupplier].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_C", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscountSupplier].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.AgainstWeightLossIncentiveDiscountSupplier].Party_SubLedger.id) + "') ");

                        break;

                    case LANRERIAMenuMaster.ReportGainLossDueToWeightChargableToSupplier:

                        // Over its four ledgers this report pairs 3 with A, 4 with B, 5 with C and
                        // 6 with D, and FCA_REPORT_PARAM2 covers all four together.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossDebited].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucherSupplier].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossCharges].Ledger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToSupplier_Local].Ledger.id) + "')  And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossDebited].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucherSupplier].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossCharges].Party_SubLedger.id) + "',  '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToSupplier_Local].Party_SubLedger.id) + "')");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossDebited].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossDebited].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_A", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossDebited].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ExcessTransitLossDebited].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossCharges].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossCharges].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_B", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossCharges].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.ShortTransitLossCharges].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToSupplier_Local].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToSupplier_Local].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_C", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToSupplier_Local].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossDueToToleranceChargeableToSupplier_Local].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM6", " And TM.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucherSupplier].Ledger.id) + "') And ISNULL(TM.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucherSupplier].Party_SubLedger.id) + "') ");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_D", " And EtTransactionMaster.GLID IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucherSupplier].Ledger.id) + "') And ISNULL(EtTransactionMaster.SLID, '" + Guid.Empty + "') IN ('" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.WTLossReducedInVoucherSupplier].Party_SubLedger.id) + "') ");
                        break;

                    // Rate Deviation.
                    case LANRERIAMenuMaster.SalesRateDeviation:
                    case LANRERIAMenuMaster.PurchaseRateDeviation:
                        // Rate reports compare the billed and proposed rates. Discount reports
                        // compare either of the two discounts.
                        if (ReportID == LANRERIAGuidConstants.RptDataSalesRateDeviation || ReportID == LANRERIAGuidConstants.RptDataPurchaseRateDeviation) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And ISNULL(A.BillingRate,0) <> ISNULL(A.ProposedRate,0)"); }
                        else if (ReportID == LANRERIAGuidConstants.RptDataSalesDiscountDeviation || ReportID == LANRERIAGuidConstants.RptDataPurchaseDiscountDeviation) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And (ISNULL(A.BillingDiscount1,0) <> ISNULL(A.ProposedDisc1,0) OR ISNULL(A.BillingDiscount2,0) <> ISNULL(A.ProposedDisc2,0))"); }
                        break;

                    case LANRERIAMenuMaster.PaymentRegister:

                        // Each register puts one voucher type at FCA_REPORT_PARAM4 and another at
                        // FCA_REPORT_PARAM5, as single-item IN lists taken from the menu enum
                        // values.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And Header.VType IN (" + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() + ")");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And Header.VType IN (" + LANRERIAMenuMaster.GoodsReceiptNote.GetHashCode() + ")");
                        break;

                    case LANRERIAMenuMaster.ReceiptRegister:

                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And Header.VType IN (" + LANRERIAMenuMaster.SalesOrder.GetHashCode() + ")");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And Header.VType IN (" + LANRERIAMenuMaster.DeliveryAgainstOrder.GetHashCode() + ")");
                        break;

                    case LANRERIAMenuMaster.OutstandingRegister:

                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And Header.VType IN (" + LANRERIAMenuMaster.POSubmission.GetHashCode() + ")");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And Header.VType IN (" + LANRERIAMenuMaster.MaterialReceipt.GetHashCode() + ")");
                        break;

                    case LANRERIAMenuMaster.TenderOpeningRegister:
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And Header.VType IN (" + LANRERIAMenuMaster.SalesInquiry.GetHashCode() + ")");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And Header.VType IN (" + LANRERIAMenuMaster.PurchaseInquiry.GetHashCode() + ")");
                        break;

                    case LANRERIAMenuMaster.ReportBOMVsPOHierarichal:

                        // The reorder location level of the division setup decides which location
                        // column is matched to ItemLevel.MapMasterID. With no level set, both
                        // tokens are cleared.
                        if (CompanyDivisonSetup.Inventory.MinimunReorderLocationLevel == LANRERIAMinimumReOrderLevel.Branch) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ST.BranchID = ItemLevel.MapMasterID"); strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And BI.BranchID = ItemLevel.MapMasterID"); }
                        else if (CompanyDivisonSetup.Inventory.MinimunReorderLocationLevel == LANRERIAMinimumReOrderLevel.Godown) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ST.GodownID = ItemLevel.MapMasterID"); strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And BI.GodownID = ItemLevel.MapMasterID"); }
                        else if (CompanyDivisonSetup.Inventory.MinimunReorderLocationLevel == LANRERIAMinimumReOrderLevel.Division) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And ST.DivisionID = ItemLevel.MapMasterID"); strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And BI.DivisionID = ItemLevel.MapMasterID"); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", ""); strQuery = strQuery.Replace("FCA_REPORT_PARAM4", ""); }

                        // Combo1 is used as a number of days back from today's server date.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And B.VDate >= GetDate() - " + Filter.Combo1);
                        break;

                    case LANRERIAMenuMaster.ReportStockIssueNormRatio:

                        // The ratio is issue quantity over receipt quantity, taken as 0 when
                        // nothing was received. Combo1 0 keeps ratios at or below the number in
                        // MiscTextBox1, and any other value keeps those above it.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And (Case When A.InQty <> 0 then (A.OutQty / A.InQty) Else 0 End) <= " + LANRERIAConvert.ToDouble(Filter.MiscTextBox1)); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And (Case When A.InQty <> 0 then (A.OutQty / A.InQty) Else 0 End) > " + LANRERIAConvert.ToDouble(Filter.MiscTextBox1)); }
                        break;

                    case LANRERIAMenuMaster.ReportPaymentCheque:
                        // Only entries posted to the bank expenses default ledger are kept.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.BankExpenses].Ledger.id) + "'");
                        break;

                    case LANRERIAMenuMaster.ReportLedgerBalance:

                        // Combo1 0 keeps rows with no leave date, and 1 keeps rows that have one.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And LeaveDate IS NULL "); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And LeaveDate IS NOT NULL "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportOrderPending:

                        // Combo1 1 covers zero and negative pending quantities, so it is
                        // everything that is not pending.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And PendingQty > 0"); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And PendingQty <= 0"); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.ReportOrderBalance:
                    case LANRERIAMenuMaster.ReportIndentBalance:

                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And BalanceQty > 0"); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And BalanceQty <= 0"); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", ""); }
                        break;

                    case LANRERIAMenuMaster.SalesReturnAccountRegister:
                        // Each of these four account registers limits TM.GLID to one default
                        // ledger: sales return, purchase return, sales or purchase.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesReturnAccount].Ledger.id) + "'");
                        break;

                    case LANRERIAMenuMaster.PurchaseReturnAccountRegister:
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.PurchaseReturnAccount].Ledger.id) + "'");
                        break;

                    case LANRERIAMenuMaster.SalesAccountRegister:
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesAccount].Ledger.id) + "'");
                        break;

                    case LANRERIAMenuMaster.PurchaseAccountRegister:
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.PurchaseAccount].Ledger.id) + "'");
                        break;

                    case LANRERIAMenuMaster.SalesInTransitionRegister:

                        // Combo1 0, 1 and 2 each pick one of the three sales in-transit ledgers
                        // that the proforma indicator uses together. Other values leave the token
                        // in the text.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesPendingItemInTransition].Ledger.id) + "'"); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesPendingClaimInTransition].Ledger.id) + "'"); }
                        else if (Filter.Combo1 == 2) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.SalesPendingClaimInTransition_Local].Ledger.id) + "'"); }
                        break;

                    case LANRERIAMenuMaster.PurchaseInTransitionRegister:

                        // The purchase counterpart picks one of the three purchase proforma
                        // in-transit ledgers in the same way.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredItemInTransitOnPurchaseProformaInvoice].Ledger.id) + "'"); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredClaimsInTransitOnPurchaseProformaInvoice].Ledger.id) + "'"); }
                        else if (Filter.Combo1 == 2) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And TM.GLID = '" + LANRERIAConvert.ToGuid(DefAccountsAndPartySetup[LANRERIADefaultLedger.DeliveredClaimsInTransitOnPurchaseProformaInvoice_Local].Ledger.id) + "'"); }
                        break;

                    case LANRERIAMenuMaster.MappingRegister:

                        // Both names start empty and are filled through the out parameters of
                        // GetTableNameFormMappingRegister.
                        string strPartyTable = string.Empty;
                        string strLocationTable = string.Empty;
                        // Combo1 is read as a mapping type and chooses the party and location
                        // tables that replace the default subqueries.
                        GetTableNameFormMappingRegister((LANRERIAMappingType)Filter.Combo1, out strPartyTable, out strLocationTable);
                        // These literal subqueries must match the query text exactly, or they are
                        // left in place.
                        strQuery = strQuery.Replace("(Select * From MstBusinessPartner)", strPartyTable);
                        strQuery = strQuery.Replace("(Select * From MstBranchWarehouse Where MasterType = 1022)", strLocationTable);
                        break;

                    case LANRERIAMenuMaster.ReportDateRangeActivity:

                        // This report does its own From and To replacement, with the same text the
                        // shared step would write.
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'01/01/1754'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.PayrollMonthAttendance:

                        // The payroll month period depends on Month, Year and Combo1, and it
                        // replaces the generic From and To dates for this report.
                        LANRERIAPeriod PayrollPeriod = GetPayrollMonthPeriod(Filter.Month, Filter.Year, Filter.Combo1);
                        // The tokens are used up here, so the shared step finds nothing left to
                        // replace, and the filter's own From and To dates are not used.
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + PayrollPeriod.FromDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'01/01/1754'", "convert(datetime,'" + PayrollPeriod.ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.LedgerAttributeWiseAnalysis:

                        // Combo2 values 1 to 10 select the attribute column with that number, so 3
                        // gives FGLAttribID3. The value 11 selects the employee column.
                        if (Filter.Combo2 >= 1 && Filter.Combo2 <= 10) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And FGLAttribID" + Filter.Combo2 + " IS NOT NULL "); }
                        else if (Filter.Combo2 == 11) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And FEmpID IS NOT NULL "); }
                        break;

                    case LANRERIAMenuMaster.ReportAttendance:

                        // Balances are split at the accounting period start: before it, from it up
                        // to the To date, and everything up to the To date.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And TM.VDate < convert(datetime,'" + PeriodStartDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " And TM.VDate >= convert(datetime,'" + PeriodStartDate.ToString("dd/MM/yyyy") + "',103) And TM.VDate <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And TM.VDate <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        // FCA_REPORT_PARAM5 keeps settings whose effective date is on or before
                        // the To date.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And EffectiveFrom <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.ReportItemStockValueAndAging:

                        // The range is the whole calendar month that was picked. Month 2 of 2024
                        // gives 01/02/2024 to 29/02/2024.
                        FromDate = new DateTime(Filter.Year, Filter.Month, 1);
                        // AddMonths(1).AddDays(-1) gives the last day of the month, whatever its
                        // length. A Month outside 1 to 12 makes the constructor above throw, and
                        // the catch logs it.
                        ToDate = FromDate.AddMonths(1).AddDays(-1);

                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'01/31/1753'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        // FCA_REPORT_PARAM2 also limits vouchers to the chosen month and year by
                        // number, next to the two date tokens.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And Month(VDate) = " + Filter.Month + " And Year(VDate) = " + Filter.Year);
                        break;

                    case LANRERIAMenuMaster.TBReferenceWise:

                        // The two 1753 tokens here become the period start and the To date. They
                        // differ from the tokens the shared step at the end fills.
                        strQuery = strQuery.Replace("'1/2/1753'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'1/1/1753'", "convert(datetime,'" + PeriodStartDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.StockRegister:

                        // Keeps rows with a nonzero value in any of the eight quantity columns,
                        // from opening through closing.
                        string strCondition = " And (ISNULL(GPRA.OpeningQty,0) <> 0  OR ISNULL(GPRA.PurchaseQty,0) <> 0  OR ISNULL(GPRA.InterBranchReceiptQty,0) <> 0  OR ISNULL(GPRA.OtherReceiptQty,0) <> 0  OR ISNULL(GPRA.SalesQty,0) <> 0  OR ISNULL(GPRA.InterBranchIssueQty,0) <> 0  OR ISNULL(GPRA.OtherIssueQty,0) <> 0  OR ISNULL(GPRA.ClosingQty,0) <> 0) ";
                        if (Filter.SkipZeroBalance)
                        {
                            strCondition += " And ISNULL(GPRA.ClosingQty,0) <> 0 ";
                        }

                        strQuery = strQuery.Replace("FCA_REPORT_PARAM7", strCondition);
                        break;

                    case LANRERIAMenuMaster.SalesRegister:
                    case LANRERIAMenuMaster.SalesTaxRegister:

                        // Combo1 0 keeps invoices with no combined number, and 1 keeps those with
                        // one. Other values leave strIDs empty, so the token is removed.
                        if (Filter.Combo1 == 0) { strIDs = " And ISNULL(SalesInv.CombinedVNo,'') = '' "; }
                        else if (Filter.Combo1 == 1) { strIDs = " And ISNULL(SalesInv.CombinedVNo,'') <> '' "; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.SalesRegisterPartyWise:

                        // Values 2 and 3 further split combined issues by whether the joined
                        // purchase invoice also has a combined number.
                        if (Filter.Combo1 == 0) { strIDs = " And ISNULL(IssToParty.CombinedVNo, '') = '' "; }
                        else if (Filter.Combo1 == 1) { strIDs = " And ISNULL(IssToParty.CombinedVNo, '') <> '' "; }
                        else if (Filter.Combo1 == 2) { strIDs = " And ISNULL(IssToParty.CombinedVNo, '') <> '' And ISNULL(PurInv.CombinedVNo, '') = '' "; }
                        else if (Filter.Combo1 == 3) { strIDs = " And ISNULL(IssToParty.CombinedVNo, '') <> '' And ISNULL(PurInv.CombinedVNo, '') <> '' "; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.PaymentRegisterPartywise:
                    case LANRERIAMenuMaster.RecieptRegisterPartywise:

                        // Combo1 0 keeps documents with no rebate form number, and 1 keeps those
                        // with one.
                        if (Filter.Combo1 == 0) { strIDs = " And ISNULL(EtDocumentExtin.RebateFormNo,'') = '' "; }
                        else if (Filter.Combo1 == 1) { strIDs = " And ISNULL(EtDocumentExtin.RebateFormNo,'') <> '' "; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.RouteMaster:

                        // strIDs collects every route condition, and the weekday test is always
                        // added last. Each ID list is quoted by doubling single quotes and turning
                        // commas into quote-comma-quote, so "a,b" becomes 'a','b'.
                        strTempIDs = string.Empty;
                        if (!string.IsNullOrWhiteSpace(Filter.BranchIDs.id)) //--- Branch Wise.
                        {
                            // Branch, brand and route filters add up. Each one adds an Exists test
                            // on the campus mapping for that type.
                            strTempIDs = Filter.BranchIDs.id;

                            if (!string.IsNullOrWhiteSpace(strTempIDs))
                            {
                                strTempIDs = "'" + strTempIDs.Replace("'", "''").Replace(",", "','") + "'";
                                // The mapping type's enum number selects campus-to-branch rows in
                                // MapCommon, and ID1 ties them to the outer Camp row.
                                strIDs += " And Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.MstCampusBranch.GetHashCode() + " And ID2 IN (" + strTempIDs + ") and ID1 = Camp.ID) ";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(Filter.BrandIDs.id)) //--- Brand Wise.
                        {
                            strTempIDs = Filter.BrandIDs.id;

                            if (!string.IsNullOrWhiteSpace(strTempIDs))
                            {
                                strTempIDs = "'" + strTempIDs.Replace("'", "''").Replace(",", "','") + "'";
                                strIDs += " And Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.MstCampusBrand.GetHashCode() + " And ID2 IN (" + strTempIDs + ") and ID1 = Camp.ID) ";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(Filter.Misc1IDs.id)) //--- Allowed Routes.
                        {
                            strTempIDs = Filter.Misc1IDs.id;

                            if (!string.IsNullOrWhiteSpace(strTempIDs))
                            {
                                strTempIDs = "'" + strTempIDs.Replace("'", "''").Replace(",", "','") + "'";
                                strIDs += " And Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.MstCampusRoute.GetHashCode() + " And ID2 IN (" + strTempIDs + ") and ID1 = Camp.ID) ";
                            }
                        }

                        // ChkCombo1Values holds the chosen weekday indexes as a comma-separated
                        // list.
                        strTempIDs = Filter.ChkCombo1Values.id;
                        // When no weekdays are chosen, strDays stays as the letter template and is
                        // compared as it is.
                        string strDays = "ABCDEFG";
                        if (!string.IsNullOrWhiteSpace(strTempIDs))
                        {
                            string[] arrSplitN = strTempIDs.Split(new char[] { ',' });
                            foreach (string strGVoucherTypeID in arrSplitN)
                            {
                                // Each chosen index from 0 to 6 turns that weekday's letter into
                                // "1". The letters are unique, so each Replace touches one
                                // position. For example, "0,2" gives "1B1DEFG", and the lines
                                // below make it "1010000". An index outside 0..6 makes Substring
                                // throw, which the outer catch logs.
                                strDays = strDays.Replace(strDays.Substring(LANRERIAConvert.ToInt32(strGVoucherTypeID), 1), "1");
                            }

                            // Letters that were not chosen become "0", giving a seven-character
                            // string of 0s and 1s to compare with Camp.WeekDays.
                            strDays = strDays.Replace('A', '0');
                            strDays = strDays.Replace('B', '0');
                            strDays = strDays.Replace('C', '0');
                            strDays = strDays.Replace('D', '0');
                            strDays = strDays.Replace('E', '0');
                            strDays = strDays.Replace('F', '0');
                            strDays = strDays.Replace('G', '0');
                        }

                        // The weekday test is added even when no other filter applied, and the
                        // token receives the whole combined strIDs.
                        strIDs += " And Camp.WeekDays = '" + strDays + "'";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.CommissionAging:
                        // Commission aging is taken as of the To date, so its single token gets
                        // ToDate before the shared step could give it the From date.
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.CommissionAgingSummary:

                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");

                        // Combo1 0 ages by clearing date and falls back to the placeholder date
                        // when none is set. Any other value ages by voucher date.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("'01/02/1753'", "ISNULL(T2.ClearingDate,'01/02/1753')"); }
                        else { strQuery = strQuery.Replace("'01/02/1753'", "T2.VDate"); }
                        break;

                    case LANRERIAMenuMaster.TDSOutstanding:

                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.CommissionAgingDetail:

                        // Entries count as uncleared when they have no clearing date, a year
                        // before 1900, or a clearing date after the To date.
                        strIDs = " And (TM.ClearingDate IS NULL OR Year(TM.ClearingDate) < 1900 OR TM.ClearingDate > convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103))";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.PF_Recon_Statement1:

                        // This SQL expression gives the last day of the chosen month: the first of
                        // the month, plus one month, minus one day. Month 4 of 2024 gives
                        // 30/04/2024.
                        strIDs = "DateAdd(d, -1, DateAdd(m, 1, convert(datetime, '01/'+cast(" + Filter.Month + " as varchar) +'/' + cast(" + Filter.Year + " as varchar),103)))";
                        strQuery = strQuery.Replace("'01/01/1753'", strIDs);

                        // Keeps employees who joined in the chosen month with PF applicable and a
                        // PF start on or before the month's last day, and also those whose PF
                        // started in that month.
                        strIDs = " And (Month(Emp.JoiningDate) = " + Filter.Month + "  And Year(Emp.JoiningDate) = " + Filter.Year + " And Emp.PFApplicable = 1 And Emp.PFStartDate <= DateAdd(d, -1, DateAdd(m, 1, convert(datetime, '01/'+cast(" + Filter.Month + " as varchar) +'/' + cast(" + Filter.Year + " as varchar),103)))) OR  (Month(Emp.PFStartDate) = " + Filter.Month + " And Year(Emp.PFStartDate) = " + Filter.Year + ") ";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        break;

                    case LANRERIAMenuMaster.PF_Recon_Statement2:

                        strIDs = "DateAdd(d, -1, DateAdd(m, 1, convert(datetime, '01/'+cast(" + Filter.Month + " as varchar) +'/' + cast(" + Filter.Year + " as varchar),103)))";
                        strQuery = strQuery.Replace("'01/01/1753'", strIDs);

                        // Keeps PF employees who left in the chosen month and year.
                        strIDs = " and Month(Emp.LeaveDate) = " + Filter.Month + " And Year(Emp.LeaveDate) = " + Filter.Year + " And Emp.PFApplicable = 1 ";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs); ;
                        break;

                    case LANRERIAMenuMaster.RecordOfIncomeTaxDeducted:
                    case LANRERIAMenuMaster.FormOfParticularsOfSalaryPaid:
                        // This uses the same last-day-of-month expression, so settings that take
                        // effect by the end of the chosen month are included.
                        strIDs = " And EffectiveFrom <=  DateAdd(d, -1, DateAdd(m, 1, convert(datetime, '01/'+cast(" + Filter.Month + " as varchar) +'/' + cast(" + Filter.Year + " as varchar),103)))";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);

                        // PP rows are limited to the chosen month and year by number.
                        strIDs = " And PP.Month=" + Filter.Month + " and PP.Year= " + Filter.Year + "";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        break;

                    case LANRERIAMenuMaster.Form24Q:

                        // Form 24Q uses the To date for effective settings and clears
                        // FCA_REPORT_PARAM5.
                        strIDs = " And EffectiveFrom <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);

                        strIDs = string.Empty;
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        break;

                    case LANRERIAMenuMaster.ESICProvisionalStatement:

                        // The same end-of-month rule as the income tax forms, written here to
                        // FCA_REPORT_PARAM3.
                        strIDs = " And EffectiveFrom <=  DateAdd(d, -1, DateAdd(m, 1, convert(datetime, '01/'+cast(" + Filter.Month + " as varchar) +'/' + cast(" + Filter.Year + " as varchar),103)))";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", strIDs);
                        break;

                    case LANRERIAMenuMaster.PF_Reconciliation:
                        // Employees on the rolls at the To date who have no daily attendance
                        // record on that date.
                        strIDs = " Where Emp.JoiningDate <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103) And (Emp.LeaveDate IS NULL OR Emp.LeaveDate >= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103))  And Emp.ID Not IN (Select EmpID From PayEtAttendenceDaily Where DateAdd(D,0,DateDiff(D,0,InDateTime)) = convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103) )";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        // The date token is set to the To date here, before the shared step could
                        // write the From date into it.
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.ESIC_Reconciliation:
                        // The same on-roll test as PF reconciliation, without the daily attendance
                        // check.
                        strIDs = " Where Emp.JoiningDate <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103) And (Emp.LeaveDate IS NULL OR Emp.LeaveDate >= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)) ";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.RentalStockStatement:

                        // The RentalStockStatement case below uses MiscTextBox1 as a number of
                        // days.
                        if (LANRERIAConvert.ToInt32(Filter.MiscTextBox1) >= 0)
                        {
                            // The text box is a day count added to ToDate. A count of 5 with
                            // ToDate 10/01 gives 15/01. A negative count leaves strIDs empty, and
                            // the token is removed.
                            strIDs = "  OR LastDate <= convert(datetime,'" + ToDate.AddDays(LANRERIAConvert.ToInt32(Filter.MiscTextBox1)).ToString("dd/MM/yyyy") + "',103) ";
                        }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.RentMasterVsReading:

                        // The day offset is added to ToDate in the same way as in the rental
                        // statement.
                        strIDs = "  And Latest.RenewUpTo <= convert(datetime,'" + ToDate.AddDays(LANRERIAConvert.ToInt32(Filter.MiscTextBox1)).ToString("dd/MM/yyyy") + "',103) ";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.Form5Register:

                        // Month and day are packed as MMdd so they compare as text in date order.
                        // For example, 15 March becomes "0315". The SQL side builds the same form
                        // from DOB and AnniversaryDate, so the year is ignored.
                        string strTempFromDate = (string.Format("{0:D2}", FromDate.Month)) + (string.Format("{0:D2}", FromDate.Day));
                        // D2 pads to two digits, so 3 March gives 0303 and sorts before 1201 as
                        // text.
                        string strTempToDate = (string.Format("{0:D2}", ToDate.Month)) + (string.Format("{0:D2}", ToDate.Day));
                        strIDs = " and (" +
                                    "(" +
                                        " right('00'+cast(Month(DOB) as Varchar),2)+right('00'+cast(Day(DOB) as Varchar),2)>='" + strTempFromDate + "'" +
                                        " and right('00'+cast(Month(DOB) as Varchar),2)+right('00'+cast(Day(DOB) as Varchar),2)<='" + strTempToDate + "'" +
                                    ") or  " +
                                    "(" +
                                        " right('00'+cast(Month(AnniversaryDate) as Varchar),2)+right('00'+cast(Day(AnniversaryDate) as Varchar),2)>='" + strTempFromDate + "'" +
                                        " and right('00'+cast(Month(AnniversaryDate) as Varchar),2)+right('00'+cast(Day(AnniversaryDate) as Varchar),2)<='" + strTempToDate + "'" +
                                    ")" +
                                 ")";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);

                        // Combo1 0 keeps people with no leave date, and 1 keeps those who have
                        // one. Other values remove the condition.
                        if (Filter.Combo1 == 0) { strIDs = " And LeaveDate IS NULL "; }
                        else if (Filter.Combo1 == 1) { strIDs = " And LeaveDate IS NOT NULL "; }
                        else { strIDs = ""; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);

                        break;

                    case LANRERIAMenuMaster.LoomUtilization:
                    case LANRERIAMenuMaster.BatchUtilization:
                    case LANRERIAMenuMaster.DamageUtilization:

                        // Rows that are zero in opening, receipts, issues and closing are always
                        // dropped. Skip-zero also drops rows with a zero closing balance.
                        strIDs = " Where Not (ISNULL(ClosingStock,0) = 0 And ISNULL(OpeningStock,0) = 0 And ISNULL(DuringRecStock,0) = 0 And ISNULL(DuringIssStock,0) = 0 ) ";
                        if (Filter.SkipZeroBalance)
                        {
                            strIDs += " And ISNULL(ClosingStock,0) <> 0 ";
                        }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        break;

                    case LANRERIAMenuMaster.ReportBatchUtilization:

                        // Only rows with a nonzero closing stock are kept. This report has no
                        // skip-zero choice.
                        strIDs = " Where ClosingStock <> 0 ";
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        break;

                    case LANRERIAMenuMaster.SMS_WhatsApp_Emails_Sent:

                        strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("'01/01/1754'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.RecotileBalanceportAgeingMonthWise:
                    case LANRERIAMenuMaster.RecotileBalanceOWrAgeingMonthWise:
                    case LANRERIAMenuMaster.RecotileBalanceackAgeingMonthWise:

                        // Without skip-zero, strIDs keeps its initial empty value, so the token is
                        // removed.
                        if (Filter.SkipZeroBalance)
                        {
                            strIDs = " Where ClosingBal <> 0  ";
                        }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        break;

                    case LANRERIAMenuMaster.CustomerOutstanding:
                    case LANRERIAMenuMaster.VendorstandingPayable:

                        // Rounding to 3 decimals keeps tiny leftover amounts from counting as
                        // outstanding.
                        if (Filter.Combo1 == 0) { strIDs = " And round(OSStatus.OSAmt,3) <> 0 "; }
                        else if (Filter.Combo1 == 1) { strIDs = " And round(OSStatus.OSAmt,3) = 0 "; }
                        else { strIDs = ""; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", strIDs);
                        break;

                    case LANRERIAMenuMaster.APCaChargesDetail:
                        // The linkage and invoice voucher types are the direct and regular sales
                        // invoice enum values.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " and EtLinkage.VType = " + LANRERIAMenuMaster.DirectSalesInvoice.GetHashCode());
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " and Invoice.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode());
                        break;

                    case LANRERIAMenuMaster.CAPurchaseChargesDetail:
                        // The purchase counterpart uses the direct and regular purchase invoice
                        // enum values.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " and EtLinkage.VType = " + LANRERIAMenuMaster.DirectPurchaseInvoice.GetHashCode());
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", " and Invoice.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode());
                        break;

                    case LANRERIAMenuMaster.ReportCustomerOutstanding:
                    case LANRERIAMenuMaster.ReportVendorOutstandingPayable:
                    case LANRERIAMenuMaster.HistoryOfInterestOnOverdueBills:
                    case LANRERIAMenuMaster.CalculationOfInterestOnOverdueBillsReceivable:

                        // Combo1 0 keeps open bills: only positive amounts when zero balances are
                        // skipped, otherwise any nonzero amount. 1 keeps settled bills, and any
                        // other value keeps both.
                        if (Filter.Combo1 == 0)
                        {
                            if (Filter.SkipZeroBalance)
                            {
                                strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And round(OSStatus.OSAmt,3) > 0 ");
                            }
                            else
                            {
                                strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And round(OSStatus.OSAmt,3) <> 0 ");
                            }
                        }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM4", " And round(OSStatus.OSAmt,3) = 0 "); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM4", ""); }

                        // Combo2 0 ages by voucher date. 1 ages by due date, falling back to bill
                        // date. 2 ages by reference date, falling back to bill date, and only for
                        // the two interest menus.
                        if (Filter.Combo2 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And OS.VDate <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103) "); }
                        else if (Filter.Combo2 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And (Case When B.DueDate IS NULL then OS.BillDate else B.DueDate End) <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103) "); }
                        else if (Filter.Combo2 == 2 && (menuMaster == LANRERIAMenuMaster.HistoryOfInterestOnOverdueBills || menuMaster == LANRERIAMenuMaster.CalculationOfInterestOnOverdueBillsReceivable)) { strQuery = strQuery.Replace("FCA_REPORT_PARAM5", " And (Case When B.RefDate IS NULL then OS.BillDate else B.RefDate End) <= convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103) "); }

                        // Only the FIFO ageing queries carry this token. The nature filter depends
                        // on whether the report is for customers or vendors.
                        if (strQuery.Contains("FCA_REPORT_PARAM8"))
                        {
                            strIDs = string.Empty;
                            // The FIFO detail and summary reports for customers use the debtors
                            // nature, and those for vendors use the creditors nature, compared as
                            // the enum's number.
                            if (ReportID == LANRERIAGuidConstants.RptDataCustomerAgeingFifoBasedDetail || ReportID == LANRERIAGuidConstants.RptDataCustomerAgeingFifoBasedSummary) { strIDs = " And A.Nature = " + GLNatureType.Debtors.GetHashCode(); }
                            else if (ReportID == LANRERIAGuidConstants.RptDataVendorAgeingFifoBasedDetail || ReportID == LANRERIAGuidConstants.RptDataVendorAgeingFifoBasedSummary) { strIDs = " And A.Nature = " + GLNatureType.Creditors.GetHashCode(); }

                            // Skip-zero keeps only positive amounts. Otherwise any nonzero amount
                            // is kept.
                            if (Filter.SkipZeroBalance) { strIDs += " And A.Amount > 0 "; }
                            else { strIDs += " And A.Amount <> 0 "; }
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM8", strIDs);
                        }

                        // The four sub-party tokens belong together: join, select columns and
                        // matching conditions. They must always be filled or cleared as a set.
                        if (Filter.Check1)
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM_D", " And SubPartyID=OSStatus.SubPartyID");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM_E", " And OS.SubPartyID = MstSubParty.ID");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM_F", " LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.PartyID = MstParty.ID " +
                                                                                " LEFT OUTER JOIN MstTerritory SubPartyTerritory ON SubPartyTerritory.ID = MstSubParty.TerritoryID " +
                                                                                " LEFT OUTER JOIN MstSalesTeam SubPartySalesman ON SubPartySalesman.ID = MstSubParty.SalesmanID ");

                            // The select token starts with a comma so it adds columns after the
                            // existing select list.
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM_G", " ,MstSubParty.ID as SubPartyID, MstSubParty.Name as SubPartyName, SubPartyTerritory.Name as SubPartyTerritoryName, SubPartySalesman.Name as SubPartySalesmanName ");
                        }
                        else
                        {
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM_D", "");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM_E", "");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM_F", "");
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM_G", "");
                        }
                        break;

                    case LANRERIAMenuMaster.TrialBalanceForDALVEZA:
                    case LANRERIAMenuMaster.ProfitLossForRalvotecInternational:
                    case LANRERIAMenuMaster.BalanceSheetForOBRIBEX:
                    case LANRERIAMenuMaster.BSMODULEREVISED1:

                        // Skip-zero keeps accounts with any credit or debit during the period.
                        // Otherwise the token is cleared.
                        strIDs = "";
                        if (Filter.SkipZeroBalance) { strIDs = " And (DurCrAmount<>0 or DurDrAmount<>0) "; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        // Only vouchers dated after the accounting period start are counted here.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_A", " And VDate > convert(datetime,'" + PeriodStartDate.Date.ToString("dd/MM/yyyy") + "',103) ");
                        break;

                    case LANRERIAMenuMaster.AnalysisOfClosingBalanceInPeriod:
                        // The same period-start cut-off as the financial statements above, on
                        // FCA_REPORT_PARAM_A only.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM_A", " And VDate > convert(datetime,'" + PeriodStartDate.Date.ToString("dd/MM/yyyy") + "',103) ");
                        break;

                    case LANRERIAMenuMaster.ReportMATOI:

                        // Combo1 0 selects the four sales-side voucher types, and any other value
                        // the four purchase-side ones.
                        if (Filter.Combo1 == 0)
                        {
                            strIDs = " And B.VType IN (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.DirectSalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.CreditNote.GetHashCode() + ", " + LANRERIAMenuMaster.DirectCreditNote.GetHashCode() + ")";
                        }
                        else
                        {
                            strIDs = " And B.VType IN (" + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.DirectPurchaseInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.DebitNote.GetHashCode() + ", " + LANRERIAMenuMaster.DirectDebitNote.GetHashCode() + ")";
                        }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.DeliveryChallanPending:

                        // Pending quantity counts only linked documents dated up to the To date.
                        // It is rounded to 2 decimals before comparing.
                        if (Filter.Combo1 == 0) { strIDs = " And Round(IBIDet.DocQty - Round(ISNULL((Select Sum(DocQty) From EtLinkage L Where L.BillItemID = IBIDet.ID And L.VType = 62 And L.VDate <= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)))),0)    ,2),2 ) > 0 "; }
                        else if (Filter.Combo1 == 1) { strIDs = " And Round(IBIDet.DocQty - Round(ISNULL((Select Sum(DocQty) From EtLinkage L Where L.BillItemID = IBIDet.ID And L.VType = 62 And L.VDate <= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)))),0),2),2 ) <= 0 "; }
                        else { strIDs = " "; }
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                        break;

                    case LANRERIAMenuMaster.ReportEmployeeAttendanceRegister:

                        // DateAdd(D,0,DateDiff(D,0,x)) drops the time part on the SQL side, so
                        // both ends compare whole days: check-in on or after From, check-out on or
                        // before To.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And DateAdd(D,0,DateDiff(D,0,convert(datetime,datetimein,103))) >= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + (FromDate.ToString("dd/MM/yyyy")) + "',103))) And DateAdd(D,0,DateDiff(D,0,convert(datetime,datetimeOut,103))) <= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)))");
                        break;

                    case LANRERIAMenuMaster.ReportScheduleVsAchieved:

                        // This report's token is FCA_REPORT_PARAM1, and both bounds test
                        // StartTime.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM1", "And DateAdd(D,0,DateDiff(D,0,convert(datetime,StartTime,103))) >= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + (FromDate.ToString("dd/MM/yyyy")) + "',103))) And DateAdd(D,0,DateDiff(D,0,convert(datetime,StartTime,103))) <= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)))");
                        break;

                    case LANRERIAMenuMaster.ReportVisitApprovalReport:

                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "And DateAdd(D,0,DateDiff(D,0,convert(datetime,GPS.VDate,103))) >= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + (FromDate.ToString("dd/MM/yyyy")) + "',103))) And DateAdd(D,0,DateDiff(D,0,convert(datetime,GPS.VDate,103))) <= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)))");
                        break;

                    case LANRERIAMenuMaster.ReportPaymentChequeBatchwiseAllocation:

                        // The token is removed entirely, and the query's own date tokens take the
                        // From and To dates.
                        strQuery = strQuery.Replace("'1/1/1753'", string.Empty);
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM3", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
                        break;

                    case LANRERIAMenuMaster.MoneyReceiptRegister:

                        // When divisions do not apply, the token is cleared. When they apply, it
                        // is filled only if division IDs were chosen.
                        if (!CompanyInfo.DivisionApplicable) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", string.Empty); }
                        else
                        {
                            strTempIDs = Filter.DivisionIDs.id;

                            if (!string.IsNullOrWhiteSpace(strTempIDs))
                            {
                                strTempIDs = "'" + strTempIDs.Replace("'", "''").Replace(",", "','") + "'";
                                // The division filter goes through MapCommon for the projects
                                // mapped to the chosen divisions.
                                strIDs = strIDs + " And Exists (Select ID From MapCommon Where Type = 41 and ID2 IN (" + strTempIDs + ") and ID1 = MstProject.ID) ";
                                strQuery = strQuery.Replace("FCA_REPORT_PARAM3", strIDs);
                            }
                        }
                        break;

                    case LANRERIAMenuMaster.ProjectRetirementRegister:

                        strIDs = string.Empty;
                        // Same division rule, but the test keeps project groups instead of single
                        // projects.
                        if (!CompanyInfo.DivisionApplicable) { strQuery = strQuery.Replace("FCA_REPORT_PARAM3", string.Empty); }
                        else
                        {
                            strIDs = Filter.DivisionIDs.id;

                            if (!string.IsNullOrWhiteSpace(strIDs))
                            {
                                strIDs = "'" + strIDs.Replace("'", "''").Replace(",", "','") + "'";
                                // The project group is kept if any of its projects is mapped to a
                                // chosen division.
                                strIDs = " And MstProjectGroup.ID IN(Select Distinct ProjectGroupID From MstProject Where ID IN(Select ID1 From MapCommon Where Type = 41 And ID2 IN(" + strIDs + ") ) ) ";
                                strQuery = strQuery.Replace("FCA_REPORT_PARAM3", strIDs);
                            }
                        }

                        // The party and project filters each keep project groups that contain a
                        // matching project. Each clears its token when no IDs are given.
                        strIDs = Filter.PartyIDs.id;
                        if (!string.IsNullOrWhiteSpace(strIDs))
                        {
                            strIDs = "'" + strIDs.Replace("'", "''").Replace(",", "','") + "'";
                            strIDs = " And MstProjectGroup.ID IN(Select Distinct ProjectGroupID From MstProject Where PartyID IN(" + strIDs + ") ) ";
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM4", strIDs);
                        }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM4", string.Empty); }

                        strIDs = Filter.ProjectIDs.id;
                        if (!string.IsNullOrWhiteSpace(strIDs))
                        {
                            strIDs = "'" + strIDs.Replace("'", "''").Replace(",", "','") + "'";
                            strIDs = " And MstProjectGroup.ID IN(Select Distinct ProjectGroupID From MstProject Where ID IN(" + strIDs + ") ) ";
                            strQuery = strQuery.Replace("FCA_REPORT_PARAM5", strIDs);
                        }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM5", string.Empty); }
                        break;

                    case LANRERIAMenuMaster.ReportLocationWiseItems:

                        if (!CompanyInfo.DivisionApplicable) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", string.Empty); }
                        else
                        {
                            strTempIDs = Filter.DivisionIDs.id;

                            if (!string.IsNullOrWhiteSpace(strTempIDs))
                            {
                                strTempIDs = "'" + strTempIDs.Replace("'", "''").Replace(",", "','") + "'";
                                // Locations are matched through MapCommon with their own ID in
                                // ID1.
                                strIDs = strIDs + " and Exists (Select ID From MapCommon Where Type = 11 and ID2 IN (" + strTempIDs + ") and ID1 = L.ID) ";
                                strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                            }
                        }
                        break;

                    case LANRERIAMenuMaster.ReportBundlewiseItems:

                        if (!CompanyInfo.DivisionApplicable) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", string.Empty); }
                        else
                        {
                            strTempIDs = Filter.DivisionIDs.id;

                            if (!string.IsNullOrWhiteSpace(strTempIDs))
                            {
                                strTempIDs = "'" + strTempIDs.Replace("'", "''").Replace(",", "','") + "'";
                                // Here the mapping is tested with IN on ID rather than with
                                // Exists.
                                strIDs = strIDs + " and ID IN(Select ID1 From MapCommon Where Type = 2 and ID2 IN (" + strTempIDs + ")) ";
                                strQuery = strQuery.Replace("FCA_REPORT_PARAM2", strIDs);
                            }
                        }
                        break;

                    case LANRERIAMenuMaster.LedgerScheduleCashBank:
                    case LANRERIAMenuMaster.ViewChequeDetailsRegarding:
                    case LANRERIAMenuMaster.CashBookEntryWise:
                    case LANRERIAMenuMaster.TDSAccountwiseTransactionsList:
                    case LANRERIAMenuMaster.TCSAccountwiseTransactionsList:
                    case LANRERIAMenuMaster.ProfitLossAdjustment:
                    case LANRERIAMenuMaster.ContractRegister:

                        // These menus clear FCA_REPORT_PARAM2 without adding any condition.
                        strQuery = strQuery.Replace("FCA_REPORT_PARAM2", string.Empty);
                        break;

                    case LANRERIAMenuMaster.ReportCutSheetWithSizeGroup:

                        // Combo1 0 keeps lines whose quantity is above the quantity linked to them
                        // as parent item by one fixed voucher type.
                        if (Filter.Combo1 == 0) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And GEDet.DocQty - ISNULL((Select Sum(DocQty) From EtLinkage Where ParentItemID = GEDet.ID And VType = 49),0) > 0"); }
                        else if (Filter.Combo1 == 1) { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", " And GEDet.DocQty - ISNULL((Select Sum(DocQty) From EtLinkage Where ParentItemID = GEDet.ID And VType = 49),0) <= 0"); }
                        else { strQuery = strQuery.Replace("FCA_REPORT_PARAM2", string.Empty); }
                        break;
                }

                // This runs after every case. Any '01/01/1753' or '01/01/1754' token a case has
                // not already consumed becomes the filter's From and To dates. Cases that need
                // another date in these tokens, such as the period start or a payroll month, must
                // replace them inside the switch, before this point.
                strQuery = strQuery.Replace("'01/01/1753'", "convert(datetime,'" + FromDate.ToString("dd/MM/yyyy") + "',103)");
                // The dates are written as dd/MM/yyyy and read back with SQL style 103, so the
                // text matches that style no matter what culture the server uses.
                strQuery = strQuery.Replace("'01/01/1754'", "convert(datetime,'" + ToDate.ToString("dd/MM/yyyy") + "',103)");
            }

            catch (Exception ex)
            {
                // Logs the exception under this method's name. The catch does not set
                // strErrorInfo, and strQuery keeps the replacements made before the failure.
                LANRERIAMessageLogger.LogMessageException("CustomizeDataQuery", ex, true);
            }
            // Returns the filled query, or the partly filled text after an exception.
            return strQuery;
        }

        /// <summary>
        /// Rewrites a comma-separated ID list so that each entry is a parsed GUID, keeping any
        /// surrounding single quotes. An empty or whitespace input is returned unchanged.
        /// </summary>
        private static string GetGuidList(string strIDs)
        {
            // A null list is returned as it came, since IsNullOrWhiteSpace is true for null.
            if (string.IsNullOrWhiteSpace(strIDs)) { return strIDs; }

            // Split keeps empty entries, so "a,,b" gives three entries, and the middle one becomes
            // Guid.Empty in the output.
            return string.Join(",", strIDs.Split(',').Select(strID =>
            {
                string strValue = strID.Trim();
                Guid ItemID;
                // A value that does not parse leaves ItemID as Guid.Empty, so every entry in the
                // list still becomes a well-formed GUID.
                Guid.TryParse(strValue.Trim('\'', ' '), out ItemID);
                // Surrounding quotes are kept as they were sent. The Length check stops a lone "'"
                // from being counted as both an opening and a closing quote. For example, " 'x' "
                // becomes a quoted Guid.Empty.
                return (strValue.StartsWith("'") ? "'" : "") + ItemID + (strValue.Length > 1 && strValue.EndsWith("'") ? "'" : "");
            }));
        }
    }
}
