/*
 * Post-processes report data already loaded into table 0 of m_dsToModify. Filter values come from
 * m_Filter, and company and ledger setup from m_apiData. Some methods add rows or fill computed
 * columns in place. Others copy the table, clear it and rebuild it from the copy, so each output
 * row is built from a snapshot of the input. A few run extra database queries first and return
 * early when the out string strErrorInfo comes back non-blank, leaving the table as it was. The
 * GST and interest methods carry running balances or remaining amounts from row to row, so the
 * order of the rows matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Web.Script.Serialization;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        #region Indian GST
        /// <summary>
        /// Builds an opening row for the IGST, CGST and SGST tax ledgers, then turns every row into
        /// a running balance. The opening figures come from a grouped query of ledger postings
        /// dated before FromDate. IGST maps to the BED_ columns, CGST to EDU_ and SGST to SCess_.
        /// The rows are then walked in date order, so each row's Opening column equals the previous
        /// row's Closing column.
        /// </summary>
        private void Customize_PLARegister(out string strErrorInfo)
        {
            DataTable dtToModify = this.m_dsToModify.Tables[0];

            // Extra SQL filter text appended after the base WHERE clause. Each IN list is filled
            // through CommaSeperatedIDs, which adds entries to Parameters and advances
            // Param_Serial.
            string strConditions = string.Empty;
            LANRERIADataReportParameterInfo BranchParam = this.m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchID);
            LANRERIADataReportParameterInfo DivisionParam = this.m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionID);
            // The report's start date, used both as the cut-off for the opening sums and as the
            // date of the opening row.
            DateTime StartDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(this.m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.FromDate));

            List<string> Parameters = new List<string>();
            int Param_Serial = 0;

            // Default ledger setup keyed by ledger role. The IGST, CGST and SGST entries are
            // indexed directly below, so all three must be present.
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> dctTaxDefault = LANRERIAWebServiceStaticData.GetDefaultAccount(this.m_apiData, out strErrorInfo);

            // The branch filter is added only when fewer or more branches are selected than the
            // company has. Selecting every branch leaves the query unfiltered.
            if (BranchParam.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(this.m_apiData, out strErrorInfo).General.BranchCount)
            {
                strConditions += " And EtTransactionMaster.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(BranchParam.Value, ref Param_Serial, Parameters) + ") ";
            }
            // The division filter depends only on whether the parameter is shown, not on how many
            // divisions are selected.
            if (DivisionParam.Visible)
            {
                strConditions += " And EtTransactionMaster.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(DivisionParam.Value, ref Param_Serial, Parameters) + ") ";
            }

            // Limits postings to the three GST ledger accounts.
            strConditions += " And GLID IN ('" + dctTaxDefault[LANRERIADefaultLedger.IGST].Ledger.id + "', '" + dctTaxDefault[LANRERIADefaultLedger.CGST].Ledger.id + "', '" + dctTaxDefault[LANRERIADefaultLedger.SGST].Ledger.id + "') ";
            // A null SLID is compared as Guid.Empty, so postings without a sub-ledger match only
            // when a tax default's Party_SubLedger id is empty.
            strConditions += " And ISNULL(SLID, '" + Guid.Empty + "') IN ('" + dctTaxDefault[LANRERIADefaultLedger.IGST].Party_SubLedger.id + "', '" + dctTaxDefault[LANRERIADefaultLedger.CGST].Party_SubLedger.id + "', '" + dctTaxDefault[LANRERIADefaultLedger.SGST].Party_SubLedger.id + "') ";

            string[] QueryMiscParameters = null;
            string strMiscQuery = string.Empty;

            // Sums each GL/SL pair's postings dated before StartDate. DebitCredit = 0 adds the
            // amount and any other value subtracts it, so a positive Amount is a net debit. For
            // example, debits of 500 and a credit of 200 give 300.
            strMiscQuery = " Select EtTransactionMaster.GLID, EtTransactionMaster.SLID, "
                + " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + StartDate + ") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount, "
                + " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + StartDate + ") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount  "
                + " From EtTransactionMaster  "
                + " Where ISNULL(Exclude,0) = 0 " + strConditions
                + " Group By EtTransactionMaster.GLID, EtTransactionMaster.SLID ";

            // The raw text is passed through GetQuery with the SelectMiscQuery subtype before it
            // is run with the collected Parameters.
            strMiscQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out QueryMiscParameters, strMiscQuery);
            DataSet dsOpening = LANRERIAWebDataUtility.GetData(strMiscQuery, this.m_apiData.db_name, Parameters.ToArray(), true, out strErrorInfo);
            // A query failure leaves the table without the opening row and without running
            // balances.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            #region Add Opening Row
            // The opening row is added even when the query returns no data. This guarantees the
            // table has at least one row for the balance pass below.
            DataRow drNew = dtToModify.NewRow();
            drNew["Narration"] = "Opening";
            drNew["VDate"] = StartDate.Date;
            // Each result row is matched on both GLID and SLID to one tax. Rows matching none of
            // the three leave the opening row unchanged.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsOpening))
            {
                foreach (DataRow drOpening in dsOpening.Tables[0].Rows)
                {
                    if (LANRERIAConvert.ToGuid(drOpening["GLID"]) == LANRERIAConvert.ToGuid(dctTaxDefault[LANRERIADefaultLedger.IGST].Ledger.id) && LANRERIAConvert.ToGuid(drOpening["SLID"]) == LANRERIAConvert.ToGuid(dctTaxDefault[LANRERIADefaultLedger.IGST].Party_SubLedger.id))
                    {
                        // A positive net (debit) balance is shown in the Credit column. A negative
                        // one is shown in the Debit column as a positive figure, so -120 becomes
                        // Debit 120.
                        if (LANRERIAConvert.ToDouble(drOpening["Amount"]) > 0)
                        {
                            drNew["BED_Credit"] = LANRERIAConvert.ToDouble(drOpening["Amount"]);
                        }
                        else
                        {
                            drNew["BED_Debit"] = -1 * LANRERIAConvert.ToDouble(drOpening["Amount"]);
                        }
                    }
                    else if (LANRERIAConvert.ToGuid(drOpening["GLID"]) == LANRERIAConvert.ToGuid(dctTaxDefault[LANRERIADefaultLedger.CGST].Ledger.id) && LANRERIAConvert.ToGuid(drOpening["SLID"]) == LANRERIAConvert.ToGuid(dctTaxDefault[LANRERIADefaultLedger.CGST].Party_SubLedger.id))
                    {
                        if (LANRERIAConvert.ToDouble(drOpening["Amount"]) > 0)
                        {
                            drNew["EDU_Credit"] = LANRERIAConvert.ToDouble(drOpening["Amount"]);
                        }
                        else
                        {
                            drNew["EDU_Debit"] = -1 * LANRERIAConvert.ToDouble(drOpening["Amount"]);
                        }
                    }
                    else if (LANRERIAConvert.ToGuid(drOpening["GLID"]) == LANRERIAConvert.ToGuid(dctTaxDefault[LANRERIADefaultLedger.SGST].Ledger.id) && LANRERIAConvert.ToGuid(drOpening["SLID"]) == LANRERIAConvert.ToGuid(dctTaxDefault[LANRERIADefaultLedger.SGST].Party_SubLedger.id))
                    {
                        if (LANRERIAConvert.ToDouble(drOpening["Amount"]) > 0)
                        {
                            drNew["SCess_Credit"] = LANRERIAConvert.ToDouble(drOpening["Amount"]);
                        }
                        else
                        {
                            drNew["SCess_Debit"] = -1 * LANRERIAConvert.ToDouble(drOpening["Amount"]);
                        }
                    }

                    // Closing is recomputed after each result row as Credit minus Debit. For
                    // example, IGST Credit 300 with no debit gives BED_Closing 300.
                    drNew["BED_Closing"] = LANRERIAConvert.ToDouble(drNew["BED_Credit"]) - LANRERIAConvert.ToDouble(drNew["BED_Debit"]);
                    drNew["EDU_Closing"] = LANRERIAConvert.ToDouble(drNew["EDU_Credit"]) - LANRERIAConvert.ToDouble(drNew["EDU_Debit"]);
                    drNew["SCess_Closing"] = LANRERIAConvert.ToDouble(drNew["SCess_Credit"]) - LANRERIAConvert.ToDouble(drNew["SCess_Debit"]);
                }
            }
            // The row is added before sorting, so the opening row takes part in the date-ordered
            // balance pass.
            dtToModify.Rows.Add(drNew);
            #endregion Add Opening Row

            #region Calculate Opening/Closing Balance
            double dblIGST_Closing = 0.0;
            double dblCGST_Closing = 0.0;
            double dblSGST_Closing = 0.0;
            double dbIGST_Net = 0.0;
            double dblCGST_Net = 0.0;
            double dblSGST_Net = 0.0;
            // An empty filter with the "VDate" sort returns every row of the table in date order.
            // Index 0 is always valid because the opening row was just added.
            DataRow[] drTemp = m_dsToModify.Tables[0].Select("", "VDate");
            // The running balances start from whatever Opening values the earliest row already
            // holds.
            dblIGST_Closing = LANRERIAConvert.ToDouble(drTemp[0]["BED_Opening"]);
            dblCGST_Closing = LANRERIAConvert.ToDouble(drTemp[0]["EDU_Opening"]);
            dblSGST_Closing = LANRERIAConvert.ToDouble(drTemp[0]["SCess_Opening"]);
            // Example: a first row with opening 0, credit 100 and debit 30 closes at 70. The next
            // row then opens at 70 and adds its own credit minus debit.
            foreach (DataRow drData in drTemp)
            {
                drData["BED_Opening"] = dblIGST_Closing;
                drData["EDU_Opening"] = dblCGST_Closing;
                drData["SCess_Opening"] = dblSGST_Closing;

                dbIGST_Net = dblIGST_Closing + LANRERIAConvert.ToDouble(drData["BED_Credit"]) - LANRERIAConvert.ToDouble(drData["BED_Debit"]);
                dblCGST_Net = dblCGST_Closing + LANRERIAConvert.ToDouble(drData["EDU_Credit"]) - LANRERIAConvert.ToDouble(drData["EDU_Debit"]);
                dblSGST_Net = dblSGST_Closing + LANRERIAConvert.ToDouble(drData["SCess_Credit"]) - LANRERIAConvert.ToDouble(drData["SCess_Debit"]);

                drData["BED_Closing"] = dbIGST_Net;
                drData["EDU_Closing"] = dblCGST_Net;
                drData["SCess_Closing"] = dblSGST_Net;

                dblIGST_Closing = dbIGST_Net;
                dblCGST_Closing = dblCGST_Net;
                dblSGST_Closing = dblSGST_Net;
            }
            #endregion Calculate Opening/Closing Balance
        }

        /// <summary>
        /// Collapses rows that share an ID into one output row. The kept row has a
        /// DescriptionOfGoods value listing the distinct item, sub-group or group names of all rows
        /// with that ID.
        /// </summary>
        private void Customize_HaryanaVATReports_SalesPurchase(out string strErrorInfo)
        {
            strErrorInfo = "";
            // The two DN/CN return reports are left as loaded. The GUIDs are compared as
            // upper-cased strings, so letter case does not matter.
            if (this.m_ReportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonPurchase_LP8_Return_DN_CN.ToString().ToUpper() || this.m_ReportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonSalesLS_10_Return_DN_CN.ToString().ToUpper())
            {
                return;
            }

            // A snapshot is kept so the live table can be cleared and refilled while the original
            // rows are still readable.
            DataTable dtTemp = this.m_dsToModify.Tables[0].Copy();
            this.m_dsToModify.Tables[0].Rows.Clear();

            // Chooses the name level: 0 for item, 1 for sub-group, 2 for group. Any other value
            // leaves each name empty, which yields a single "\n".
            int MHeadColumnID = LANRERIAConvert.ToInt32(this.m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.MHeadColumnID));
            List<Guid> lstIDs = new List<Guid>();
            foreach (DataRow drTemp in dtTemp.Rows)
            {
                // Only the first row of each ID is copied. Later rows with the same ID contribute
                // only their names.
                if (lstIDs.Contains(LANRERIAConvert.ToGuid(drTemp["ID"])))
                {
                    continue;
                }

                lstIDs.Add(LANRERIAConvert.ToGuid(drTemp["ID"]));

                DataRow drNew = this.m_dsToModify.Tables[0].NewRow();
                drNew.ItemArray = drTemp.ItemArray;

                StringBuilder sbDescriptionOfGoods = new StringBuilder();
                // Collects every row of this ID from the snapshot, wherever it appears in the
                // table.
                DataRow[] drDescription = dtTemp.Select("ID = '" + drTemp["ID"] + "'");
                List<string> lstNames = new List<string>();
                foreach (DataRow drDesc in drDescription)
                {
                    string strTemp = string.Empty;
                    if (MHeadColumnID == 0)
                    {
                        strTemp = LANRERIAConvert.ToString(drDesc["ItemName"]);
                    }
                    else if (MHeadColumnID == 1)
                    {
                        strTemp = LANRERIAConvert.ToString(drDesc["SubGroupName"]);
                    }
                    else if (MHeadColumnID == 2)
                    {
                        strTemp = LANRERIAConvert.ToString(drDesc["GroupName"]);
                    }
                    // Duplicate names are written once, so item names A, B and A give "A\nB\n".
                    if (lstNames.Contains(strTemp))
                    {
                        continue;
                    }
                    lstNames.Add(strTemp);
                    sbDescriptionOfGoods.Append(strTemp + "\n");
                }
                drNew["DescriptionOfGoods"] = sbDescriptionOfGoods.ToString();

                this.m_dsToModify.Tables[0].Rows.Add(drNew);
            }
        }
        #endregion Indian GST

        #region Payables/Receivables
        /// <summary>
        /// Computes interest per party by matching invoices to payments in first-in, first-out
        /// order. Each output row pairs one invoice, or a slice of it, with one payment, or with
        /// the report's ToDate when no payment is left. Interest is DelayAmount × InterestRate/100
        /// × Days/365.
        /// </summary>
        private void Customize_PartyInterestStatementFIFO(out string strErrorInfo)
        {
            strErrorInfo = "";
            DateTime dtTo = LANRERIAConvert.ToDateTimeFromString(this.m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ToDate));
            DateTime dtFrom = LANRERIAConvert.ToDateTimeFromString(this.m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.FromDate));

            // The snapshot is the source for all party rows. Payment Amounts are reduced in the
            // snapshot as they are used, so any leftover payment carries over to the next invoice.
            DataTable dtTemp = this.m_dsToModify.Tables[0].Copy();
            this.m_dsToModify.Tables[0].Clear();

            Guid dblSLID = Guid.Empty;
            // A party is processed when its PartyID differs from the previous row's. Rows
            // therefore need to arrive grouped by party. A leading row whose PartyID converts to
            // Guid.Empty is skipped.
            foreach (DataRow drTemp in dtTemp.Rows)
            {
                if (LANRERIAConvert.ToGuid(drTemp["PartyID"]) == dblSLID)
                {
                    continue;
                }

                #region New Party
                dblSLID = LANRERIAConvert.ToGuid(drTemp["PartyID"]);
                // A Nature of 3 gives 0 and any other value gives 1. Invoices are rows with
                // DebitCredit equal to this value and payments are rows with the opposite one. For
                // example, Nature 3 takes invoices from DebitCredit 0 and payments from
                // DebitCredit 1.
                int ldrNature = LANRERIAConvert.ToInt32(drTemp["Nature"]) == 3 ? 0 : 1;

                // Both lists are sorted by VDate, which is what makes the matching first-in,
                // first-out.
                List<DataRow> drInvoice = dtTemp.Select("PartyID = '" + dblSLID + "' And DebitCredit = " + ldrNature, "VDate").ToList();
                List<DataRow> drPayment = dtTemp.Select("PartyID = '" + dblSLID + "' And DebitCredit = " + Math.Abs(ldrNature - 1), "VDate").ToList();

                #region Opening Balance
                // A non-zero opening balance becomes a detached pseudo row dated FromDate. It is
                // never added to the table and serves only as the first invoice (positive balance)
                // or the first payment (negative balance).
                if (LANRERIAConvert.ToDouble(drTemp["Opening"]) != 0)
                {
                    DataRow drNewOpening = this.m_dsToModify.Tables[0].NewRow();
                    // The pseudo row copies the party row so its party columns carry through to
                    // any output copied from it.
                    drNewOpening.ItemArray = drTemp.ItemArray;
                    drNewOpening["CombinedVNo"] = "Opening";
                    drNewOpening["VDate"] = dtFrom;
                    drNewOpening["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(drTemp["Opening"]));
                    drNewOpening["TotalPayment"] = Math.Abs(LANRERIAConvert.ToDouble(drTemp["Opening"]));
                    // Days counts the whole report period, from FromDate to ToDate.
                    drNewOpening["Days"] = dtTo.Subtract(dtFrom).Days;
                    if (LANRERIAConvert.ToDouble(drTemp["Opening"]) >= 0)
                    {
                        drInvoice.Insert(0, drNewOpening);
                    }
                    else
                    {
                        drPayment.Insert(0, drNewOpening);
                    }
                }
                #endregion Opening Balance

                #region FIFO Working
                // Holds the output row currently being filled. A fresh one is made on each pass of
                // the while loop.
                DataRow drNew = null;
                foreach (DataRow drInv in drInvoice)
                {
                    // Invoices with a zero or negative Amount never enter the loop and produce no
                    // output row.
                    double dblInvBalance = LANRERIAConvert.ToDouble(drInv["Amount"]);
                    while (dblInvBalance > 0)
                    {
                        // Each output row starts as a copy of the party's first row and is added
                        // to the table before its columns are overwritten.
                        drNew = m_dsToModify.Tables[0].NewRow();
                        drNew.ItemArray = drTemp.ItemArray;
                        m_dsToModify.Tables[0].Rows.Add(drNew);

                        drNew["VID"] = drInv["VID"];
                        drNew["BillNo"] = drInv["CombinedVNo"];
                        drNew["BillDate"] = drInv["VDate"];
                        drNew["BillAmount"] = drInv["Amount"];
                        // The minimum date marks a bill that no payment has been matched to.
                        drNew["PayDate"] = LANRERIAConvert.DBMinimumDate;
                        // Remembers the balance before matching so the check after the payment
                        // loop can tell whether any payment was applied.
                        double dblBalanceBillAmount = dblInvBalance;

                        // Only the first payment with a remaining Amount is used. The break below
                        // ends the loop after it, so one payment is matched per output row.
                        foreach (DataRow drPmt in drPayment)
                        {
                            if (LANRERIAConvert.ToDouble(drPmt["Amount"]) == 0)
                            {
                                continue;
                            }
                            drNew["PayNo"] = drPmt["CombinedVNo"];
                            drNew["PayDate"] = drPmt["VDate"];
                            drNew["TotalPayment"] = drPmt["TotalPayment"];

                            double dblPayment = LANRERIAConvert.ToDouble(drPmt["Amount"]);

                            // Example at a 12% rate: an invoice of 1000 and a payment of 600
                            // thirty days later give PayAmount 600 and interest of 72 × 30/365 ≈
                            // 5.92. The invoice balance drops to 400.
                            if (dblInvBalance >= dblPayment)
                            {
                                drNew["PayAmount"] = dblPayment;
                                drNew["DelayAmount"] = dblPayment;
                                drNew["Days"] = LANRERIAConvert.ToDateTime(drPmt["VDate"]).Subtract(LANRERIAConvert.ToDateTime(drInv["VDate"])).Days;
                                dblInvBalance -= dblPayment;

                                // The payment is fully used and is skipped from now on because its
                                // Amount is zero.
                                drPmt["Amount"] = 0;
                            }
                            else
                            {
                                // Continuing the example: a second payment of 700 after 50 days
                                // covers the remaining 400, giving interest of 48 × 50/365 ≈ 6.58.
                                // The 300 left on that payment stays for the next invoice.
                                drNew["PayAmount"] = dblInvBalance;
                                drNew["DelayAmount"] = dblInvBalance;
                                drNew["Days"] = LANRERIAConvert.ToDateTime(drPmt["VDate"]).Subtract(LANRERIAConvert.ToDateTime(drInv["VDate"])).Days;
                                dblPayment -= dblInvBalance;

                                drPmt["Amount"] = dblPayment;
                                dblInvBalance = 0;
                            }

                            drNew["InterestAmount"] = LANRERIAConvert.ToDouble(drNew["DelayAmount"]) * (LANRERIAConvert.ToDouble(drTemp["InterestRate"]) / 100) * (LANRERIAConvert.ToDouble(drNew["Days"]) / 365.0);
                            break;
                        }

                        // The balance is unchanged only when no payment with a remaining amount
                        // was found. The whole remainder is then treated as delayed until ToDate,
                        // and the loop ends.
                        if (dblInvBalance == dblBalanceBillAmount)
                        {
                            drNew["DelayAmount"] = dblInvBalance;
                            drNew["Days"] = dtTo.Subtract(LANRERIAConvert.ToDateTime(drInv["VDate"])).Days;
                            drNew["InterestAmount"] = LANRERIAConvert.ToDouble(drNew["DelayAmount"]) * (LANRERIAConvert.ToDouble(drTemp["InterestRate"]) / 100) * (LANRERIAConvert.ToDouble(drNew["Days"]) / 365.0);

                            dblInvBalance = 0;
                        }
                    }
                }
                #endregion FIFO Working
                #endregion New Party
            }
        }

        /// <summary>
        /// Works out interest for each bill row and groups each party's rows under an "Opening"
        /// row. Bills due before FromDate are summed into that opening row instead of being listed.
        /// </summary>
        private void Customize_PartyInterestStatement(out string strErrorInfo)
        {
            strErrorInfo = "";
            DateTime dtTo = LANRERIAConvert.ToDateTimeFromString(this.m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ToDate));
            DateTime dtFrom = LANRERIAConvert.ToDateTimeFromString(this.m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.FromDate));

            // Rows are read from a snapshot while the cleared live table is refilled. The
            // InterestAmount and Days edits are made on the snapshot row before it is copied.
            DataTable dtTemp = this.m_dsToModify.Tables[0].Copy();
            this.m_dsToModify.Tables[0].Clear();

            // Maps each PartyID to its opening row so later bills of the same party can add into
            // it.
            Dictionary<Guid, DataRow> dctSLDR = new Dictionary<Guid, DataRow>();

            foreach (DataRow drTemp in dtTemp.Rows)
            {
                // Base interest on the outstanding amount: OSAmt × Interest/100 × Days/365. For
                // example, 500 at 18% for 40 days gives about 9.86.
                double dblInterestAmount = LANRERIAConvert.ToDouble(drTemp["OSAmt"]) * (LANRERIAConvert.ToDouble(drTemp["Interest"]) / 100) * (LANRERIAConvert.ToDouble(drTemp["Days"]) / 365.0);

                int intDelayedDays = 0;
                // A VDate equal to the minimum date means there is no payment date, so no
                // late-payment interest is added.
                if (LANRERIAConvert.ToDateTime(drTemp["VDate"]) != LANRERIAConvert.DBMinimumDate)
                {
                    // Late-payment interest applies only when VDate falls after DueDate.
                    // Continuing the example, PayAmount 1000 paid 10 days late adds about 4.93,
                    // for a total of about 14.79.
                    intDelayedDays = LANRERIAConvert.ToDateTime(drTemp["VDate"]).Subtract(LANRERIAConvert.ToDateTime(drTemp["DueDate"])).Days;
                    if (intDelayedDays > 0)
                    {
                        dblInterestAmount += LANRERIAConvert.ToDouble(drTemp["PayAmount"]) * (LANRERIAConvert.ToDouble(drTemp["Interest"]) / 100) * (intDelayedDays / 365.0);
                    }
                }
                drTemp["InterestAmount"] = dblInterestAmount;
                // Fully paid bills show the days paid late in Days instead of the original figure.
                // The value is 0 when there was no payment date.
                if (LANRERIAConvert.ToDouble(drTemp["OSAmt"]) == 0)
                {
                    drTemp["Days"] = intDelayedDays;
                }


                Guid dblSLID = LANRERIAConvert.ToGuid(drTemp["PartyID"]);
                // The opening row is created at the party's first row. It is therefore added just
                // before that party's first listed bill and stays at zero totals when nothing is
                // due before FromDate.
                if (!dctSLDR.ContainsKey(dblSLID))
                {
                    DataRow drNew = m_dsToModify.Tables[0].NewRow();
                    drNew.ItemArray = drTemp.ItemArray;

                    // The copied values are reset so the opening row starts empty. It keeps only
                    // the non-amount columns of the party's first row.
                    drNew["Days"] = 0;
                    drNew["InterestAmount"] = 0;
                    drNew["BillAmount"] = 0;
                    drNew["OSAmt"] = 0;
                    drNew["PayAmount"] = 0;

                    drNew["VDate"] = dtFrom.Date;
                    drNew["DueDate"] = dtFrom.Date;
                    drNew["BillNo"] = "Opening";
                    drNew["BillID"] = DBNull.Value;
                    drNew["VNo"] = DBNull.Value;

                    dctSLDR.Add(dblSLID, drNew);
                    m_dsToModify.Tables[0].Rows.Add(drNew);
                }

                // Bills due before the report start are added to the opening row's four totals and
                // not listed on their own.
                if (LANRERIAConvert.ToDateTime(drTemp["DueDate"]) < dtFrom)
                {
                    dctSLDR[dblSLID]["InterestAmount"] = LANRERIAConvert.ToDouble(dctSLDR[dblSLID]["InterestAmount"]) + dblInterestAmount;
                    dctSLDR[dblSLID]["BillAmount"] = LANRERIAConvert.ToDouble(dctSLDR[dblSLID]["BillAmount"]) + LANRERIAConvert.ToDouble(drTemp["BillAmount"]);
                    dctSLDR[dblSLID]["OSAmt"] = LANRERIAConvert.ToDouble(dctSLDR[dblSLID]["OSAmt"]) + LANRERIAConvert.ToDouble(drTemp["OSAmt"]);
                    dctSLDR[dblSLID]["PayAmount"] = LANRERIAConvert.ToDouble(dctSLDR[dblSLID]["PayAmount"]) + LANRERIAConvert.ToDouble(drTemp["PayAmount"]);
                    continue;
                }


                // Bills due on or after FromDate are listed as they are, including the
                // InterestAmount computed above.
                DataRow drNewData = m_dsToModify.Tables[0].NewRow();
                drNewData.ItemArray = drTemp.ItemArray;
                m_dsToModify.Tables[0].Rows.Add(drNewData);
            }
        }
        #endregion Payables/Receivables

        #region Material and Project Management
        #region Sales Order
        /// <summary>
        /// Adds dispatch details to the sales order schedule rows. The n-th dispatch of an order
        /// item fills the n-th schedule row of that item, and extra rows are added for dispatches
        /// beyond the number of schedules.
        /// </summary>
        private void Customize_SalesOrderSchedulingDetail(out string strErrorInfo)
        {
            strErrorInfo = "";
            // An empty order dataset is returned unchanged with no dispatch query.
            if (LANRERIAValidateData.IsNotValidDataSet(this.m_dsToModify))
            {
                return;
            }

            LANRERIADataReportParameterInfo BranchParam = this.m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchID);
            LANRERIADataReportParameterInfo PartyParam = this.m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PartyID);

            DataSet dsDispatch = null;
            string strConditions = string.Empty;
            List<string> Parameters = new List<string>();
            int Param_Serial = 0;
            string strMiscQuery = string.Empty;

            // The branch filter is added only for a non-blank selection that differs from the
            // company's branch count.
            if (!string.IsNullOrWhiteSpace(BranchParam.Value) && BranchParam.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(this.m_apiData, out strErrorInfo).General.BranchCount)
            {
                strConditions += " And OrdVsDisp.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(BranchParam.Value, ref Param_Serial, Parameters) + ")";
            }
            // The party filter applies only when specific records are chosen and a value is
            // present.
            if (PartyParam.ListState == LANRERIADataReportListStateEnum.SpecifyRecord && !string.IsNullOrWhiteSpace(PartyParam.Value))
            {
                strConditions += " And D.PartyID IN (" + FCADBQueries.CommaSeperatedIDs(PartyParam.Value, ref Param_Serial, Parameters) + ")";
            }

            #region Get Dispatch Remaining
            // Reads linkage rows of the delivery voucher type. Each row gives the order item it
            // came from plus the delivery's number and date, and its DocQty is reported as the
            // dispatched quantity.
            strMiscQuery = " Select OrdVsDisp.OrderItemID, D.CombinedVNo as DispatchNo, D.VDate as DispatchDate, OrdVsDisp.DocQty as DispatchQty "
                + " From EtLinkage OrdVsDisp "
                + " LEFT OUTER JOIN EtDelivery D ON D.ID = OrdVsDisp.VoucherID "
                + " Where OrdVsDisp.VType = " + (int)LANRERIAMenuMaster.frmDelivery + " " + strConditions;

            string[] QueryObtainingParameters = new string[] { };
            string strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out QueryObtainingParameters, strMiscQuery);

            dsDispatch = LANRERIAWebDataUtility.GetData(strQuery
                , this.m_apiData.db_name
                , Parameters.ToArray()
                , true, out strErrorInfo);

            // On a query error or an empty result, the schedule rows are returned without dispatch
            // data.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dsDispatch))
            {
                return;
            }
            #endregion Get Dispatch Remaining

            #region Merge Dispatch Data to Order Data
            // Iterating a copy lets rows be added to the live table without disturbing the loop.
            DataTable dtTemp = this.m_dsToModify.Tables[0].Copy();
            // Records order items already merged, so each item is handled once even though it
            // spans several schedule rows.
            Dictionary<string, int> dictOrderSchedule = new Dictionary<string, int>();

            foreach (DataRow drTemp in dtTemp.Rows)
            {
                string strOrderItemID = LANRERIAConvert.ToString(drTemp["OrderItemID"]);
                if (dictOrderSchedule.ContainsKey(strOrderItemID))
                {
                    continue;
                }

                // The dispatches and schedules are selected before any rows are added. Rows added
                // for this item are therefore not paired again.
                DataRow[] drsDispatches = dsDispatch.Tables[0].Select("OrderItemID = '" + strOrderItemID + "'");
                DataRow[] drsSchedules = this.m_dsToModify.Tables[0].Select("OrderItemID = '" + strOrderItemID + "'");
                dictOrderSchedule.Add(strOrderItemID, 0);

                if (drsDispatches == null || drsDispatches.Length == 0)
                {
                    continue;
                }

                // Example: 2 schedules and 3 dispatches fill both schedule rows and add one row
                // for the third dispatch. With fewer dispatches than schedules, the remaining
                // schedules keep their existing dispatch columns.
                for (int i = 0; i < drsDispatches.Length; i++)
                {
                    DataRow drlTemp = null;
                    if (i < drsSchedules.Length)
                    {
                        drlTemp = drsSchedules[i];
                    }
                    else
                    {
                        // An extra row copies the current order row but has zero scheduled
                        // quantity and the minimum date. This marks it as a dispatch without a
                        // schedule.
                        drlTemp = this.m_dsToModify.Tables[0].NewRow();
                        this.m_dsToModify.Tables[0].Rows.Add(drlTemp);
                        drlTemp.ItemArray = drTemp.ItemArray;
                        drlTemp["ScheduleQty"] = 0;
                        drlTemp["ScheduleDate"] = LANRERIAConvert.DBMinimumDate;
                    }
                    drlTemp["DispatchNo"] = drsDispatches[i]["DispatchNo"];
                    drlTemp["DispatchDate"] = drsDispatches[i]["DispatchDate"];
                    drlTemp["DispatchQty"] = drsDispatches[i]["DispatchQty"];
                }
            }
            #endregion Merge Dispatch Data to Order Data
        }
        #endregion Sales Order
        #endregion Material and Project Management

        #region Bills and VAT
        /// <summary>
        /// Appends one opening row per tax type found in the data: "01.Local" uses the VATDue
        /// ledger and "02.Central" uses the CSTDue ledger. Each row's Net_TaxAmount is the negated
        /// ledger balance before FromDate.
        /// </summary>
        private void Customize_VATComputation(out string strErrorInfo)
        {
            strErrorInfo = "";
            DataTable dtToModify = this.m_dsToModify.Tables[0];

            DateTime dtDate = LANRERIAConvert.ToDateTimeFromString(this.m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.FromDate));

            // Index 0 is for local VAT and index 1 for central sales tax in both arrays.
            double[] dblVATOpening = new double[2];
            bool[] isInserted = new bool[2];
            foreach (DataRow drToModify in dtToModify.Rows)
            {
                // The balance is fetched once, at the first local row, and only when a VATDue
                // default ledger is configured.
                if (LANRERIAConvert.ToString(drToModify["TaxType"]) == "01.Local" && LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(this.m_apiData, LANRERIADefaultLedger.VATDue, out strErrorInfo).Ledger.id) != Guid.Empty && isInserted[0] == false)
                {
                    isInserted[0] = true;
                    dblVATOpening[0] = -1 * FWDataFunctions.GetLedgerBalance(this.m_apiData, GetBalanceType.BeforeDate, LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(this.m_apiData, LANRERIADefaultLedger.VATDue, out strErrorInfo).Ledger.id), string.Empty, string.Empty, dtDate, Guid.Empty, out strErrorInfo);
                }
                else if (LANRERIAConvert.ToString(drToModify["TaxType"]) == "02.Central" && LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(this.m_apiData, LANRERIADefaultLedger.CSTDue, out strErrorInfo).Ledger.id) != Guid.Empty && isInserted[1] == false)
                {
                    isInserted[1] = true;
                    dblVATOpening[1] = -1 * FWDataFunctions.GetLedgerBalance(this.m_apiData, GetBalanceType.BeforeDate, LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(this.m_apiData, LANRERIADefaultLedger.CSTDue, out strErrorInfo).Ledger.id), string.Empty, string.Empty, dtDate, Guid.Empty, out strErrorInfo);
                }
                // The scan stops once both balances are known.
                if (isInserted[0] && isInserted[1])
                {
                    break;
                }
            }

            // A tax type with no rows in the data, or with no default ledger, gets no opening row.
            for (int i = 0; i < 2; i++)
            {
                if (isInserted[i] == false)
                {
                    continue;
                }
                DataRow drNew = dtToModify.NewRow();
                // The code names use the same "NN." prefix style as the TaxType values,
                // "00.Opening" for local and "05.Opening" for central.
                UpdateColumn(drNew, "TaxCodeName", i == 0 ? "00.Opening" : "05.Opening");
                UpdateColumn(drNew, "ApplicableIn", i == 0 ? "00.Opening" : "05.Opening");
                UpdateColumn(drNew, "TaxType", i == 0 ? "01.Local" : "02.Central");
                UpdateColumn(drNew, "Net_TaxAmount", dblVATOpening[i]);
                dtToModify.Rows.Add(drNew);
            }
        }
        #endregion Bills and VAT

        #region HR and Payroll

        /// <summary>
        /// Values each leave row at a per-day pay rate. The rate comes from the row's Calculation
        /// formula evaluated against the division's salary structure, and is then scaled by the
        /// leave payment factor.
        /// </summary>
        private void Customize_HRBalanceLeaveSummary(out string strErrorInfo)
        {
            DataTable dtToModify = this.m_dsToModify.Tables[0];

            // The salary structure is loaded once for the current division and shared by every
            // row.
            DataSet dsSalStruct = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPaySalaryStructure, this.m_apiData.db_name
                , new object[] { this.m_apiData.division_id }, true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dsSalStruct))
            {
                return;
            }

            foreach (DataRow drToModify in dtToModify.Rows)
            {
                string strCalculation = LANRERIAConvert.ToString(drToModify["Calculation"]);
                // Rows without a Calculation formula are left unvalued.
                if (string.IsNullOrWhiteSpace(strCalculation))
                {
                    continue;
                }

                // CurrentRate keeps the unscaled result, before the leave factor is applied.
                double dblCurrentRate = this.CalculatePayroll(strCalculation, drToModify, dsSalStruct, out strErrorInfo);
                UpdateColumn(drToModify, "CurrentRate", dblCurrentRate);
                // Example: a rate of 36500 with the payroll-days factor of 12/365 gives 1200, so
                // an Opening of 5 values at 6000.
                dblCurrentRate *= this.GetLeavePaymentRateFactor(drToModify, out strErrorInfo);

                UpdateColumn(drToModify, "Opening_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["Opening"]));
                UpdateColumn(drToModify, "DuringCredit_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["DuringCredit"]));
                UpdateColumn(drToModify, "DuringDebit_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["DuringDebit"]));
                UpdateColumn(drToModify, "Closing_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["Closing"]));
                UpdateColumn(drToModify, "LeaveAccrual_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["LeaveAccrual"]));
                UpdateColumn(drToModify, "LeaveWithPayroll_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["LeaveWithPayroll"]));
                UpdateColumn(drToModify, "LeaveWithVoucher_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["LeaveWithVoucher"]));
                UpdateColumn(drToModify, "LeaveEncash_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["LeaveEncash"]));
                UpdateColumn(drToModify, "LeaveAdjustment_CurRate", dblCurrentRate * LANRERIAConvert.ToDouble(drToModify["LeaveAdjustment"]));
            }
        }

        /// <summary>
        /// Returns the row's own leave deduction basis, falling back to the company payroll setup.
        /// The fallback is used when there is no row, no such column, or a value that says to use
        /// the payroll setup.
        /// </summary>
        private LANRERIALeaveDeductionBasedOn GetLeaveDeductionBasedOn(DataRow dr, out string strErrorInfo)
        {
            strErrorInfo = "";
            if (dr == null || !dr.Table.Columns.Contains("LeaveDeductionBasedOn")
                || LANRERIAConvert.ToInt32(dr["LeaveDeductionBasedOn"]) == (int)LANRERIALeaveDeductionBasedOn.UsePayrollDataSetup)
            {
                return LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(this.m_apiData, out strErrorInfo).Configuration.LeaveDeductionBasedOn;
            }
            // Any other stored number is cast directly to the enum.
            return (LANRERIALeaveDeductionBasedOn)LANRERIAConvert.ToInt32(dr["LeaveDeductionBasedOn"]);
        }

        /// <summary>
        /// Returns the multiplier that turns a calculated rate into a per-day leave rate.
        /// </summary>
        private double GetLeavePaymentRateFactor(DataRow dr, out string strErrorInfo)
        {
            strErrorInfo = "";
            LANRERIALeaveDeductionBasedOn enumBasedOn = this.GetLeaveDeductionBasedOn(dr, out strErrorInfo);
            // Payroll days uses 12/365, about 0.0329.
            if (enumBasedOn == LANRERIALeaveDeductionBasedOn.PayrollDays)
            {
                return 12 / 365.0;
            }
            else if (enumBasedOn == LANRERIALeaveDeductionBasedOn.FixedNoOfDays)
            {
                // Fixed days uses one over the configured count, so 30 gives about 0.0333. A count
                // of 0 is skipped, which avoids an infinite factor.
                if (LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(this.m_apiData, out strErrorInfo).Configuration.NoOfFixedDays != 0)
                {
                    return 1 * 1.0 / LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(this.m_apiData, out strErrorInfo).Configuration.NoOfFixedDays;
                }
            }
            // Used for a zero fixed-day count and for any other basis.
            return 12 / 365.0;
        }
        #endregion HR and Payroll
    }
}
