/*
 * Computes report-specific rows and columns in the first table of m_dsToModify, reading filter
 * values from m_Filter and looking data up through m_apiData. The loyalty, prepaid card and
 * day-wise account flow methods add an opening-balance row for each party or ledger group. The
 * ageing, depreciation and stock-ageing methods fill computed columns on existing rows. The
 * stock-ageing methods query stock transactions and split each item's closing quantity across age
 * buckets through PlaceInAgeing, which the serial-number method also uses. Several methods find
 * groups by comparing each row with the previous one, so rows of one group must be adjacent, and
 * some pass their result to UpdateDataset.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LANRERIAIntUtility;

namespace SyreZa
{
    partial class FWReportModifyDataSet
    {
        #region Functions For Reports

        #region Functions for Loyalty Points
        
        /// <summary>
        /// Adds one opening row per party. A new party is found when FPartyID differs from the
        /// previous row's, so a party's rows must be adjacent; a party that appears in two separate
        /// runs gets two opening rows. The balance comes from the OpeningBal column of the first
        /// row of each run.
        /// </summary>
        private void InsertOpeningRow_LoyaltyDetails()
        {
            System.Data.DataTable dtDataSource = m_dsToModify.Tables[0];
            
            // Starting at Guid.Empty makes the first row count as a new party. A first row whose
            // FPartyID converts to Guid.Empty matches this starting value and gets no opening row.
            Guid guiPartyID = Guid.Empty;
            
            // The ToDate filter value becomes the opening row's VDate when that column exists.
            DateTime toDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ToDate));
            
            DataRow dr = null;
            // New rows are collected and added after the loop, because adding to dtDataSource.Rows
            // while a foreach enumerates it throws an InvalidOperationException.
            List<DataRow> Rowtoadd = new List<DataRow>();
            foreach (DataRow row in dtDataSource.Rows)
            {
                if (LANRERIAConvert.ToGuid(row["FPartyID"]) != guiPartyID)
                {
                    
                    double dblBalance = LANRERIAConvert.ToDouble(row["OpeningBal"]);
                    guiPartyID = LANRERIAConvert.ToGuid(row["FPartyID"]);
                    dr = dtDataSource.NewRow();
                    dr["FPartyID"] = guiPartyID;
                    dr["CombinedVNo"] = "     Opening";
                   
                    // Optional columns are filled only when the table has them, so one method
                    // serves layouts with or without VDate, PartyName or a running balance.
                    if (dtDataSource.Columns["VDate"] != null)
                    {
                        dr["VDate"] = toDate;
                    }
                    if (dtDataSource.Columns["PartyName"] != null)
                    {
                        dr["PartyName"] = row["PartyName"];
                    }
                    if (dtDataSource.Columns["LANRERIARunningBalance"] != null)
                    {
                        dr["LANRERIARunningBalance"] = dblBalance;
                    }
                    // The sign picks the side. A non-negative balance goes to CreditPoints and a
                    // negative one to DebitPoints as a positive number: for OpeningBal -25 the row
                    // gets DebitPoints 25, while LANRERIARunningBalance keeps -25.
                    if (dblBalance >= 0)
                    {
                            dr["CreditPoints"] = dblBalance;
                    }
                    else
                    {
                          dr["DebitPoints"] = -dblBalance;
                    }
                    Rowtoadd.Add(dr);
                }
            }
            // Rows.Add appends, so the opening rows sit at the end of the table rather than next
            // to their party's rows.
            foreach (DataRow rawsa in Rowtoadd)
            {
                dtDataSource.Rows.Add(rawsa);
            }
            UpdateDataset(dtDataSource);
        }

        #endregion
        #region Functions for Prepaid Card

        /// <summary>
        /// Follows the same steps as InsertOpeningRow_LoyaltyDetails, including the rule that a
        /// party's rows must be adjacent, but writes the balance to CreditAmount or DebitAmount
        /// instead of the points columns.
        /// </summary>
        private void InsertOpeningRow_PrepaidCardDetails()
        {
            System.Data.DataTable dtDataSource = m_dsToModify.Tables[0];
            
            Guid guiPartyID = Guid.Empty;
            DateTime toDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ToDate));
            
            DataRow dr = null;
            List<DataRow> Rowtoadd = new List<DataRow>();
            foreach (DataRow row in dtDataSource.Rows)
            {
                if (LANRERIAConvert.ToGuid(row["FPartyID"]) != guiPartyID)
                {
                    double dblBalance = LANRERIAConvert.ToDouble(row["OpeningBal"]);
                    guiPartyID = LANRERIAConvert.ToGuid(row["FPartyID"]);
                    dr = dtDataSource.NewRow();
                    dr["FPartyID"] = guiPartyID;
                    dr["CombinedVNo"] = "     Opening";
                    if (dtDataSource.Columns["VDate"] != null)
                    {
                        dr["VDate"] = toDate;
                    }
                    if (dtDataSource.Columns["PartyName"] != null)
                    {
                        dr["PartyName"] = row["PartyName"];
                    }
                    if (dtDataSource.Columns["LANRERIARunningBalance"] != null)
                    {
                        dr["LANRERIARunningBalance"] = dblBalance;
                    }
                    if (dblBalance >= 0)
                    {
                        dr["CreditAmount"] = dblBalance;
                    }
                    else
                    {
                        dr["DebitAmount"] = -dblBalance;
                    }
                    Rowtoadd.Add(dr);
                }
            }
            foreach (DataRow rawsa in Rowtoadd)
            {
                dtDataSource.Rows.Add(rawsa);
            }
            UpdateDataset(dtDataSource);
        }

        #endregion
        #region Daywise Accounts Flow

        /// <summary>
        /// Inserts an opening row before the first row of each ledger, subledger or party run, with
        /// a balance read from the database as of the day before the ToDate filter value. The
        /// grouping column is chosen from the Type value of the first row only, so every row is
        /// treated as having that Type. strErrorInfo ends up holding the text from the last
        /// GetLedgerBalance call.
        /// </summary>
        private void InsertOpeningRow_DaywiseAccountsFlow(out String strErrorInfo)
        {
            strErrorInfo = "";
            DataTable dtDataSource = m_dsToModify.Tables[0];
            // An empty table has no first row to read Type from, so nothing is done.
            if (dtDataSource.Rows.Count <= 0)
            {
                return;
            }
            string strDisplayBy = LANRERIAConvert.ToString(dtDataSource.Rows[0]["Type"]);
            string strBalanceBy = string.Empty;
            GetBalanceType eBalanceType = GetBalanceType.Ledger;
            // dtFromDate is read from the ToDate filter parameter. The opening rows are dated on
            // this value, and their balance is taken one day earlier.
            DateTime dtFromDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ToDate));

            // Maps the Type text to two things: the ID column used to spot group changes, and the
            // balance kind passed to GetLedgerBalance. Any other Type leaves the table unchanged.
            if (strDisplayBy == "Ledger")
            {
                strBalanceBy = "GLID";
                eBalanceType = GetBalanceType.Ledger;
            }
            else if (strDisplayBy == "SubLedger")
            {
                strBalanceBy = "SLID";
                eBalanceType = GetBalanceType.SubLedger;
            }
            else if (strDisplayBy == "Party")
            {
                strBalanceBy = "PartyID";
                eBalanceType = GetBalanceType.Party;
            }
            else
            {
                return;
            }

            Guid guiID = System.Guid.Empty;
            // The Branch and Division filter values are comma separated lists turned into quoted
            // SQL lists. Embedded single quotes are doubled and each comma becomes ',', so a,b
            // becomes 'a','b'. An empty value stays empty.
            string strSelectedLedgers = m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.Branch);
            if (strSelectedLedgers != string.Empty)
            {
                strSelectedLedgers = "'" + strSelectedLedgers.Replace("'", "''").Replace(",", "','") + "'";
            }
            string strSelectedLocations = m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.Division);
            if (strSelectedLocations != string.Empty)
            {
                strSelectedLocations = "'" + strSelectedLocations.Replace("'", "''").Replace(",", "','") + "'";
            }
            // An index loop is used because rows are inserted during the pass. After InsertAt(dr,
            // i), the current row moves to i+1. The next iteration reads it, sees the same ID as
            // guiID and moves on, so each run gets one opening row.
            for (int i = 0; i < dtDataSource.Rows.Count; i++)
            {
                DataRow row = dtDataSource.Rows[i];
                if (LANRERIAConvert.ToGuid(row[strBalanceBy]) != guiID)
                {
                    guiID = LANRERIAConvert.ToGuid(row[strBalanceBy]);
                    // The balance is requested as of the day before dtFromDate, with an empty Guid
                    // and an empty string as the last arguments.
                    double dblBalance = FWDataFunctions.GetLedgerBalance(m_apiData, eBalanceType, guiID, strSelectedLedgers, strSelectedLocations, dtFromDate.AddDays(-1), System.Guid.Empty, out strErrorInfo, "");
                    // A zero balance adds no row. guiID has already been updated, so later rows of
                    // the same group do not trigger another lookup.
                    if (dblBalance == 0)
                        continue;

                    DataRow dr = dtDataSource.NewRow();
                    dr["VDate"] = dtFromDate;
                    dr["GLID"] = LANRERIAConvert.ToGuid(row["GLID"]);
                    dr["GLName"] = LANRERIAConvert.ToString(row["GLName"]);
                    // The opening row copies GLID and GLName from the group's first row. It also
                    // copies PartyID and PartyName when a PartyName column exists, or else SLID
                    // and SLName when an SLName column exists.
                    if (dtDataSource.Columns["PartyName"] != null)
                    {
                        dr["PartyID"] = LANRERIAConvert.ToGuid(row["PartyID"]);
                        dr["PartyName"] = LANRERIAConvert.ToString(row["PartyName"]);
                    }
                    else if (dtDataSource.Columns["SLName"] != null)
                    {
                        dr["SLID"] = LANRERIAConvert.ToGuid(row["SLID"]);
                        dr["SLName"] = LANRERIAConvert.ToString(row["SLName"]);
                    }
                    // A positive balance counts as a debit here. A balance of 500 gives DrAmount
                    // 500, -500 gives CrAmount 500, and the running balance keeps the signed
                    // value.
                    if (dblBalance >= 0)
                    {
                        dr["DrAmount"] = dblBalance;
                    }
                    else
                    {
                        dr["CrAmount"] = -dblBalance;
                    }
                    if (dtDataSource.Columns["LANRERIARunningBalance"] != null)
                    {
                        dr["LANRERIARunningBalance"] = dblBalance;
                    }
                    dtDataSource.Rows.InsertAt(dr, i);
                    // AcceptChanges runs after each insert and marks every row of the table as
                    // unchanged.
                    dtDataSource.AcceptChanges();
                }
            }
        }
        #endregion

        #region Customize Ageing Analysis

        /// <summary>
        /// Fills the exchange fluctuation and an ageing column for each row of an outstanding-bills
        /// table. It uses the AsOnDate and AgeingType filters and the buckets in
        /// m_Filter.AgeingList. Columns are assigned, not added to, so each row's OSAmt lands in at
        /// most one of NotDue, Ageing7 or Ageing1 and up.
        /// </summary>
        private void Customize_AgeingAnalysis(out String strErrorInfo)
        {
            strErrorInfo = "";
            DataTable dtDataSource = m_dsToModify.Tables[0];
            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));
            int intAgeingType = LANRERIAConvert.ToInt32(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AgeingType));
            // Caches one conversion rate per CurrencyID, so each currency is looked up once per
            // call. The rate converts to the company's base currency as on the AsOnDate.
            Dictionary<Guid, double> dictLocalConvRate = new Dictionary<Guid, double>();
            double dblLocalConvRate;
            foreach (DataRow row in dtDataSource.Rows)
            {
                dblLocalConvRate = 1;
                if (dictLocalConvRate.ContainsKey(LANRERIAConvert.ToGuid(row["CurrencyID"])))
                {
                    dblLocalConvRate = dictLocalConvRate[LANRERIAConvert.ToGuid(row["CurrencyID"])];
                }
                else
                {
                    // The first time a currency appears, GetCompanyDivisionSetup and
                    // GetCurrencyConversionRate both write strErrorInfo, so it keeps the message
                    // from the later call.
                    dblLocalConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(m_apiData, LANRERIAConvert.ToGuid(row["CurrencyID"]), LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BaseCurrencyID), asOnDate.Date, out strErrorInfo);
                    dictLocalConvRate.Add(LANRERIAConvert.ToGuid(row["CurrencyID"]), dblLocalConvRate);
                }
                // Fluctuation is the outstanding foreign amount times the difference between the
                // row's stored LocalConvRate and the current rate. OSCurAmt 100, LocalConvRate 80
                // and a current rate of 82 give 100 × (80 − 82) = −200.
                double dblFluctuation = LANRERIAConvert.ToDouble(row["OSCurAmt"]) * (LANRERIAConvert.ToDouble(row["LocalConvRate"]) - dblLocalConvRate);
                row["Fluctuation"] = dblFluctuation;
                // Age starts at -1, so an AgeingType other than 0 or 1, or type 2 outside the
                // BankBook menu, leaves the row not due. Ages are whole days from TimeSpan.Days,
                // and a date after the as-on date gives a negative age, which also counts as not
                // due.
                int intAge = -1;
                if (intAgeingType == 0)
                {
                    intAge = asOnDate.Subtract(LANRERIAConvert.ToDateTime(row["BillDate"])).Days;
                }
                else if (intAgeingType == 1)
                {
                    intAge = asOnDate.Subtract(LANRERIAConvert.ToDateTime(row["DueDate"])).Days;
                }
                else if (intAgeingType == 2 && m_MenuMaster == LANRERIAMenuMaster.BankBook)
                {
                    intAge = asOnDate.Subtract(LANRERIAConvert.ToDateTime(row["PartyDate"])).Days;
                }

                // When the table has a Type column, any row whose Type is not
                // AgeingType.OutStanding is forced into NotDue regardless of its dates.
                if (dtDataSource.Columns.Contains("Type"))
                {
                    if (LANRERIAConvert.ToInt32(row["Type"]) != (int)AgeingType.OutStanding)
                    {
                        intAge = -1;
                    }
                }

                if (intAge < 0)
                {
                    row["NotDue"] = LANRERIAConvert.ToDouble(row["OSAmt"]);
                }
                else if (m_Filter.AgeingList == null || m_Filter.AgeingList.Count <= 0 || intAge > m_Filter.AgeingList[m_Filter.AgeingList.Count - 1].To)
                {
                    // Ageing7 takes ages beyond the last bucket's To, or every non-negative age
                    // when no bucket list is set. This relies on the last list entry having the
                    // highest To.
                    row["Ageing7"] = LANRERIAConvert.ToDouble(row["OSAmt"]);
                }
                else
                {
                    // Picks the first bucket whose inclusive From..To range holds the age and
                    // writes to Ageing1, Ageing2 and so on by list position. With buckets 0-30 and
                    // 31-60, an age of 45 goes to Ageing2. An age in a gap between ranges matches
                    // nothing, and no bucket column is written.
                    int i = 0;
                    foreach (LANRERIA_DecimalFromTo ageing in m_Filter.AgeingList)
                    {
                        if (intAge >= ageing.From && intAge <= ageing.To)
                        {
                            row["Ageing" + (i + 1)] = LANRERIAConvert.ToDouble(row["OSAmt"]);
                            break;
                        }
                        i++;
                    }

                }
            }
        }
        #endregion

        #region Customize Depreciation Schedule

        /// <summary>
        /// Computes each asset ledger row's depreciation from the start of the accounting period to
        /// the AsOnDate, then the closing depreciation and the opening and closing net blocks. The
        /// DisplayMode filter picks income-tax or company-act rules, and the AgeingType filter
        /// picks the SLM rate columns or the WDM ones. Transactions on ledgers of nature
        /// DepreciationACTIncome in that period are matched to rows by GLID and adjust the amount.
        /// </summary>
        private void Customize_DepreciationSchedule(out String strErrorInfo)
        {
            DataTable dtDataSource = m_dsToModify.Tables[0];
            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));
            int intDisplayMode = LANRERIAConvert.ToInt32(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.DisplayMode));
            int intSelectedBlock = LANRERIAConvert.ToInt32(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AgeingType));

            double dblModifier = 0;
            double dblPercentage = 0;
            double dblAmount = 0;

            // days is a double, so days / 365 below is a fractional year, not integer division;
            // 182 days gives about 0.4986.
            double days = asOnDate.Subtract(LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(m_apiData, out strErrorInfo).AccountingPeriod.from_period)).Days;

            string strWhere;
            // Limits transactions to ledgers whose Nature is the DepreciationACTIncome value, with
            // voucher dates from the period start to the AsOnDate wrapped in
            // LANRERIA_QUERY_FORMATDATE.
            strWhere = " And GLID IN (Select ID From MstLedger Where Nature = " + GLNatureType.DepreciationACTIncome.GetHashCode() + ") ";
            strWhere = strWhere + " And VDate >= LANRERIA_QUERY_FORMATDATE(" + LANRERIAWebServiceStaticData.GetCompanyInfo(m_apiData, out strErrorInfo).AccountingPeriod.from_period + ") And VDate <= LANRERIA_QUERY_FORMATDATE(" + asOnDate + ")";
            DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectTransaction, m_apiData.db_name, new object[] { strWhere }, true, out strErrorInfo);
            // Any error text from the query returns before any row is touched.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            foreach (DataRow row in dtDataSource.Rows)
            {
                double dblRitAdded = 0;
                DataRow[] rowsRitAdded = null;
                // When the query gave no usable data, rowsRitAdded stays null and only the
                // opening-based depreciation is computed.
                if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    rowsRitAdded = dsData.Tables[0].Select("GLID = '" + row["GLID"] + "' ");
                }

                // In income-tax mode, the opening charge is the base amount times the rate,
                // prorated by days/365. GrossBlock_Opening 100000, a 10 percent rate and 182 days
                // give 100000 × 10 / 100 × 0.4986 ≈ 4986.
                if (intDisplayMode == (int)DepreciationScheduleMode.Income)
                {//Income - For Income Tax
                    dblModifier = days / 365;
                    if (intSelectedBlock == (int)DepreciationBlockMode.SLM)
                    {
                        dblPercentage = LANRERIAConvert.ToDouble(row["IncTaxSLM_Rate"]);
                        dblAmount = LANRERIAConvert.ToDouble(row["GrossBlock_Opening"]);
                    }
                    else
                    {
                        // WDM rates apply to the written-down value, which is gross opening less
                        // depreciation opening; the company-act branch below does the same.
                        dblPercentage = LANRERIAConvert.ToDouble(row["IncTaxWDM_Rate"]);
                        dblAmount = LANRERIAConvert.ToDouble(row["GrossBlock_Opening"]) - LANRERIAConvert.ToDouble(row["Depreciation_Opening"]);
                    }
                    dblRitAdded = dblAmount * dblPercentage / 100 * dblModifier;

                    if (rowsRitAdded != null && rowsRitAdded.Length > 0)
                    {
                        // Each transaction gets the full rate if dated within six months of the
                        // period start and half the rate after that. Debits add and credits
                        // subtract. A 20000 debit dated seven months in at 15 percent adds 20000 ×
                        // 15 / 100 × 0.5 = 1500.
                        foreach (DataRow row1 in rowsRitAdded)
                        {
                            // The period start is fetched again through GetCompanyInfo for every
                            // transaction row, and each call overwrites strErrorInfo.
                            if (LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(m_apiData, out strErrorInfo).AccountingPeriod.from_period).AddMonths(6) < LANRERIAConvert.ToDateTime(row1["VDate"]))
                            {
                                dblModifier = 0.5;
                            }
                            else
                            {
                                dblModifier = 1;
                            }
                            dblAmount = LANRERIAConvert.ToDouble(row1["Amount"]);
                            if (LANRERIAConvert.ToInt32(row1["DebitCredit"]) == (int)DebitCreditState.Debit)
                                dblRitAdded = dblRitAdded + (dblAmount * dblPercentage / 100 * dblModifier);
                            else
                                dblRitAdded = dblRitAdded - (dblAmount * dblPercentage / 100 * dblModifier);
                        }
                    }
                }
                else
                {//Company Act - For Balance Sheet

                    // Company-act mode uses the same opening-based formula with the ComAct rate
                    // columns.
                    dblModifier = days / 365;
                    if (intSelectedBlock == (int)DepreciationBlockMode.SLM)
                    {
                        dblPercentage = LANRERIAConvert.ToDouble(row["ComActSLM_Rate"]);
                        dblAmount = LANRERIAConvert.ToDouble(row["GrossBlock_Opening"]);
                    }
                    else
                    {
                        dblPercentage = LANRERIAConvert.ToDouble(row["ComActWDM_Rate"]);
                        dblAmount = LANRERIAConvert.ToDouble(row["GrossBlock_Opening"]) - LANRERIAConvert.ToDouble(row["Depreciation_Opening"]);
                    }
                    dblRitAdded = dblAmount * dblPercentage / 100 * dblModifier;

                    if (rowsRitAdded != null && rowsRitAdded.Length > 0)
                    {
                        // Here each transaction is prorated by its own days to the AsOnDate. A
                        // 50000 debit 73 days before the as-on date at 10 percent adds 50000 × 10
                        // / 100 × 0.2 = 1000.
                        foreach (DataRow row1 in rowsRitAdded)
                        {
                            dblModifier = asOnDate.Subtract(LANRERIAConvert.ToDateTime(row1["VDate"])).Days / 365d;
                            dblAmount = LANRERIAConvert.ToDouble(row1["Amount"]);
                            if (LANRERIAConvert.ToInt32(row1["DebitCredit"]) == (int)DebitCreditState.Debit)
                                dblRitAdded = dblRitAdded + (dblAmount * dblPercentage / 100 * dblModifier);
                            else
                                dblRitAdded = dblRitAdded - (dblAmount * dblPercentage / 100 * dblModifier);
                        }
                    }
                }

                // Closing depreciation is opening plus the period charge plus
                // Depreciation_Adjustment. Net block is gross minus depreciation at each end.
                row["Depreciation_During"] = dblRitAdded;
                row["Depreciation_Closing"] = LANRERIAConvert.ToDouble(row["Depreciation_Opening"]) + dblRitAdded + LANRERIAConvert.ToDouble(row["Depreciation_Adjustment"]);

                row["NetBlock_Opening"] = LANRERIAConvert.ToDouble(row["GrossBlock_Opening"]) - LANRERIAConvert.ToDouble(row["Depreciation_Opening"]);
                row["NetBlock_Closing"] = LANRERIAConvert.ToDouble(row["GrossBlock_Closing"]) - LANRERIAConvert.ToDouble(row["Depreciation_Closing"]);
            }
        }
        #endregion

        #region Customize ItemStockAgeingAnalysis

        /// <summary>
        /// Splits each item's closing quantity across age buckets using stock rows from the
        /// SelectItemStockAgeing query. Quantities and values are recorded through PlaceInAgeing.
        /// Rows are matched by ItemID alone, so one table row collects an item's stock rows from
        /// all selected branches.
        /// </summary>
        private void Customize_ItemStockAgeingAnalysisWithoutBranch(out String strErrorInfo)
        {
            DataTable dtDataSource = m_dsToModify.Tables[0];
            // The ValuationDate filter text goes into the query unchanged, or "0" when blank.
            // dtValuationDate, used for the query and for ages, comes from the AsOnDate filter.
            string asOnDate = m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ValuationDate);
            if (string.IsNullOrWhiteSpace(asOnDate)) { asOnDate = "0"; }
            DateTime dtValuationDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));

            LANRERIADataReportParameterInfo parmBranch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Branch);
            LANRERIADataReportParameterInfo parmDivision = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Division);
            LANRERIADataReportParameterInfo parmItem = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Item);
            bool isByGSTType = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ByGSTType).Value == "True";

            string where = string.Empty;
            // i and parms are shared across the CommaSeperatedIDs calls for branch, division and
            // item, which receive i by reference and fill parms. The resulting list is what
            // GetData receives as parameters.
            List<string> parms = new List<string>();
            int i = 0;
            // The branch filter is added only when the selected count differs from the company's
            // branch count. The division filter is added when its parameter is visible, and the
            // item filter unless the item list is disabled.
            if (parmBranch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                where = where + " And ST.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(parmBranch.Value, ref i, parms) + ") ";
            }
            if (parmDivision.Visible)
            {
                where = where + " And ST.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(parmDivision.Value, ref i, parms) + ") ";
            }
            if (parmItem.ListState != LANRERIADataReportListStateEnum.ListDisabled)
            {
                where = where + " And ST.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(parmItem.Value, ref i, parms) + ") ";
            }

            // Builds a subquery column that sums extra costs per stock detail, adding when
            // DebitCredit is 0 and subtracting otherwise; ISNULL turns no rows into 0. When
            // purchase invoices update stock, costs are found through EtLinkage rows of the
            // PODelivery voucher type whose DeliveryItemID is the stock detail. Otherwise they are
            // matched on the detail ID directly.
            string stockAddColumn = " ISNULL( (Select Sum(Case When DebitCredit = 0 then ExtraCost Else -ExtraCost End) From EtStockTransFileExtraCost Where 1=1 ";
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(m_apiData, LANRERIAMenuMaster.POInvoice, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
            {
                stockAddColumn = stockAddColumn + " And DocumentDetailID in (Select DetailID From EtLinkage Where VType = " + LANRERIAMenuMaster.PODelivery.GetHashCode() + " And DeliveryItemID = ST.VDetailID) ";
            }
            else
            {
                stockAddColumn = stockAddColumn + " And DocumentDetailID = ST.VDetailID ";
            }
            stockAddColumn = stockAddColumn + " ), 0) ";

            string excludedVType = "(" + GetExcludeVTypeForValuation(out strErrorInfo) + ")";
            string[] parms1;
            // Unless ByGSTType is "True", rows whose GSTType equals PurchaseGSTType.Treatment8 are
            // excluded, with a null GSTType read as 0.
            if (!isByGSTType)
            {
                where = where + " And ISNULL(B.GSTType, 0) <> " + (int)PurchaseGSTType.Treatment8;
            }
            string strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectItemStockAgeing, out parms1, new object[] { dtValuationDate, asOnDate, where, stockAddColumn, excludedVType });
            DataSet dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, parms.ToArray(), true, out strErrorInfo);
            // A query error returns before any row is changed.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            foreach (DataRow itmStock in dtDataSource.Rows)
            {
                // Stock rows are taken newest first, so the closing quantity is attributed to the
                // latest receipts. Only the older rows still needed reach higher age buckets.
                DataRow[] rows = dsData.Tables[0].Select("ItemID = '" + itmStock["ItemID"] + "'", "VDate Desc");
                if (rows == null || rows.Length == 0)
                {
                    continue;
                }

                double dblClosingtQty = LANRERIAConvert.ToDouble(itmStock["ClosingBalance"]);
                int intAge = 0;
                foreach (DataRow row in rows)
                {
                    // Ages are whole days to dtValuationDate, and future-dated rows are clamped to
                    // age 0.
                    intAge = dtValuationDate.Subtract(LANRERIAConvert.ToDateTime(row["Vdate"])).Days;
                    if (intAge < 0)
                        intAge = 0;
                    double dblQty = LANRERIAConvert.ToDouble(row["StockQty"]);
                    double dblValue = 0;
                    // Zero-quantity rows are skipped, which also keeps the ExtraCost / dblQty
                    // division below from dividing by zero.
                    if (dblQty == 0)
                    {
                        continue;
                    }
                    // A row that fits in the remaining closing quantity is placed in full. With
                    // closing 15 and rows of 10 at age 5 and then 8 at age 40, the 10 go to the
                    // age-5 bucket and leave 5. The 8 exceed that, so only 5 go to the age-40
                    // bucket and the loop stops.
                    if (dblQty <= dblClosingtQty)
                    {
                        // Value is the row's rate plus its extra cost spread per unit: 10 units at
                        // rate 20 with extra cost 50 give 10 × (20 + 5) = 250.
                        dblValue = dblQty * (LANRERIAConvert.ToDouble(row["Rate"]) + (LANRERIAConvert.ToDouble(row["ExtraCost"]) / dblQty));
                        PlaceInAgeing(itmStock, m_Filter.AgeingList, intAge, dblQty, dblValue);
                        dblClosingtQty = dblClosingtQty - dblQty;
                    }
                    else
                    {
                        // The partial part keeps the full row's per-unit cost, dividing ExtraCost
                        // by the row's own quantity. With a closing balance of zero, the first
                        // nonzero row lands here and adds zero.
                        dblValue = dblClosingtQty * (LANRERIAConvert.ToDouble(row["Rate"]) + (LANRERIAConvert.ToDouble(row["ExtraCost"]) / dblQty));
                        PlaceInAgeing(itmStock, m_Filter.AgeingList, intAge, dblClosingtQty, dblValue);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same as Customize_ItemStockAgeingAnalysisWithoutBranch, except stock rows are matched on
        /// both ItemID and BranchID, so each table row is aged only from its own branch's rows.
        /// </summary>
        private void Customize_ItemStockAgeingAnalysis(out String strErrorInfo)
        {
            DataTable dtDataSource = m_dsToModify.Tables[0];
            string asOnDate = m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ValuationDate);
            if (string.IsNullOrWhiteSpace(asOnDate)) { asOnDate = "0"; }
            DateTime dtValuationDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));

            LANRERIADataReportParameterInfo parmBranch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Branch);
            LANRERIADataReportParameterInfo parmDivision = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Division);
            LANRERIADataReportParameterInfo parmItem = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Item);
            bool isByGSTType = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ByGSTType).Value == "True";

            string where = string.Empty;
            List<string> parms = new List<string>();
            int i = 0;
            if (parmBranch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                where = where + " And ST.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(parmBranch.Value, ref i, parms) + ") ";
            }
            if (parmDivision.Visible)
            {
                where = where + " And ST.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(parmDivision.Value, ref i, parms) + ") ";
            }
            if (parmItem.ListState != LANRERIADataReportListStateEnum.ListDisabled)
            {
                where = where + " And ST.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(parmItem.Value, ref i, parms) + ") ";
            }

            string stockAddColumn = " ISNULL( (Select Sum(Case When DebitCredit = 0 then ExtraCost Else -ExtraCost End) From EtStockTransFileExtraCost Where 1=1 ";
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(m_apiData, LANRERIAMenuMaster.POInvoice, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
            {
                stockAddColumn = stockAddColumn + " And DocumentDetailID in (Select DetailID From EtLinkage Where VType = " + LANRERIAMenuMaster.PODelivery.GetHashCode() + " And DeliveryItemID = ST.VDetailID) ";
            }
            else
            {
                stockAddColumn = stockAddColumn + " And DocumentDetailID = ST.VDetailID ";
            }
            stockAddColumn = stockAddColumn + " ), 0) ";

            string excludedVType = "(" + GetExcludeVTypeForValuation(out strErrorInfo) + ")";
            string[] parms1;
            if (!isByGSTType)
            {
                where = where + " And ISNULL(B.GSTType, 0) <> " + (int)PurchaseGSTType.Treatment8;
            }
            string strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectItemStockAgeing, out parms1, new object[] { dtValuationDate, asOnDate, where, stockAddColumn, excludedVType });
            DataSet dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, parms.ToArray(), true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            foreach (DataRow itmStock in dtDataSource.Rows)
            {
                // The BranchID condition is the only difference in how rows are selected. The
                // newest-first order and the consumption loop below are unchanged.
                DataRow[] rows = dsData.Tables[0].Select("ItemID = '" + itmStock["ItemID"] + "' and BranchID = '" + itmStock["BranchID"] + "'", "VDate Desc");
                if (rows == null || rows.Length == 0)
                {
                    continue;
                }

                double dblClosingtQty = LANRERIAConvert.ToDouble(itmStock["ClosingBalance"]);
                int intAge = 0;
                foreach (DataRow row in rows)
                {
                    intAge = dtValuationDate.Subtract(LANRERIAConvert.ToDateTime(row["Vdate"])).Days;
                    if (intAge < 0)
                        intAge = 0;
                    double dblQty = LANRERIAConvert.ToDouble(row["StockQty"]);
                    double dblValue = 0;
                    if (dblQty == 0)
                    {
                        continue;
                    }
                    if (dblQty <= dblClosingtQty)
                    {
                        dblValue = dblQty * (LANRERIAConvert.ToDouble(row["Rate"]) + (LANRERIAConvert.ToDouble(row["ExtraCost"]) / dblQty));
                        PlaceInAgeing(itmStock, m_Filter.AgeingList, intAge, dblQty, dblValue);
                        dblClosingtQty = dblClosingtQty - dblQty;
                    }
                    else
                    {
                        dblValue = dblClosingtQty * (LANRERIAConvert.ToDouble(row["Rate"]) + (LANRERIAConvert.ToDouble(row["ExtraCost"]) / dblQty));
                        PlaceInAgeing(itmStock, m_Filter.AgeingList, intAge, dblClosingtQty, dblValue);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Ages serial-numbered stock by PurchaseDate against the AsOnDate filter. In detail mode
        /// each row keeps its own quantity in its bucket. Otherwise rows are rolled up per ItemID
        /// and SubItemID into a new table, which is passed to UpdateDataset.
        /// </summary>
        private void Customize_StockAgeingBasedOnSerialNo(bool IsDetail)
        {
            DataTable dtDataSource = m_dsToModify.Tables[0];
            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));

            int intAge = 0;
            if (IsDetail)
            {
                foreach (DataRow row in dtDataSource.Rows)
                {
                    intAge = asOnDate.Subtract(LANRERIAConvert.ToDateTime(row["PurchaseDate"])).Days;
                    PlaceInAgeing(row, m_Filter.AgeingList, intAge, LANRERIAConvert.ToDouble(row["Qty"]));
                    // Balance grows by Qty after bucketing. PlaceInAgeing gets no value here, so
                    // no Value column changes.
                    row["Balance"] = LANRERIAConvert.ToDouble(row["Balance"]) + LANRERIAConvert.ToDouble(row["Qty"]);
                }
            }
            else
            {
                // Copy brings the schema and the rows, and clearing the rows leaves an empty table
                // with the same columns for the summary.
                DataTable summaryTable = dtDataSource.Copy();
                summaryTable.Rows.Clear();

                Guid guiItemID = Guid.Empty;
                Guid guiSubItemID = Guid.Empty;
                DataRow summaryTableRow = null;
                foreach (DataRow row in dtDataSource.Rows)
                {
                    // A new summary row starts whenever the ItemID and SubItemID pair differs from
                    // the previous row's. Rows of one pair must be adjacent to end up in a single
                    // summary row.
                    if (LANRERIAConvert.ToGuid(row["ItemID"]) != guiItemID || LANRERIAConvert.ToGuid(row["SubItemID"]) != guiSubItemID)
                    {
                        guiItemID = LANRERIAConvert.ToGuid(row["ItemID"]);
                        guiSubItemID = LANRERIAConvert.ToGuid(row["SubItemID"]);
                        summaryTableRow = summaryTable.NewRow();
                        summaryTableRow["ItemID"] = row["ItemID"];
                        summaryTableRow["SubItemID"] = row["SubItemID"];
                        summaryTableRow["ItemName"] = row["ItemName"];
                        summaryTableRow["SubItemName"] = row["SubItemName"];
                        summaryTable.Rows.Add(summaryTableRow);
                    }
                    // Each source row adds its Qty both to the summary Balance and to the bucket
                    // for its own age. A summary row's buckets therefore sum to its Balance
                    // whenever every age falls into some bucket.
                    summaryTableRow["Balance"] = LANRERIAConvert.ToDouble(summaryTableRow["Balance"]) + LANRERIAConvert.ToDouble(row["Qty"]);
                    intAge = asOnDate.Subtract(LANRERIAConvert.ToDateTime(row["PurchaseDate"])).Days;
                    PlaceInAgeing(summaryTableRow, m_Filter.AgeingList, intAge, LANRERIAConvert.ToDouble(row["Qty"]));
                }
                UpdateDataset(summaryTable);
            }
        }
        /// <summary>
        /// Adds Amount to the bucket column for an age in days and, when Amount2 is nonzero, adds
        /// Amount2 to the matching Value column. Unlike Customize_AgeingAnalysis it accumulates, so
        /// repeated calls on one row add up. A null row is ignored.
        /// </summary>
        private void PlaceInAgeing(DataRow dr, List<LANRERIA_DecimalFromTo> listAgeing, int days, double Amount, double Amount2 = 0)
        {
            if (dr == null)
            {
                return;
            }

            // Negative days add to NotDue and, with a nonzero Amount2, to NotDueValue.
            if (days < 0)
            {
                dr["NotDue"] = LANRERIAConvert.ToDouble(dr["NotDue"]) + Amount;
                if (Amount2 != 0)
                {
                    dr["NotDueValue"] = LANRERIAConvert.ToDouble(dr["NotDueValue"]) + Amount2;
                }
            }
            else if (listAgeing == null || listAgeing.Count <= 0 || days > listAgeing[listAgeing.Count - 1].To)
            {
                // Reached when no bucket list is given or days exceed the To of the last entry,
                // which is taken as the upper limit.
                dr["Ageing7"] = LANRERIAConvert.ToDouble(dr["Ageing7"]) + Amount;
                if (Amount2 != 0)
                {
                    dr["Ageing7Value"] = LANRERIAConvert.ToDouble(dr["Ageing7Value"]) + Amount2;
                }
            }
            else
            {
                // The first matching inclusive range wins, and its list position gives the column
                // number. With 0-30, 31-60 and 61-90, 75 days update Ageing3 and, if Amount2 is
                // set, Ageing3Value. Days in a gap between ranges update nothing.
                int i = 0;
                foreach (LANRERIA_DecimalFromTo ageing in listAgeing)
                {
                    if (days >= ageing.From && days <= ageing.To)
                    {
                        dr["Ageing" + (i + 1)] = LANRERIAConvert.ToDouble(dr["Ageing" + (i + 1)]) + Amount;
                        if (Amount2 != 0)
                        {
                            dr["Ageing" + (i + 1) + "Value"] = LANRERIAConvert.ToDouble(dr["Ageing" + (i + 1) + "Value"]) + Amount2;
                        }
                        break;
                    }
                    i++;
                }
            }
        }
        #endregion

        #endregion
    }
}
