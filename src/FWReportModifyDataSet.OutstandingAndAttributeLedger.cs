/*
 * Adjusts report data already loaded into m_dsToModify before it is shown: it computes days and
 * interest per ledger entry, ages outstanding bills against the report end date, and adds
 * opening-balance rows for an attribute ledger. Report options come from m_Filter. Each method
 * reads the first table of m_dsToModify and edits its rows in place. UpdateDataset then copies the
 * rows that should remain into a new table and puts that table into a fresh DataSet in
 * m_dsToModify. The bill methods also take a ref party index, wrap it into the range of selected
 * parties and write it back, so the caller can step from one party to the next.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using LANRERIAIntUtility;
using CR2emb;

namespace SyreZa
{
    partial class FWReportModifyDataSet
    {
        #region Customization

        /// <summary>
        /// Fills Days, DrCr, Amount and Interest on each transaction row. Rows are grouped by
        /// LedgerName, and each row's interest runs from its own VDate to the next row's VDate in
        /// the same ledger. The last row of a ledger runs to the report end date instead. The debit
        /// rate comes from ReportCustomParam2 and the credit rate from ReportCustomParam3, both as
        /// yearly percentages.
        /// </summary>
        private void Customize_LoanInterestStatement()
        {
            // The rows are edited in place, so the table stays in m_dsToModify and nothing has to
            // be put back.
            DataTable dtTransactions = m_dsToModify.Tables[0];

            int i;
            int Days = 0;
            double dbDebitInterestRate = LANRERIAConvert.ToDouble(m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ReportCustomParam2).Value);
            double dbCreditInterestRate = LANRERIAConvert.ToDouble(m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ReportCustomParam3).Value);
            // These start at DBMinimumDate but are overwritten before use; they only need a value
            // before the loop begins.
            DateTime dtEndDate = LANRERIAConvert.DBMinimumDate;
            DateTime dtStartDate = LANRERIAConvert.DBMinimumDate;
            double dbInterestRate = 0;
            string LedgerName = string.Empty;

            DataRow[] drs = null;
            // LedgerName holds the ledger handled most recently. A ledger's rows are worked out
            // only when a row's name differs from the previous row's, which happens once for each
            // run of consecutive rows with the same name.
            foreach (DataRow dr in dtTransactions.Rows)
            {
                string LedgerNameCurrent = LANRERIAConvert.ToString(dr["LedgerName"]);
                if (LedgerNameCurrent != LedgerName)
                {
                    // Doubling single quotes keeps a ledger name such as O'Neil from ending the
                    // quoted literal in the filter expression. Select returns the rows in table
                    // order, so each row is paired with the next one in that order.
                    drs = dtTransactions.Select("LedgerName = '" + LedgerNameCurrent.Replace("'", "''") + "'");
                    // The loop starts at 1 so that drs[i - 1] is the row being filled and drs[i]
                    // gives the date its period ends on. When it finishes, i equals drs.Length, so
                    // drs[i - 1] below is the ledger's last row. When the ledger has one row, the
                    // loop does not run, i stays 1 and that single row is handled below.
                    for (i = 1; i <= drs.Length - 1; i++)
                    {
                        dtEndDate = LANRERIAConvert.ToDateTime(drs[i]["VDate"]);
                        dtStartDate = LANRERIAConvert.ToDateTime(drs[i - 1]["VDate"]);
                        // TimeSpan.Days gives whole days. A later VDate that comes before the
                        // current one gives a negative count.
                        Days = (dtEndDate.Subtract(dtStartDate)).Days;
                        drs[i - 1]["Days"] = Days;
                        // DrCr and the rate are taken from the signed Amount before the next line
                        // replaces it with its absolute value. Doing them after that line would
                        // make every row "Debit" and charge the debit rate.
                        drs[i - 1]["DrCr"] = LANRERIAConvert.ToDouble(drs[i - 1]["Amount"]) < 0 ? "Credit" : "Debit";
                        dbInterestRate = LANRERIAConvert.ToDouble(drs[i - 1]["Amount"]) < 0 ? dbCreditInterestRate : dbDebitInterestRate;
                        // From here on Amount holds a size only; the direction is kept in DrCr.
                        drs[i - 1]["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(drs[i - 1]["Amount"]));
                        // 365.0 keeps the division in floating point; Days / 365 would be integer
                        // division and give 0 for any period under a year. Example: Amount -1000
                        // becomes Credit 1000, and with a 6% credit rate over 30 days the interest
                        // is 1000 * 6 / 100 * 30 / 365 ≈ 4.93.
                        drs[i - 1]["Interest"] = LANRERIAConvert.ToDouble(drs[i - 1]["Amount"]) * dbInterestRate / 100 * (Days / 365.0);
                    }
                    // The ledger's last entry has no next row, so its period closes at the report
                    // end date taken from the filter.
                    dtEndDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ReportEndDate).Value);
                    // i - 1 is the last index here (or 0 for a one-row ledger), as set up by the
                    // loop above.
                    dtStartDate = LANRERIAConvert.ToDateTime(drs[i - 1]["VDate"]);
                    Days = (dtEndDate.Subtract(dtStartDate)).Days;
                    drs[i - 1]["Days"] = Days;
                    drs[i - 1]["DrCr"] = LANRERIAConvert.ToDouble(drs[i - 1]["Amount"]) < 0 ? "Credit" : "Debit";
                    dbInterestRate = LANRERIAConvert.ToDouble(drs[i - 1]["Amount"]) < 0 ? dbCreditInterestRate : dbDebitInterestRate;
                    drs[i - 1]["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(drs[i - 1]["Amount"]));
                    drs[i - 1]["Interest"] = LANRERIAConvert.ToDouble(drs[i - 1]["Amount"]) * dbInterestRate / 100 * (Days / 365.0);
                    // This is recorded only after all rows of the ledger are filled, so the
                    // remaining rows of the same run skip the block.
                    LedgerName = LedgerNameCurrent;
                }
            }
        }

        /// <summary>
        /// Replaces m_dsToModify with a new DataSet that holds only the rows of dataTable matching
        /// FilterCondition. With the default empty condition, Select returns every row, so the
        /// whole table is copied.
        /// </summary>
        private void UpdateDataset(DataTable dataTable, string FilterCondition = "")
        {
            // FilterCondition uses DataTable expression syntax, for example "PartyID = '<guid>'".
            DataRow[] rows = dataTable.Select(FilterCondition);

            // CopyToDataTable throws when given no rows, which is why the empty case builds its
            // table by hand.
            if (rows != null && rows.Length > 0)
            {
                dataTable = rows.CopyToDataTable();
            }
            else
            {
                // The empty table gets the column names of the current first table.
                // DataColumnCollection.Add(name) makes string columns, so the report still finds
                // every field it binds to, just with no rows.
                dataTable = new DataTable();
                foreach (DataColumn dc in m_dsToModify.Tables[0].Columns)
                {
                    dataTable.Columns.Add(dc.ColumnName);
                }
            }
            
            DataSet dsClone = new DataSet();
            // AcceptChanges marks the copied rows as Unchanged, so the new DataSet does not report
            // them as pending additions.
            dataTable.AcceptChanges();
            dsClone.Tables.Add(dataTable);

            // The parameter was reassigned only locally. The caller's table variable still points
            // to the old table, and only m_dsToModify sees the result.
            m_dsToModify = dsClone;
        }

        /// <summary>
        /// Ages bills and, when options are set, adds pending cheques for the parties shown.
        /// ReportCustomParam7 appends each party's ledger balance to PartyName. ReportCustomParam8
        /// adds rows for cheques in hand and for pending post-dated cheques. When
        /// ReportSingleLabel20 is non-zero and parties are selected, only the party at ledgerIndex
        /// is kept. The index wraps at both ends and is written back. strErrorInfo is non-empty
        /// when a cheque query fails, and the method then stops early.
        /// </summary>
        private void Customize_BillDueSinceMoreThan(ref int ledgerIndex, out String strErrorInfo)
        {
            strErrorInfo = "";
            DataTable dtBills = m_dsToModify.Tables[0];
            LANRERIAIntUtility.LANRERIADataReportParameterInfo oLANRERIADataReportParameterInfo = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportSingleLabel20);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo oLANRERIADataReportParameterInfo_Party = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCurrentParty);
            DateTime reportEndDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportEndDate));
            Guid partyId = Guid.Empty;
            // When this is false, no balance lookup is made and each party is stored with 0. The
            // dictionary is still needed because its keys decide which parties get cheque rows
            // later.
            bool bShowRunningPartyBalance = LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCustomParam7));
            // Maps each distinct PartyID in the bill rows to its balance at the report end date.
            // GetLedgerBalance is called at most once per party, even when that party has many
            // bills.
            Dictionary<Guid, double> dictPartyBalance = new Dictionary<Guid, double>();

            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                partyId = LANRERIAConvert.ToGuid(dr["PartyID"]);
                // A party's first bill triggers the lookup, and later bills of the same party
                // reuse the stored value.
                if (!dictPartyBalance.ContainsKey(partyId))
                {
                    if (bShowRunningPartyBalance)
                    {
                        dictPartyBalance.Add(partyId, FWDataFunctions.GetLedgerBalance(m_apiData, GetBalanceType.PartyWise, partyId, "", "", reportEndDate, Guid.Empty, out strErrorInfo));
                    }
                    else
                    {
                        dictPartyBalance.Add(partyId, 0);
                    }
                }

                if (bShowRunningPartyBalance)
                {
                    // The balance suffix is added to every bill row of the party, so all of that
                    // party's rows read the same.
                    dr["PartyName"] = dr["PartyName"] + " - Balance: " + GetFormatedCurrency(dictPartyBalance.ContainsKey(partyId) ? dictPartyBalance[partyId] : 0, out strErrorInfo);
                }

                // Rows whose DueDate converts to DBMinimumDate are taken as having no due date,
                // and their Days value is left as loaded.
                if (LANRERIAConvert.ToDateTime(dr["DueDate"]) != LANRERIAConvert.DBMinimumDate)
                {
                    // Days is measured from the due date to the report end date. A due date of 10
                    // March with an end date of 31 March gives 21. A due date after the end date
                    // gives a negative number.
                    dr["Days"] = reportEndDate.Subtract(LANRERIAConvert.ToDateTime(dr["DueDate"])).Days;
                }
            }

            // The cheques-in-hand rows are added after the loop above, so they get no Days value
            // and no balance suffix.
            if (LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCustomParam8)))
            {
                // When strErrorInfo is set, the method returns at once. Any balance suffixes and
                // Days values already written stay on the rows, and m_dsToModify is not filtered.
                DataSet dsChequesInHand = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingChequesInHand, m_apiData.db_name, null, true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return;
                }

                // The result is used only when IsNotValidDataSet says it is valid; otherwise no
                // cheque rows are added and the method goes on.
                if (!LANRERIAValidateData.IsNotValidDataSet(dsChequesInHand))
                {
                    // Only parties that already have at least one bill row get cheque rows,
                    // because the loop runs over the dictionary keys rather than over the parties
                    // in the cheque result.
                    foreach (Guid party in dictPartyBalance.Keys)
                    {
                        DataRow[] drFilters = dsChequesInHand.Tables[0].Select("PartyID = '" + party + "'");

                        if (drFilters != null && drFilters.Length > 0)
                        {
                            foreach (DataRow dr in drFilters)
                            {
                                // Each cheque becomes a bill row with PresentDate as VDate and the
                                // cheque amount as PayAmount. The source rows's IDName and a " -
                                // Cheques In Hand" label are added to the party name, which sets
                                // these rows apart from real bills.
                                DataRow drBills = dtBills.NewRow();
                                UpdateColumn(drBills, "PartyID", party);
                                UpdateColumn(drBills, "VDate", dr["PresentDate"]);
                                UpdateColumn(drBills, "VNo", dr["VNo"]);
                                UpdateColumn(drBills, "ChequeNo", dr["ChequeNo"]);
                                UpdateColumn(drBills, "PartyName", dr["PartyName"] + " - " + dr["IDName"] + " - Cheques In Hand");
                                UpdateColumn(drBills, "PayAmount", dr["Amount"]);

                                dtBills.Rows.Add(drBills);
                            }
                        }
                    }
                }
            }

            // This is the same option as the cheques-in-hand block, so both kinds of cheque row
            // are added together or not at all.
            if (LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCustomParam8)))
            {
                // The pending post-dated cheque query takes the report end date as its only
                // argument.
                DataSet dsPDC = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingPDCNew, m_apiData.db_name, new object[] { reportEndDate }, true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return;
                }


                if (!LANRERIAValidateData.IsNotValidDataSet(dsPDC))
                {
                    foreach (Guid party in dictPartyBalance.Keys)
                    {
                        DataRow[] drPDCs = dsPDC.Tables[0].Select("PartyID = '" + party + "'");

                        if (drPDCs != null && drPDCs.Length > 0)
                        {
                            foreach (DataRow dr in drPDCs)
                            {
                                DataRow drBills = dtBills.NewRow();
                                UpdateColumn(drBills, "PartyID", party);
                                UpdateColumn(drBills, "VDate", dr["PresentDate"]);
                                UpdateColumn(drBills, "VNo", dr["VNo"]);
                                UpdateColumn(drBills, "ChequeNo", dr["ChequeNo"]);
                                UpdateColumn(drBills, "PartyName", dr["PartyName"] + " - " + dr["IDName"] + " - PDC In Hand");
                                UpdateColumn(drBills, "PayAmount", dr["Amount"]);

                                dtBills.Rows.Add(drBills);
                            }
                        }
                    }
                }
            }

            // A value of 0 keeps all parties. Returning here skips UpdateDataset, so m_dsToModify
            // keeps the same table, edited in place and including any rows added above.
            if (LANRERIAConvert.ToInt32(oLANRERIADataReportParameterInfo.Value) == 0) //all
            {
                return;
            }
            else
            {
                // With no parties selected, partyId still holds the last PartyID seen in the bill
                // loop (or Guid.Empty when there were no rows). It is not used, because the filter
                // below is then empty.
                if (oLANRERIADataReportParameterInfo_Party.SelectedItemCount > 0)
                {
                    // Value holds the selected party IDs separated by commas, in the same order
                    // that ledgerIndex counts.
                    string[] arrsledgerids = oLANRERIADataReportParameterInfo_Party.Value.Split(',');
                    int index = ledgerIndex;
                    // The index wraps around. With 3 parties selected, -1 becomes 2 (the last
                    // party) and 3 becomes 0 (the first). Values already in 0..2 are kept.
                    if (index < 0)
                    {
                        index = oLANRERIADataReportParameterInfo_Party.SelectedItemCount - 1;
                    }
                    else if (index > (oLANRERIADataReportParameterInfo_Party.SelectedItemCount - 1))
                    {
                        index = 0;
                    }
                    // The wrapped index is passed back through the ref parameter, so the caller's
                    // next step starts from a valid position.
                    ledgerIndex = index;
                    partyId = LANRERIAConvert.ToGuid(arrsledgerids[index]);
                }
                // The Guid appears in its default string form inside the quotes, which matches
                // PartyID values in the table.
                UpdateDataset(dtBills, oLANRERIADataReportParameterInfo_Party.SelectedItemCount > 0 ? "PartyID = '" + partyId + "'" : "");
            }
        }

        /// <summary>
        /// Does the same bill aging, balance suffix, cheque rows and party paging as
        /// Customize_BillDueSinceMoreThan. The difference is that it also returns the error text:
        /// strErrorInfo when a cheque query fails, otherwise "". UpdateDataset runs after the party
        /// choice, but the "all" case still returns before it.
        /// </summary>
        private string Customize_BillwisePaymentOutstanding(ref int ledgerIndex, out String strErrorInfo)
        {
            strErrorInfo = "";
            DataTable dtBills = m_dsToModify.Tables[0];
            LANRERIAIntUtility.LANRERIADataReportParameterInfo oLANRERIADataReportParameterInfo = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportSingleLabel20);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo oLANRERIADataReportParameterInfo_Party = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCurrentParty);
            DateTime reportEndDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportEndDate));
            Guid partyId = Guid.Empty;
            bool bShowRunningPartyBalance = LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCustomParam7));
            Dictionary<Guid, double> dictPartyBalance = new Dictionary<Guid, double>();

            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                partyId = LANRERIAConvert.ToGuid(dr["PartyID"]);
                if (!dictPartyBalance.ContainsKey(partyId))
                {
                    if (bShowRunningPartyBalance)
                    {
                        dictPartyBalance.Add(partyId, FWDataFunctions.GetLedgerBalance(m_apiData, GetBalanceType.PartyWise, partyId, "", "", reportEndDate, Guid.Empty, out strErrorInfo));
                    }
                    else
                    {
                        dictPartyBalance.Add(partyId, 0);
                    }
                }

                if (bShowRunningPartyBalance)
                {
                    dr["PartyName"] = dr["PartyName"] + " - Balance: " + GetFormatedCurrency(dictPartyBalance.ContainsKey(partyId) ? dictPartyBalance[partyId] : 0, out strErrorInfo);
                }

                if (LANRERIAConvert.ToDateTime(dr["DueDate"]) != LANRERIAConvert.DBMinimumDate)
                {
                    dr["Days"] = reportEndDate.Subtract(LANRERIAConvert.ToDateTime(dr["DueDate"])).Days;
                }
            }

            if (LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCustomParam8)))
            {
                DataSet dsChequesInHand = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingChequesInHand, m_apiData.db_name, null, true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo))
                {
                    // The same text goes to the out parameter and the return value, so the caller
                    // can check either one.
                    return strErrorInfo;
                }

                if (!LANRERIAValidateData.IsNotValidDataSet(dsChequesInHand))
                {
                    foreach (Guid party in dictPartyBalance.Keys)
                    {
                        DataRow[] drFilters = dsChequesInHand.Tables[0].Select("PartyID = '" + party + "'");

                        if (drFilters != null && drFilters.Length > 0)
                        {
                            foreach (DataRow dr in drFilters)
                            {
                                DataRow drBills = dtBills.NewRow();
                                UpdateColumn(drBills, "PartyID", party);
                                UpdateColumn(drBills, "VDate", dr["PresentDate"]);
                                UpdateColumn(drBills, "VNo", dr["VNo"]);
                                UpdateColumn(drBills, "ChequeNo", dr["ChequeNo"]);
                                UpdateColumn(drBills, "PartyName", dr["PartyName"] + " - " + dr["IDName"] + " - Cheques In Hand");
                                UpdateColumn(drBills, "PayAmount", dr["Amount"]);

                                dtBills.Rows.Add(drBills);
                            }
                        }
                    }
                }
            }

            if (LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCustomParam8)))
            {
                DataSet dsPDC = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingPDCNew, m_apiData.db_name, new object[] { reportEndDate }, true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return strErrorInfo;
                }

                if (!LANRERIAValidateData.IsNotValidDataSet(dsPDC))
                {
                    foreach (Guid party in dictPartyBalance.Keys)
                    {
                        DataRow[] drPDCs = dsPDC.Tables[0].Select("PartyID = '" + party + "'");

                        if (drPDCs != null && drPDCs.Length > 0)
                        {
                            foreach (DataRow dr in drPDCs)
                            {
                                DataRow drBills = dtBills.NewRow();
                                UpdateColumn(drBills, "PartyID", party);
                                UpdateColumn(drBills, "VDate", dr["PresentDate"]);
                                UpdateColumn(drBills, "VNo", dr["VNo"]);
                                UpdateColumn(drBills, "ChequeNo", dr["ChequeNo"]);
                                UpdateColumn(drBills, "PartyName", dr["PartyName"] + " - " + dr["IDName"] + " - PDC In Hand");
                                UpdateColumn(drBills, "PayAmount", dr["Amount"]);

                                dtBills.Rows.Add(drBills);
                            }
                        }
                    }
                }
            }

            // Returning "" here leaves m_dsToModify on the original table, edited in place.
            if (LANRERIAConvert.ToInt32(oLANRERIADataReportParameterInfo.Value) == 0) //all
            {
                return "";
            }
            else
            {
                if (oLANRERIADataReportParameterInfo_Party.SelectedItemCount > 0)
                {
                    string[] arrsledgerids = oLANRERIADataReportParameterInfo_Party.Value.Split(',');
                    int index = ledgerIndex;
                    if (index < 0)
                    {
                        index = oLANRERIADataReportParameterInfo_Party.SelectedItemCount - 1;
                    }
                    else if (index > (oLANRERIADataReportParameterInfo_Party.SelectedItemCount - 1))
                    {
                        index = 0;
                    }
                    ledgerIndex = index;
                    partyId = LANRERIAConvert.ToGuid(arrsledgerids[index]);
                }
            }

            // This line is reached only when ReportSingleLabel20 is non-zero, because the "all"
            // case returned above.
            UpdateDataset(dtBills, oLANRERIADataReportParameterInfo_Party.SelectedItemCount > 0 ? "PartyID = '" + partyId + "'" : "");

            return "";
        }

        /// <summary>
        /// Builds one opening-balance row for each attribute value (and grouping columns) from
        /// entries dated before the report's from date, then adds these rows to the transaction
        /// table. ReportSingleLabel20 selects the attribute: 1 to 10 for GLAttribID1..10, 11 for
        /// the employee. ReportSingleLabel22 adds ledger, currency or sub-ledger grouping. It
        /// returns "" on success or when the query finds nothing, and the error text when the query
        /// fails.
        /// </summary>
        private string InsertOpeningRow_AttributeLedger(out string strErrorInfo)
        {
            DataTable dtTransactions = m_dsToModify.Tables[0];
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pBranchs = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCompanyBranchID);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pDivisions = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportCompanyDivisionID);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pLedgers = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportLedgerID);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pSubLedgers = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportSubLedgerID);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pEmployee = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel1);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pAttrib1 = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel2);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pAttrib2 = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel3);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pAttrib3 = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel4);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pAttrib4 = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel5);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pAttrib5 = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel6);
            // This is set by the switch below from ReportSingleLabel20; the shown cases cover the
            // values 1 to 11.
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pAttribute = null;
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pBillwiseType = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ReportSingleLabel20);
            LANRERIAIntUtility.LANRERIADataReportParameterInfo pGroupByType = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ReportSingleLabel22);
            DateTime dtReportFromDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportFromDate));


            string FilterQuery = string.Empty;
            strErrorInfo = "";
            List<string> lstQueryParams = new List<string>();
            // The same counter and parameter list go to every CommaSeperatedIDs call. All the IDs
            // from every filter therefore end up in lstQueryParams, which is passed to GetData
            // with the final query.
            int iDimensionCounter = 0;

            #region FilterQuery

            // The branch condition is added only when the number of selected branches differs from
            // the company's branch count. Selecting every branch adds no condition. The
            // strErrorInfo set by this call is overwritten later by GetData.
            if (pBranchs.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                FilterQuery += " And EtTransactionMaster.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(pBranchs.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }
            // Divisions are filtered whenever the parameter is visible, even when all are
            // selected. The filters below also require an explicit selection (HasSelectedList).
            if (pDivisions.Visible == true)
            {
                FilterQuery += " And EtTransactionMaster.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(pDivisions.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }
            if (pLedgers.Visible == true && pLedgers.ListState == LANRERIADataReportListStateEnum.HasSelectedList)
            {
                FilterQuery += " And EtTransactionMaster.GLID IN (" + FCADBQueries.CommaSeperatedIDs(pLedgers.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }
            if (pSubLedgers.Visible == true && pSubLedgers.ListState == LANRERIADataReportListStateEnum.HasSelectedList)
            {
                FilterQuery += " And EtTransactionMaster.SLID IN (" + FCADBQueries.CommaSeperatedIDs(pSubLedgers.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }

            if (pEmployee.Visible == true && pEmployee.ListState == LANRERIADataReportListStateEnum.HasSelectedList)
            {
                FilterQuery += " And EtTransactionMaster.EmpID IN (" + FCADBQueries.CommaSeperatedIDs(pEmployee.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }
            if (pAttrib1.Visible == true && pAttrib1.ListState == LANRERIADataReportListStateEnum.HasSelectedList)
            {
                FilterQuery += " And EtTransactionMaster.GLAttribID1 IN (" + FCADBQueries.CommaSeperatedIDs(pAttrib1.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }
            if (pAttrib2.Visible == true && pAttrib2.ListState == LANRERIADataReportListStateEnum.HasSelectedList)
            {
                FilterQuery += " And EtTransactionMaster.GLAttribID2 IN (" + FCADBQueries.CommaSeperatedIDs(pAttrib2.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }
            if (pAttrib3.Visible == true && pAttrib3.ListState == LANRERIADataReportListStateEnum.HasSelectedList)
            {
                FilterQuery += " And EtTransactionMaster.GLAttribID3 IN (" + FCADBQueries.CommaSeperatedIDs(pAttrib3.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }
            if (pAttrib4.Visible == true && pAttrib4.ListState == LANRERIADataReportListStateEnum.HasSelectedList)
            {
                FilterQuery += " And EtTransactionMaster.GLAttribID4 IN (" + FCADBQueries.CommaSeperatedIDs(pAttrib4.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }
            if (pAttrib5.Visible == true && pAttrib5.ListState == LANRERIADataReportListStateEnum.HasSelectedList)
            {
                FilterQuery += " And EtTransactionMaster.GLAttribID5 IN (" + FCADBQueries.CommaSeperatedIDs(pAttrib5.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }

            #endregion

            #region Attribute Ledger Condition

            string strAttribFieldID = string.Empty;
            string strAttribFieldName = string.Empty;
            string strDynamicID = string.Empty;

            switch (LANRERIAConvert.ToInt32(pBillwiseType.Value))
            {
                case 1:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel2); // Attribute1
                    strAttribFieldID = "EtTransactionMaster.GLAttribID1";
                    strDynamicID = "FGLAttribID1";
                    strAttribFieldName = "GLAttrib1";
                    break;
                case 2:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel3); // Attribute2
                    strAttribFieldID = "EtTransactionMaster.GLAttribID2";
                    strDynamicID = "FGLAttribID2";
                    strAttribFieldName = "GLAttrib2";
                    break;
                case 3:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel4); // Attribute3
                    strAttribFieldID = "EtTransactionMaster.GLAttribID3";
                    strDynamicID = "FGLAttribID3";
                    strAttribFieldName = "GLAttrib3";
                    break;
                case 4:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel5); // Attribute4
                    strAttribFieldID = "EtTransactionMaster.GLAttribID4";
                    strDynamicID = "FGLAttribID4";
                    strAttribFieldName = "GLAttrib4";
                    break;
                case 5:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel6); // Attribute5
                    strAttribFieldID = "EtTransactionMaster.GLAttribID5";
                    strDynamicID = "FGLAttribID5";
                    strAttribFieldName = "GLAttrib5";
                    break;
                case 6:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel7); // Attribute6
                    strAttribFieldID = "EtTransactionMaster.GLAttribID6";
                    strDynamicID = "FGLAttribID6";
                    strAttribFieldName = "GLAttrib6";
                    break;
                case 7:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel8); // Attribute7
                    strAttribFieldID = "EtTransactionMaster.GLAttribID7";
                    strDynamicID = "FGLAttribID7";
                    strAttribFieldName = "GLAttrib7";
                    break;
                case 8:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel9); // Attribute8
                    strAttribFieldID = "EtTransactionMaster.GLAttribID8";
                    strDynamicID = "FGLAttribID8";
                    strAttribFieldName = "GLAttrib8";
                    break;
                case 9:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel10); // Attribute9
                    strAttribFieldID = "EtTransactionMaster.GLAttribID9";
                    strDynamicID = "FGLAttribID9";
                    strAttribFieldName = "GLAttrib9";
                    break;
                case 10:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel11); // Attribute10
                    strAttribFieldID = "EtTransactionMaster.GLAttribID10";
                    strDynamicID = "FGLAttribID10";
                    strAttribFieldName = "GLAttrib10";
                    break;
                case 11:
                    pAttribute = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportMultiLabel1); // Attribute11 - Employee
                    strAttribFieldID = "EtTransactionMaster.EmpID";
                    strDynamicID = "FEmpID";
                    strAttribFieldName = "EmployeeCodeName";
                    break;
            }

            // The attribute chosen by ReportSingleLabel20 is also restricted whenever its
            // parameter is not AllSelected. For attributes 1 to 5 and the employee, this may add a
            // second IN clause on the same column as the filters above.
            if (pAttribute.ListState != LANRERIADataReportListStateEnum.AllSelected)
            {
                FilterQuery += " And " + strAttribFieldID + " IN (" + FCADBQueries.CommaSeperatedIDs(pAttribute.Value, ref iDimensionCounter, lstQueryParams) + ") ";
            }

            #endregion

            string strJoinQuery = string.Empty;

            // Attribute types 1 to 10 get their names from MstLedgerAttribute, and any other value
            // joins PayMstEmployee. Both are aliased Attribute, so the select list can use
            // Attribute.Name either way.
            if (LANRERIAConvert.ToInt32(pBillwiseType.Value) >= 1 && LANRERIAConvert.ToInt32(pBillwiseType.Value) <= 10)
            {
                strJoinQuery = " LEFT OUTER JOIN MstLedgerAttribute Attribute ON Attribute.ID = " + strAttribFieldID + " ";
            }
            else
            {
                strJoinQuery = " LEFT OUTER JOIN PayMstEmployee Attribute ON Attribute.ID = " + strAttribFieldID + " ";
            }

            string strGroupSelectQuery = string.Empty;
            string strGroupAndFilterCriteria = string.Empty;

            // Values 1 to 4 add ledger, currency, both, or ledger, sub-ledger and currency to the
            // select and GROUP BY lists. Other values leave both strings empty, giving one opening
            // row per attribute value. strGroupSelectQuery ends with a comma because the Sum
            // columns follow it.
            switch (LANRERIAConvert.ToInt32(pGroupByType.Value))
            {
                case 1:
                    strGroupSelectQuery = " EtTransactionMaster.GLID, MstLedger.Name as GLName, ";
                    strGroupAndFilterCriteria = " ,EtTransactionMaster.GLID, MstLedger.Name ";
                    break;
                case 2:
                    strGroupSelectQuery = " EtTransactionMaster.CurID, MstCurrency.Name as CurName, ";
                    strGroupAndFilterCriteria = " ,EtTransactionMaster.CurID, MstCurrency.Name ";
                    break;
                case 3:
                    strGroupSelectQuery = " EtTransactionMaster.GLID, MstLedger.Name as GLName,EtTransactionMaster.CurID, MstCurrency.Name as CurName, ";
                    strGroupAndFilterCriteria = " ,EtTransactionMaster.GLID, MstLedger.Name,EtTransactionMaster.CurID, MstCurrency.Name ";
                    break;
                case 4:
                    strGroupSelectQuery = " EtTransactionMaster.GLID, MstLedger.Name as GLName, EtTransactionMaster.SLID, MstSubLedger.Name as SLName ,EtTransactionMaster.CurID, MstCurrency.Name as CurName, ";
                    strGroupAndFilterCriteria = " ,EtTransactionMaster.GLID, MstLedger.Name, EtTransactionMaster.SLID, MstSubLedger.Name,EtTransactionMaster.CurID, MstCurrency.Name ";
                    break;
            }

            // The opening balance is the net of entries dated before the from date: debits
            // (DebitCredit = 0) add and credits subtract. Later entries count 0, so an attribute
            // with only later entries gives an opening row of 0. For example, debits of 500 and a
            // credit of 200 before the from date give Amount 300. Rows flagged Exclude and rows
            // with no value in the attribute column are left out. For the employee, Name is
            // Code-Name.
            string strQuery = " Select " + strAttribFieldID + " as ID, " + (LANRERIAConvert.ToInt32(pBillwiseType.Value) == 11 ? "Attribute.Code + '-' + Attribute.Name" : "Attribute.Name") + " as Name, " + strGroupSelectQuery + " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtReportFromDate + ") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount,  Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtReportFromDate + ") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount   From EtTransactionMaster " + strJoinQuery + " LEFT OUTER JOIN MstLedger ON MstLedger.ID = EtTransactionMaster.GLID  LEFT OUTER JOIN MstSubLedger ON MstSubLedger.ID = EtTransactionMaster.SLID  LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = EtTransactionMaster.CurID  Where ISNULL(Exclude,0) = 0 And " + strAttribFieldID + " IS NOT NULL " + FilterQuery + " Group By " + strAttribFieldID + ", " + (LANRERIAConvert.ToInt32(pBillwiseType.Value) == 11 ? "Attribute.Code + '-' + Attribute.Name" : "Attribute.Name") + " " + strGroupAndFilterCriteria;

            string[] arrOverrideQuery;
            // SelectMiscQuery takes the assembled SQL as its only argument, and its result is the
            // query text actually run.
            string strFinalQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrOverrideQuery, new object[] { strQuery });

            // lstQueryParams carries the ID values collected by the filters, in the order
            // CommaSeperatedIDs added them.
            DataSet dsOpening = LANRERIAWebDataUtility.GetData(strFinalQuery, m_apiData.db_name, lstQueryParams.ToArray(), true, out strErrorInfo, true);

            if (!String.IsNullOrWhiteSpace(strErrorInfo))
            {
                return strErrorInfo;
            }

            // When the data set is not valid, the method returns "" without calling UpdateDataset,
            // and m_dsToModify stays as it was.
            if (LANRERIAValidateData.IsNotValidDataSet(dsOpening))
            {
                return "";
            }

            DataRow drOpeningRow = null;
            double dBalance = 0;
            double dBalanceFC = 0;
            DataColumnCollection columnCollection = dsOpening.Tables[0].Columns;

            // Each result row becomes one new row in the transaction table. Existing transaction
            // rows are not changed.
            foreach (DataRow openingRow in dsOpening.Tables[0].Rows)
            {
                dBalance = LANRERIAConvert.ToDouble(openingRow["Amount"]);
                dBalanceFC = LANRERIAConvert.ToDouble(openingRow["CurAmount"]);

                drOpeningRow = dtTransactions.NewRow();
                // strDynamicID and strAttribFieldName were chosen in the attribute switch, so the
                // ID and name go into the columns that match the selected attribute.
                UpdateColumn(drOpeningRow, strDynamicID, openingRow["ID"]);
                UpdateColumn(drOpeningRow, strAttribFieldName, openingRow["Name"]);
                UpdateColumn(drOpeningRow, "VDate", dtReportFromDate);
                // The opening row is dated at the from date, and its running balance starts at the
                // opening amount.
                UpdateColumn(drOpeningRow, "ContraLedgerName", "   Opening");
                UpdateColumn(drOpeningRow, "LANRERIARunningBalance", dBalance);
                UpdateColumn(drOpeningRow, "LANRERIARunningBalanceFC", dBalanceFC);

                // A balance of zero or more goes to the debit columns and a negative one to the
                // credit columns with its sign flipped. For example, Amount -250 gives
                // CreditAmount 250 while the running balance stays -250. The foreign-currency side
                // follows the base amount's sign, not its own.
                if (dBalance >= 0)
                {
                    UpdateColumn(drOpeningRow, "DebitAmount", dBalance);
                    UpdateColumn(drOpeningRow, "FCDebitAmount", dBalanceFC);
                }
                else
                {
                    UpdateColumn(drOpeningRow, "CreditAmount", -dBalance);
                    UpdateColumn(drOpeningRow, "FCCreditAmount", -dBalanceFC);
                }

                // The name columns exist only when the group-by choice selected them, so each copy
                // depends on what the query actually returned.
                if (columnCollection.Contains("GLName"))
                {
                    UpdateColumn(drOpeningRow, "LedgerName", openingRow["GLName"]);
                }

                if (columnCollection.Contains("SLName"))
                {
                    UpdateColumn(drOpeningRow, "SubLedgerName", openingRow["SLName"]);
                }

                if (columnCollection.Contains("CurName"))
                {
                    UpdateColumn(drOpeningRow, "CurrencyName", openingRow["CurName"]);
                }

                dtTransactions.Rows.Add(drOpeningRow);
            }

            // The empty filter keeps every row, including the opening rows just added, and puts
            // them into a fresh DataSet with changes accepted.
            UpdateDataset(dtTransactions, "");

            return "";
        }

        #endregion
    }
}
