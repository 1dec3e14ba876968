/*
 * Builds the temporary closing-stock ledger rows that the balance sheet and profit-and-loss
 * reports read, and assembles report SQL text from stored report configuration. Each insert
 * routine first deletes every row tagged with DefClosingStockTransactionMasterID. When Combo1 is 1
 * and both branch and division filters are present, it values stock through GetTotalStockValuation
 * and writes SaveClosingStockGL rows. The option-based routine hands Level3 and Level4 to the
 * month/quarter routine, which does its own delete. GenerateQuery calls GenerateSelectClause
 * (which uses AddCompulsoryColumns), then CustomizeDataQuery and CreateWhereClause, and replaces
 * placeholder tokens in the text; it logs exceptions and returns an empty string.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

using System.Data.SqlClient;
using System.Transactions;

namespace SyreZa
{
    internal static partial class FWReportFunction
    {
        #region insert Data in Stock_Closing_GL_Temp

        /// <summary>
        /// Writes closing-stock rows according to the valuation level. Level0 writes nothing,
        /// Level3 and Level4 are delegated, and Level1 and Level2 write one row for each valuation
        /// key with a positive amount. strErrorInfo ends up holding whatever the last helper call
        /// left in it.
        /// </summary>
        private static void InsertStockValuationRecords_OptionBased(APIExtendedData apiData, StockValuationLevelinProfitLoss StockValuationLevel, LANRERIAWebReportFilter Filter, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Level0 returns before the delete, so rows from an earlier run stay in place. The
            // menu-based routine, by contrast, deletes for every balance sheet and profit-and-loss
            // menu.
            if (StockValuationLevel == StockValuationLevelinProfitLoss.Level0)
                return;

            // The setup supplies the base currency for each row. If the lookup reports an error,
            // the method returns before anything is deleted or written.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            // The month/quarter routine repeats the setup lookup and the delete itself, which is
            // why the delete below sits only in the else branch.
            if (StockValuationLevel == StockValuationLevelinProfitLoss.Level3 || StockValuationLevel == StockValuationLevelinProfitLoss.Level4)
                InsertStockValuationRecords_MonthQuarter(apiData, StockValuationLevel, Filter, out strErrorInfo);
            else
            {
                // Clears every row carrying the closing-stock master ID so repeated runs do not
                // pile up rows. This runs before the Combo1 check, so a report without opening
                // stock still leaves the table empty of these rows.
                LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.LANRERIADatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteClosingStockGL,
                                       new QueryParamML[]{
                                                                new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAGuidConstants.DefClosingStockTransactionMasterID, 0),
                                                         }));

                // Only a Combo1 value of exactly 1 goes on to write rows.
                if (Filter.Combo1 != 1) //no opening stock
                    return;  // done


                // Both filters need at least one ID. The first ID of each comma-separated list
                // becomes the row's branch and division, while the full lists go to the valuation.
                if (string.IsNullOrWhiteSpace(Filter.BranchIDs.id))
                    return;

                if (string.IsNullOrWhiteSpace(Filter.DivisionIDs.id))
                    return;

                // LessMore is the tenth SaveClosingStockGL parameter. It stays 1 for Level2.
                int LessMore = 1;

                if (StockValuationLevel == StockValuationLevelinProfitLoss.Level1)
                {
                    // For Level1 it is read from the OpeningStockRule attribute of the
                    // Stock_Recontruction default ledger. A result of 0 ends the method after the
                    // delete with no rows written.
                    LessMore = FWDataFunctions.GetLedgerAttributeIndex(apiData, LANRERIADocumentBased.OpeningStockRule, LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Stock_Recontruction, out strErrorInfo).Ledger.id), out strErrorInfo);
                    if (LessMore == 0)
                        return;
                }

                // For example, a BranchIDs value of "A,B" gives BranchID A, although the valuation
                // still covers both A and B.
                Guid BranchID = LANRERIAConvert.ToGuid(Filter.BranchIDs.id.Split(',')[0]);
                Guid DivisionID = LANRERIAConvert.ToGuid(Filter.DivisionIDs.id.Split(',')[0]);

                // Values stock as of ToDate across all listed branches and divisions, broken down
                // by the requested level into dicStockValuation.
                StockValuationInfo Total = GetTotalStockValuation(apiData, LANRERIAConvert.ToDateTimeFromString(Filter.ToDate),
                                                                    Filter.BranchIDs.id, string.Empty, string.Empty, Filter.DivisionIDs.id,
                                                                    StockValuationLevel,
                                                                    out strErrorInfo);
                // Without a breakdown dictionary there is nothing to write, and the table is left
                // empty.
                if (Total.dicStockValuation == null)
                    return;

                List<SetDataInfo> lstSetQueryInfo = new List<SetDataInfo>();

                // How a key is read depends on the level. Level2 parses it as a branch GUID that
                // replaces BranchID, and Level1 parses it as an item GUID. The other defaults are
                // left unchanged.
                foreach (string strValuationKey in Total.dicStockValuation.Keys)
                {
                    double dAmt = (double)Total.dicStockValuation[strValuationKey];

                    // Zero and negative valuations produce no row.
                    if (dAmt <= 0)
                        continue;

                    Guid OrgLocationBranchID = BranchID;
                    Guid ItemID = Guid.Empty;

                    if (StockValuationLevel == StockValuationLevelinProfitLoss.Level2)
                        OrgLocationBranchID = LANRERIAConvert.ToGuid(strValuationKey);
                    if (StockValuationLevel == StockValuationLevelinProfitLoss.Level1)
                        ItemID = LANRERIAConvert.ToGuid(strValuationKey);

                    // Parameter order is: Stock_Recontruction ledger, Stock_in_hand ledger, master
                    // ID, 0, amount, base currency, division, branch, ToDate, LessMore, item. Both
                    // default ledgers are looked up again for every row, and each lookup
                    // overwrites strErrorInfo.
                    lstSetQueryInfo.Add(new SetDataInfo(DatabaseType.LANRERIADatabase, FCADBQueries.LANRERIASetQuerySubType.SaveClosingStockGL,
                            new QueryParamML[]
                            {
                                                                        new QueryParamML(ParamTypeML.eGuidNotNull,LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Stock_Recontruction, out strErrorInfo).Ledger.id, 0),
                                                                        new QueryParamML(ParamTypeML.eGuidNotNull,LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Stock_in_hand, out strErrorInfo).Ledger.id, 0),
                                                                        new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAGuidConstants.DefClosingStockTransactionMasterID, 0),
                                                                        new QueryParamML(ParamTypeML.eInt, 0, 0),
                                                                        new QueryParamML(ParamTypeML.efloat, dAmt, 0),
                                                                        new QueryParamML(ParamTypeML.eGuid, setup.General.BaseCurrencyID, 0),
                                                                        new QueryParamML(ParamTypeML.eGuidNotNull, DivisionID, 0),
                                                                        new QueryParamML(ParamTypeML.eGuidNotNull, OrgLocationBranchID, 0),
                                                                        new QueryParamML(ParamTypeML.eDateTime,LANRERIAConvert.ToDateTimeFromString(Filter.ToDate),0),
                                                                        new QueryParamML(ParamTypeML.eInt, LessMore, 0),
                                                                        new QueryParamML(ParamTypeML.eGuidNotNull,ItemID,0)
                            }));
                }

                // All queued rows go in a single SetData call after the loop. If every amount was
                // skipped, the list is empty.
                LANRERIAWebDataUtility.SetData(apiData, lstSetQueryInfo);
            }
        }

        /// <summary>
        /// Writes one total closing-stock row for balance sheet and profit-and-loss menus. For
        /// balance-sheet menus only, it also writes a last-year opening row when the report's
        /// FromDate differs from the accounting period start.
        /// </summary>
        private static void InsertStockValuationRecords(APIExtendedData apiData, LANRERIAMenuMaster menuMaster, LANRERIAWebReportFilter Filter, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Any other menu returns without touching the table.
            if ((menuMaster != LANRERIAMenuMaster.BalanceSheet) &&
                (menuMaster != LANRERIAMenuMaster.BalanceSheet_OneColumn) &&
                (menuMaster != LANRERIAMenuMaster.BalanceSheetWithSchedule) &&
                (menuMaster != LANRERIAMenuMaster.BalanceSheetWithSchedule_OneColumn) &&
                (menuMaster != LANRERIAMenuMaster.ProfitAndLoss) &&
                (menuMaster != LANRERIAMenuMaster.ProfitAndLossWithSchedule))
                return;

            // The setup supplies the base currency. If it fails, the method stops before the
            // delete.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            // companyInfo supplies the accounting period start used in the last-year comparison
            // further down.
            FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;


            // Uses the same clear-before-insert step as the option-based routine. It runs whatever
            // Combo1 holds.
            LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.LANRERIADatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteClosingStockGL,
                                   new QueryParamML[]{
                                                                new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAGuidConstants.DefClosingStockTransactionMasterID, 0),
                                                     }));


            // Any Combo1 value other than 1 leaves the table cleared and empty.
            if (Filter.Combo1 != 1) //no opening stock
                return;  // done


            // Both filters need at least one ID because the first of each is written into the row.
            if (string.IsNullOrWhiteSpace(Filter.BranchIDs.id))
                return;

            if (string.IsNullOrWhiteSpace(Filter.DivisionIDs.id))
                return;

            Guid BranchID = LANRERIAConvert.ToGuid(Filter.BranchIDs.id.Split(',')[0]);
            Guid DivisionID = LANRERIAConvert.ToGuid(Filter.DivisionIDs.id.Split(',')[0]);


            // Level0 asks only for a single total, which is read from Total.Value.
            StockValuationInfo Total = GetTotalStockValuation(apiData, LANRERIAConvert.ToDateTimeFromString(Filter.ToDate),
                                                                Filter.BranchIDs.id, string.Empty, string.Empty, Filter.DivisionIDs.id,
                                                                StockValuationLevelinProfitLoss.Level0,
                                                                out strErrorInfo);

            // Only a positive total is written. The parameters follow the option-based order, but
            // LessMore is fixed at 1, the item is Guid.Empty, and the date goes as eDate rather
            // than eDateTime.
            if (Total.Value > 0)
            {
                LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.LANRERIADatabase, FCADBQueries.LANRERIASetQuerySubType.SaveClosingStockGL,
                    new QueryParamML[]
                        {
                                                   new QueryParamML(ParamTypeML.eGuidNotNull,LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Stock_Recontruction, out strErrorInfo).Ledger.id, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAWebServiceStaticData.GetDefaultAccount(apiData,  (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Stock_in_hand, out strErrorInfo).Ledger.id, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAGuidConstants.DefClosingStockTransactionMasterID, 0),
                                                   new QueryParamML(ParamTypeML.eInt, 0, 0),
                                                   new QueryParamML(ParamTypeML.efloat, Total.Value, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, setup.General.BaseCurrencyID, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, DivisionID, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, BranchID, 0),
                                                   new QueryParamML(ParamTypeML.eDate,LANRERIAConvert.ToDateTimeFromString(Filter.ToDate),0),
                                                   new QueryParamML(ParamTypeML.eInt, 1, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull,Guid.Empty,0)
                        }));
            }
            // Profit-and-loss menus stop here. Only the four balance-sheet variants continue to
            // the last-year row.
            if (menuMaster != LANRERIAMenuMaster.BalanceSheet && menuMaster != LANRERIAMenuMaster.BalanceSheet_OneColumn
                && menuMaster != LANRERIAMenuMaster.BalanceSheetWithSchedule && menuMaster != LANRERIAMenuMaster.BalanceSheetWithSchedule_OneColumn)
                return;

            // When the report does not start on the accounting period start, stock is valued on
            // the day before FromDate. For example, a FromDate of 1 October is valued as of 30
            // September.
            if (LANRERIAConvert.ToDateTimeFromString(Filter.FromDate) != LANRERIAConvert.ToDateTimeFromString(companyInfo.AccountingPeriod.from_period))
            {
                // compare with last year also
                StockValuationInfo LastYearTotal = GetTotalStockValuation(apiData, LANRERIAConvert.ToDateTimeFromString(Filter.FromDate).AddDays(-1),
                                                                Filter.BranchIDs.id, string.Empty, string.Empty, Filter.DivisionIDs.id,
                                                                StockValuationLevelinProfitLoss.Level0,
                                                                out strErrorInfo);
                // Unlike the current-year row, this row posts against the Opening_stock and
                // Stock_in_hand_LastYear ledgers with 1 as the fourth parameter. It is still dated
                // ToDate.
                if (LastYearTotal.Value > 0)
                {
                    LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.LANRERIADatabase, FCADBQueries.LANRERIASetQuerySubType.SaveClosingStockGL,
                        new QueryParamML[]
                        {
                                                   new QueryParamML(ParamTypeML.eGuidNotNull,LANRERIAWebServiceStaticData.GetDefaultAccount(apiData,  (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Opening_stock, out strErrorInfo).Ledger.id, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAWebServiceStaticData.GetDefaultAccount(apiData,  (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Stock_in_hand_LastYear, out strErrorInfo).Ledger.id, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAGuidConstants.DefClosingStockTransactionMasterID, 0),
                                                   new QueryParamML(ParamTypeML.eInt, 1, 0),
                                                   new QueryParamML(ParamTypeML.efloat, LastYearTotal.Value, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, setup.General.BaseCurrencyID, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, DivisionID, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull, BranchID, 0),
                                                   new QueryParamML(ParamTypeML.eDate,LANRERIAConvert.ToDateTimeFromString(Filter.ToDate),0),
                                                   new QueryParamML(ParamTypeML.eInt, 1, 0),
                                                   new QueryParamML(ParamTypeML.eGuidNotNull,Guid.Empty,0)
                        }));
                }
            }
        }

        /// <summary>
        /// Values stock at the day before the accounting period start and then at successive
        /// month-ends (Level3) or quarter-ends (Level4). For each date whose valuation changed, it
        /// writes the difference from the previous valuation as a row dated at that period end.
        /// </summary>
        private static void InsertStockValuationRecords_MonthQuarter(APIExtendedData apiData, StockValuationLevelinProfitLoss StockValuationLevel, LANRERIAWebReportFilter Filter, out string strErrorInfo)
        {
            strErrorInfo = "";

            // The setup supplies the base currency. If it fails, the method returns before
            // deleting anything.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // companyInfo supplies the accounting period start from which the date list begins.
            FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;


            // The caller skipped its own delete for these levels, so the clearing happens here,
            // before the Combo1 check.
            LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.LANRERIADatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteClosingStockGL,
                                   new QueryParamML[]{
                                                                new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAGuidConstants.DefClosingStockTransactionMasterID, 0),
                                                     }));


            // With Combo1 not equal to 1, the method ends after the delete with no rows written.
            if (Filter.Combo1 == 1)
            {
                if (string.IsNullOrWhiteSpace(Filter.BranchIDs.id))
                    return;

                if (string.IsNullOrWhiteSpace(Filter.DivisionIDs.id))
                    return;

                // Only the first branch and division become the row's location, while the
                // valuations cover all listed IDs.
                Guid BranchID = LANRERIAConvert.ToGuid(Filter.BranchIDs.id.Split(',')[0]);
                Guid DivisionID = LANRERIAConvert.ToGuid(Filter.DivisionIDs.id.Split(',')[0]);

                DateTime dtTillDate = LANRERIAConvert.ToDateTimeFromString(Filter.ToDate);
                List<DateTime> lstDates = new List<DateTime>();
                // The first date is the day before the period start. Its valuation is the opening
                // baseline, which is written as a full amount because dclosingStock starts at 0.
                DateTime dtWorking = LANRERIAConvert.ToDateTimeFromString(companyInfo.AccountingPeriod.from_period).AddDays(-1);
                lstDates.Add(dtWorking);

                // Every row uses the first branch as its location. Branch stays Guid.Empty and
                // fills the last (item) parameter slot.
                Guid OrgLocationBranchID = BranchID;
                Guid Branch=Guid.Empty;
                // dclosingStock holds the previous date's valuation, so each row can carry only
                // the change since then.
                double dclosingStock = 0;

                if (StockValuationLevel == StockValuationLevelinProfitLoss.Level3)
                {
                    // The loop checks the previous date before adding the next one. The list
                    // therefore can end with one period-end that lies past ToDate, and it holds at
                    // most 13 dates.
                    for (int count = 1; count <= 12; count++)
                    {
                        if (dtWorking > dtTillDate)
                            break;

                        // Lands on the last day of the next month. For example, 31 Jan + 1 month =
                        // 28 Feb, + 10 days = 10 Mar, minus 10 days = 28 Feb; and 30 Apr → 30 May
                        // → 9 Jun → 31 May.
                        dtWorking = dtWorking.AddMonths(1).AddDays(10);
                        dtWorking = dtWorking.AddDays(-1 * dtWorking.Day);
                        lstDates.Add(dtWorking);
                    }
                }
                else if (StockValuationLevel == StockValuationLevelinProfitLoss.Level4)
                {
                    // Uses the same break-before-add pattern as the monthly loop, but with at most
                    // four quarter-ends after the baseline.
                    for (int count = 1; count <= 4; count++)
                    {
                        if (dtWorking > dtTillDate)
                            break;

                        // Lands on the quarter's last day by the same method. For example, 31 Mar
                        // → 30 Jun → 10 Jul → 30 Jun, and 30 Sep → 30 Dec → 9 Jan → 31 Dec.
                        dtWorking = dtWorking.AddMonths(3).AddDays(10);
                        dtWorking = dtWorking.AddDays(-1 * dtWorking.Day);
                        lstDates.Add(dtWorking);
                    }
                }

                List<SetDataInfo> lstSetClosingQueryInfo = new List<SetDataInfo>();

                foreach (DateTime date in lstDates)
                {

                    // Each date is valued across all listed branches and divisions at the
                    // requested level. strErrorInfo is overwritten on every call.
                    StockValuationInfo Total = GetTotalStockValuation(apiData, date,
                                                                    Filter.BranchIDs.id, string.Empty, string.Empty, Filter.DivisionIDs.id,
                                                                    StockValuationLevel,
                                                                    out strErrorInfo);
                    // A date whose valuation equals the previous one adds no row. This includes a
                    // baseline of 0.
                    if (Total.Value == dclosingStock)
                        continue;

                    // The amount is the difference from the previous valuation. For example,
                    // totals of 100, 100 and 130 give rows of 100 (baseline) and 30 (third date),
                    // and a later fall gives a negative amount.
                    lstSetClosingQueryInfo.Add(new SetDataInfo(DatabaseType.LANRERIADatabase, FCADBQueries.LANRERIASetQuerySubType.SaveClosingStockGL,
                   new QueryParamML[]
                    {
                                               new QueryParamML(ParamTypeML.eGuidNotNull,LANRERIAWebServiceStaticData.GetDefaultAccount(apiData,  (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Stock_Recontruction, out strErrorInfo).Ledger.id, 0),
                                               new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAWebServiceStaticData.GetDefaultAccount(apiData,  (LANRERIAIntUtility.LANRERIADefaultLedger)LANRERIADefaultLedger.Stock_in_hand, out strErrorInfo).Ledger.id, 0),
                                               new QueryParamML(ParamTypeML.eGuidNotNull, LANRERIAGuidConstants.DefClosingStockTransactionMasterID, 0),
                                               new QueryParamML(ParamTypeML.eInt, 0, 0),
                                               new QueryParamML(ParamTypeML.efloat, Total.Value-dclosingStock, 0),
                                               new QueryParamML(ParamTypeML.eGuidNotNull, setup.General.BaseCurrencyID, 0),
                                               new QueryParamML(ParamTypeML.eGuidNotNull, DivisionID, 0),
                                               new QueryParamML(ParamTypeML.eGuidNotNull, OrgLocationBranchID, 0),
                                               new QueryParamML(ParamTypeML.eDateTime, date, 0),
                                               new QueryParamML(ParamTypeML.eInt, 1, 0),
                                               new QueryParamML(ParamTypeML.eGuidNotNull,Branch,0)
                    }));
                    // The baseline moves forward only when a row was added. Skipped dates had an
                    // equal value anyway.
                    dclosingStock = Total.Value;
                }

                // All rows for all dates go in one SetData call, whose result is passed to
                // FWUtilityFunction.ReturnWithQuery.
                FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetClosingQueryInfo));
            }
        }

        #endregion insert Data in Stock_Closing_GL_Temp
        #region GenerateQuery

        /// <summary>
        /// Produces the final report SQL text and fills QueryParameters through CreateWhereClause.
        /// It returns an empty string if the select clause is empty, if the where dictionary is
        /// null, or if anything throws.
        /// </summary>
        private static string GenerateQuery(APIExtendedData apiData, LANRERIAMenuMaster MenuMaster, Guid ReportID,
            LANRERIAWebReportFilter reportParameters, LANRERIAWebReportConfigInfo ReportConfig, string selectedIDs,
             out List<object> QueryParameters, out string strErrorInfo)
        {
            strErrorInfo = "";
            // QueryParameters stays null if the method returns before CreateWhereClause runs.
            QueryParameters = null;
            try
            {
                string strSelectClause = GenerateSelectClause(apiData, MenuMaster, ReportID, ReportConfig, out strErrorInfo);
                // An empty select clause aborts the method. strErrorInfo carries whatever
                // GenerateSelectClause set.
                if (string.IsNullOrWhiteSpace(strSelectClause))
                {
                    return string.Empty;
                }

                string strFinalQuery = strSelectClause;

                // Lets the menu or report rewrite the text before the placeholder tokens are
                // resolved.
                strFinalQuery = CustomizeDataQuery(apiData, MenuMaster, ReportID, strFinalQuery, reportParameters, out strErrorInfo);


                // The dictionary maps placeholder tokens in the query text to the text that
                // replaces them. A null result aborts the method.
                Dictionary<string, string> dictColumnWhere = CreateWhereClause(apiData, MenuMaster, strFinalQuery, reportParameters, ReportConfig, out QueryParameters, out strErrorInfo);
                if (dictColumnWhere == null)
                {
                    return string.Empty;
                }

                // Reads the first report detail only, so ReportDetail needs at least one entry or
                // the catch below returns empty.
                string strWhereInColumns = ReportConfig.ReportDetail[0].WhereInColumn;

                // An existing PARAM1 or PARAM_A entry gets the column name prefixed. For example,
                // column C and entry text T become "C T".
                if (dictColumnWhere.ContainsKey("LANRERIA_REPORT_PARAM1"))
                    dictColumnWhere["LANRERIA_REPORT_PARAM1"] = strWhereInColumns + " " + dictColumnWhere["LANRERIA_REPORT_PARAM1"];
                else if (dictColumnWhere.ContainsKey("LANRERIA_REPORT_PARAM_A"))
                    dictColumnWhere["LANRERIA_REPORT_PARAM_A"] = strWhereInColumns + " " + dictColumnWhere["LANRERIA_REPORT_PARAM_A"];
                else
                {
                    // Without either entry, a non-empty column either replaces PARAM1 directly
                    // with " And C IN " followed by selectedIDs exactly as given, or becomes
                    // PARAM1's replacement on its own.
                    if (strWhereInColumns != string.Empty)
                    {
                        if (!string.IsNullOrWhiteSpace(selectedIDs))
                        {
                            strFinalQuery = strFinalQuery.Replace("LANRERIA_REPORT_PARAM1", " And " + strWhereInColumns + " IN " + selectedIDs);
                        }
                        else
                            dictColumnWhere.Add("LANRERIA_REPORT_PARAM1", strWhereInColumns);
                    }
                }

                // Replaces each token with its text. Empty keys are skipped because String.Replace
                // throws ArgumentException for an empty old value.
                foreach (string strKeys in dictColumnWhere.Keys)
                {
                    if (strKeys != string.Empty)
                    {
                        strFinalQuery = strFinalQuery.Replace(strKeys, dictColumnWhere[strKeys]);
                    }

                }

                // This second identical pass resolves tokens that appeared inside the text
                // inserted by the first pass.
                foreach (string strKeys in dictColumnWhere.Keys)
                {
                    if (strKeys != string.Empty)
                    {
                        strFinalQuery = strFinalQuery.Replace(strKeys, dictColumnWhere[strKeys]);
                    }

                }

                // The company-name token is resolved last, after all where tokens.
                strFinalQuery = strFinalQuery.Replace("LANRERIA_REPORT_COMPANYNAME", LANRERIAWebServerConfiguration.GetCompanyDBName(null));
                return strFinalQuery;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into an empty string. QueryParameters keeps
                // whatever value it had reached.
                LANRERIAMessageLogger.LogMessageException("GenerateQuery: ", ex, true);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns either a stored ad-hoc select clause or a column list built from the
        /// configuration, with the stored ORDER BY clause always appended.
        /// </summary>
        private static string GenerateSelectClause(APIExtendedData apiData, LANRERIAMenuMaster MenuMaster, Guid ReportID, LANRERIAWebReportConfigInfo ReportConfig, out string strErrorInfo)
        {
            strErrorInfo = "";
            try
            {
                string strColumns = string.Empty;

                // Loads the stored query named by the first report detail. A null result sets the
                // error text and returns empty.
                LANRERIAWebReportQueryInfo ReportQueryInfo = (LANRERIAWebReportQueryInfo)Display_ReportQuery(apiData, ReportConfig.ReportDetail[0].DataQuery.id, out strErrorInfo);
                if (ReportQueryInfo == null)
                {
                    strErrorInfo = "Unable to get QueryInfo";
                    return "";
                }
                // In AdHoc mode the stored select text is used as is, and the configured columns
                // are ignored.
                if (ReportConfig.ReportDetail[0].QueryExecutionType == LANRERIAReportDesignMode.AdHoc)
                    strColumns = ReportQueryInfo.SelectClause;
                else
                {
                    strColumns += "Select   ";

                    if (ReportConfig.Basic.DistinctRecord)
                        strColumns += " Distinct ";

                    // lstColumns records every name already emitted so that no column appears
                    // twice. Every entry is written with a trailing comma, which is removed once
                    // at the end.
                    List<string> lstColumns = new List<string>();
                    // The report-level drill columns come first, ahead of any configured column.
                    if (!string.IsNullOrWhiteSpace(ReportConfig.Basic.DrillDataColumnName))
                    {
                        strColumns += " " + ReportConfig.Basic.DrillDataColumnName + ",";
                        lstColumns.Add(ReportConfig.Basic.DrillDataColumnName);
                    }

                    if (!string.IsNullOrWhiteSpace(ReportConfig.Basic.DrillObjectColumnName))
                    {
                        strColumns += " " + ReportConfig.Basic.DrillObjectColumnName + ",";
                        lstColumns.Add(ReportConfig.Basic.DrillObjectColumnName);
                    }

                    if (ReportConfig.ColumnDetail != null)
                    {
                        foreach (LANRERIAWebReportConfig_ColumnDetailInfo columnInfo in ReportConfig.ColumnDetail)
                        {
                            // Columns added through customization are left out of the generated
                            // list.
                            if (columnInfo.IsAddedByLANRERIACustomize)
                                continue;

                            string strName = columnInfo.Name;
                            string strDataTypeDepCol = columnInfo.DataTypeDepCol;
                            string strGrandTotalDepCol = columnInfo.GrandTotalDepCol;
                            string strDrillDataColumnName = columnInfo.DrillDataColumnName;
                            string strDrillObjectColumnName = columnInfo.DrillObjectColumnName;
                            if (!lstColumns.Contains(strName))
                            {
                                // A column with an expression is written as "expression As name".
                                // Otherwise the bare name is used.
                                if (string.IsNullOrWhiteSpace(columnInfo.Expression))
                                    strColumns = strColumns + " " + strName + ",";
                                else
                                    strColumns = strColumns + " " + columnInfo.Expression + " As " + strName + ",";
                                lstColumns.Add(strName);
                            }
                            // Each column's dependent columns (data type, grand total, drill data,
                            // drill object) follow it unless they are already listed.
                            if (!string.IsNullOrWhiteSpace(strDataTypeDepCol) && !lstColumns.Contains(strDataTypeDepCol))
                            {
                                strColumns = strColumns + " " + strDataTypeDepCol + ",";
                                lstColumns.Add(strDataTypeDepCol);
                            }
                            if (!string.IsNullOrWhiteSpace(strGrandTotalDepCol) && !lstColumns.Contains(strGrandTotalDepCol))
                            {
                                strColumns = strColumns + " " + strGrandTotalDepCol + ",";
                                lstColumns.Add(strGrandTotalDepCol);
                            }
                            if (!string.IsNullOrWhiteSpace(strDrillDataColumnName) && !lstColumns.Contains(strDrillDataColumnName))
                            {
                                strColumns = strColumns + " " + strDrillDataColumnName + ",";
                                lstColumns.Add(strDrillDataColumnName);
                            }
                            if (!string.IsNullOrWhiteSpace(strDrillObjectColumnName) && !lstColumns.Contains(strDrillObjectColumnName))
                            {
                                strColumns = strColumns + " " + strDrillObjectColumnName + ",";
                                lstColumns.Add(strDrillObjectColumnName);
                            }

                        }
                    }

                    // Appends the menu's mandatory ID column unless it is already present.
                    AddCompulsoryColumns(MenuMaster, ref strColumns);

                    // Strips the final character, which is the trailing comma when any column was
                    // added.
                    strColumns = strColumns.Remove(strColumns.Length - 1);
                }
                // If nothing was added, "Select   " loses one space and trims to SELECT, so it
                // becomes empty. The method then returns only a space plus the ORDER BY clause.
                if (strColumns.Trim().ToUpper() == "SELECT")
                    strColumns = string.Empty;

                return strColumns + " " + ReportQueryInfo.OrderByClause;
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException("GenerateSelectClause", ex, true);
                return string.Empty;
            }
        }

        /// <summary>
        /// Appends the ID column each menu needs, matched by the " name," pattern that the select
        /// builder writes.
        /// </summary>
        private static void AddCompulsoryColumns(LANRERIAMenuMaster reportObjectID, ref string strSelectClause)
        {
            List<string> lstMendotoryColumns = new List<string>();

            // Menus not listed here add no column.
            switch (reportObjectID)
            {
                case LANRERIAMenuMaster.TrialBalance:
                case LANRERIAMenuMaster.Ledger:
                    lstMendotoryColumns.Add("FGLID");
                    break;
                case LANRERIAMenuMaster.SubLedger:
                    lstMendotoryColumns.Add("FSLID");
                    break;
                case LANRERIAMenuMaster.SubParty:
                    lstMendotoryColumns.Add("FSubPartyID");
                    break;
                case LANRERIAMenuMaster.Party:
                    lstMendotoryColumns.Add("FPartyID");
                    break;
                case LANRERIAMenuMaster.Item:
                    lstMendotoryColumns.Add("FItemID");
                    break;
                case LANRERIAMenuMaster.StockRegisterWiseReport:
                case LANRERIAMenuMaster.StockRegisterWiseReport_MergePendingSpec:
                    lstMendotoryColumns.Add("PartyID");
                    break;
            }

            foreach (string strCol in lstMendotoryColumns)
            {
                // A column already written as an alias, such as "expr As FGLID,", also contains "
                // FGLID," and is not added again.
                if (!strSelectClause.Contains(" " + strCol + ","))
                    strSelectClause = strSelectClause + " " + strCol + ",";
            }
        }
        #endregion GenerateQuery
    }
}
