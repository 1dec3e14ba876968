/*
 * Reworks the first table of m_dsToModify for ageing, bills-due, advance, unbilled-receivable and
 * tax-register reports. Most methods read the as-on date from m_Filter and count days from a
 * voucher, due or advance date. They pass each amount and its day count to PlaceInAgeing together
 * with m_Filter.AgeingList. The bill, unbilled and FIFO methods copy the source rows, clear the
 * table and rebuild it. Each group's settling entries are matched first-in-first-out against its
 * reversing entries, and what stays open is emitted as one row per document or summed into one row
 * per group. The tax-register method adds per-tax columns and registers them in m_dicColumns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Class for modifying data
    /// </summary>
    internal partial class FWReportModifyDataSet
    {
        #region ####### Ageing ########

        /// <summary>
        /// Customize the dataset for Customer Ageing Analysis Report - Type wise ageing - Customer Summary report
        /// </summary>
        private void Customize_AgeingInvoiceTypeWise(bool IsCustomer, out string strErrorInfo)
        {
            DataTable dtReportData = m_dsToModify.Tables[0];
            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));
            // The outstanding query gets this SQL fragment appended. It drops sales invoice,
            // purchase invoice and purchase return vouchers and anything dated after the as-on
            // date, so only the remaining voucher types up to that date are aged here.
            string strAdditionalFilter = " And OS.VType Not IN (" + (int)LANRERIAMenuMaster.SalesInvoice + ", " + (int)LANRERIAMenuMaster.PurchaseInvoice + ", " + (int)LANRERIAMenuMaster.PurchaseReturn + ") ";
            strAdditionalFilter += " And OS.VDate <= LANRERIA_QUERY_FORMATDATE(" + asOnDate + ")";
            // One query covers all parties; each report row then picks its own outstanding rows
            // from this result with DataTable.Select, and a reported error ends the method before
            // any row is touched.
            DataSet dsInvoiceOS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPartyOutstanding, m_apiData.db_name, new object[] { strAdditionalFilter }, true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            int days = 0;
            // The sign flips for the vendor side: customer outstanding is aged as it is, vendor
            // outstanding negated, so an open 500 becomes -500 for a vendor.
            int factor = IsCustomer ? 1 : -1;

            foreach (DataRow drReport in m_dsToModify.Tables[0].Rows)
            {
                // Outstanding rows are matched on party and currency; SubPartyID narrows the match
                // only when the report row carries one, otherwise all sub-parties of the party are
                // summed into this row.
                string filter = "PartyID = '" + LANRERIAConvert.ToString(drReport["PartyID"]) + "'  And CurID = '" + LANRERIAConvert.ToString(drReport["CurID"]) + "'";
                if (LANRERIAConvert.ToGuid(drReport["SubPartyID"]) != Guid.Empty)
                {
                    filter += " And SubPartyID = '" + LANRERIAConvert.ToString(drReport["SubPartyID"]) + "'";
                }

                DataRow[] drInvoiceOSs = dsInvoiceOS.Tables[0].Select(filter);
                // The rate cache lives only for the current report row, so the rate lookup runs
                // once per currency per report row rather than once per run.
                Dictionary<Guid, double> dicConvertionRate = new Dictionary<Guid, double>();
                if (drInvoiceOSs != null && drInvoiceOSs.Length > 0)
                {
                    foreach (DataRow drInvoiceOS in drInvoiceOSs)
                    {
                        double currentConvertionRate = 1;
                        if (dicConvertionRate.ContainsKey(LANRERIAConvert.ToGuid(drInvoiceOS["CurID"])))
                        {
                            currentConvertionRate = dicConvertionRate[LANRERIAConvert.ToGuid(drInvoiceOS["CurID"])];
                        }
                        else
                        {
                            // Looks up the rate from the outstanding row's currency to the
                            // company's base currency on the as-on date. This call and the setup
                            // call also reassign strErrorInfo, so on return it holds what the last
                            // of them set.
                            currentConvertionRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(m_apiData, LANRERIAConvert.ToGuid(drInvoiceOS["CurID"]), LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BaseCurrencyID), asOnDate.Date, out strErrorInfo);
                            dicConvertionRate.Add(LANRERIAConvert.ToGuid(drInvoiceOS["CurID"]), currentConvertionRate);
                        }

                        // Difference between the rate stored on the outstanding row and the as-on
                        // rate; a stored 80 against a current 82 gives -2.
                        double exchangeDifference = LANRERIAConvert.ToDouble(drInvoiceOS["ConvRate"]) - currentConvertionRate;

                        // Age counts from the due date: a row due on 1 March and aged as on 31
                        // March gets 30 days, and a row not yet due gets a negative count.
                        days = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drInvoiceOS["DueDate"])).Days;
                        double balanceAmount = 0;
                        balanceAmount = LANRERIAConvert.ToDouble(drInvoiceOS["Amount"]) * factor;
                        // Fluctuation accumulates foreign amount × sign × rate difference over all
                        // matched rows; CurAmount 100 with the -2 above adds -200 for a customer
                        // and +200 for a vendor.
                        drReport["Fluctuation"] = LANRERIAConvert.ToDouble(drReport["Fluctuation"]) + (LANRERIAConvert.ToDouble(drInvoiceOS["CurAmount"])) * factor * exchangeDifference;
                        // Each outstanding row is placed separately on the same report row, with
                        // its own day count and amount.
                        PlaceInAgeing(drReport, m_Filter.AgeingList, days, balanceAmount, 0);
                    }
                }
            }
        }

        #endregion

        #region ####### Bills Report ########

        /// <summary>
        /// Customize the dataset Bill Due from Vendor/Bill Due to Customer/Advance to Vendor/Advance from Customer
        /// </summary>
        private void Customize_BillDueFromVendor(bool IsDetail)
        {
            // Works from a full copy and empties the live table, whose columns stay, so it can be
            // refilled with computed rows. From here on, source rows must be read from dtData
            // only.
            DataTable dtData = m_dsToModify.Tables[0].Copy();
            m_dsToModify.Tables[0].Clear();
            DataTable dtNew = m_dsToModify.Tables[0];

            // PartyID and drNew persist across groups, so summary mode can keep adding into the
            // last row emitted for the same party and currency.
            Guid PartyID = Guid.Empty;
            Guid OrderID = Guid.Empty;

            DataRow drNew = null;

            double balanceAmount = 0;
            double currentAmount = 0;

            int days = 0;

            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));

            string keyStr = string.Empty;
            string filterStr = string.Empty; ;
            bool isFirst = true;

            // Input is expected to be ordered by party, order and currency: only a key equal to
            // the previous row's key is skipped, so non-adjacent rows of one group would be
            // processed again.
            foreach (DataRow drData in dtData.Rows)
            {
                keyStr = LANRERIAConvert.ToString(drData["PartyID"]) + "|" + LANRERIAConvert.ToString(drData["OrderID"]) + "|" + LANRERIAConvert.ToString(drData["CurID"]);
                if (keyStr == filterStr)
                {
                    continue;
                }

                filterStr = keyStr;
                // Gathers every row of the group; ISNULL maps a missing OrderID to the empty Guid
                // so rows without an order form one group.
                DataRow[] drFilter = dtData.Select("PartyID = '" + LANRERIAConvert.ToString(drData["PartyID"]) + "'  And ISNULL(OrderID, '" + Guid.Empty + "') = '" + LANRERIAConvert.ToString(LANRERIAConvert.ToGuid(drData["OrderID"])) + "' And CurID = '" + LANRERIAConvert.ToString(drData["CurID"]) + "'");
                if (drFilter == null || drFilter.Length == 0)
                {
                    continue;
                }

                // The group is copied into its own table, so the Amount reductions made while
                // matching below change only this copy and never dtData.
                DataTable dtBillsAdvance = drFilter.CopyToDataTable();

                DataRow[] drInvoice = null;
                DataRow[] drReverse = null;

                string ReportID_UP = m_ReportID.ToString().ToUpper();
                // For the advance-to-vendor reports, debits (0) are the entries to be settled and
                // credits (1) reverse them. All other reports using this method take the opposite
                // sides.
                if (ReportID_UP == LANRERIAGuidConstants.RptDataAdvanceToVendorDetail.ToString().ToUpper() || ReportID_UP == LANRERIAGuidConstants.RptDataAdvanceToVendorSummary.ToString().ToUpper())
                {
                    drInvoice = dtBillsAdvance.Select("DebitCredit = 0");
                    drReverse = dtBillsAdvance.Select("DebitCredit = 1");
                }
                else
                {
                    drInvoice = dtBillsAdvance.Select("DebitCredit = 1");
                    drReverse = dtBillsAdvance.Select("DebitCredit = 0");
                }

                if ((drInvoice == null || drInvoice.Length <= 0) && (drReverse == null || drReverse.Length <= 0))
                {
                    continue;
                }

                balanceAmount = 0;
                currentAmount = 0;
                days = 0;

                // To show the cumulative outstanding in single report row
                if (PartyID != LANRERIAConvert.ToGuid(drData["PartyID"]) || IsDetail || (drNew != null && LANRERIAConvert.ToGuid(drNew["CurID"]) != LANRERIAConvert.ToGuid(drData["CurID"])))
                {
                    // A new output row starts for a new party, for every entry in detail mode, or
                    // when the currency differs from the last emitted row. Otherwise, in summary
                    // mode, further orders of the same party and currency add into the previous
                    // row.
                    isFirst = true;
                    PartyID = LANRERIAConvert.ToGuid(drData["PartyID"]);
                    OrderID = LANRERIAConvert.ToGuid(drData["OrderID"]);
                }

                // Each settling entry consumes reversals in the order Select returned them. For an
                // invoice of 100 against reversals of 30 and 120, it takes the 30 (that reversal
                // is zeroed, 70 remains). It then takes 70 of the 120, leaving 50 on that
                // reversal, and the invoice is settled and skipped. The 50 is emitted later as
                // -50.
                foreach (DataRow drRow in drInvoice)
                {
                    balanceAmount = LANRERIAConvert.ToDouble(drRow["Amount"]);
                    currentAmount = LANRERIAConvert.ToDouble(drRow["CurAmount"]);

                    foreach (DataRow drReo in drReverse)
                    {
                        // Reversals already used up by earlier invoices in this group are skipped.
                        if (LANRERIAConvert.ToDouble(drReo["Amount"]) == 0)
                        {
                            continue;
                        }
                        if (balanceAmount >= LANRERIAConvert.ToDouble(drReo["Amount"]))
                        {
                            balanceAmount -= LANRERIAConvert.ToDouble(drReo["Amount"]);
                            currentAmount -= LANRERIAConvert.ToDouble(drReo["CurAmount"]);
                            drReo["Amount"] = 0;
                            drReo["CurAmount"] = 0;
                        }
                        else
                        {
                            // Partial reversal: the remainder stays on the reversal for the next
                            // invoice, and its CurAmount is cut by the invoice's remaining foreign
                            // amount in the same step.
                            drReo["Amount"] = LANRERIAConvert.ToDouble(drReo["Amount"]) - balanceAmount;
                            drReo["CurAmount"] = LANRERIAConvert.ToDouble(drReo["CurAmount"]) - currentAmount;
                            balanceAmount = 0;
                            currentAmount = 0;
                        }

                        if (balanceAmount == 0)
                        {
                            break;
                        }
                    }
                    // Fully settled entries produce no output row.
                    if (balanceAmount == 0)
                    {
                        continue;
                    }

                    // Bills age from the voucher date, not from a due date.
                    days = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drRow["VDate"])).Days;

                    // Detail mode gives one row per open entry with its own voucher number and
                    // date. Summary mode keeps the first entry's number and date and sums later
                    // amounts into that row.
                    if (isFirst || IsDetail)
                    {
                        drNew = dtNew.NewRow();
                        drNew["PartyID"] = drData["PartyID"];
                        drNew["PartyName"] = drData["PartyName"];
                        drNew["OrderID"] = drData["OrderID"];
                        drNew["OrderNo"] = drData["OrderNo"];
                        drNew["OrderDate"] = drData["OrderDate"];
                        drNew["CurID"] = drData["CurID"];
                        drNew["CurName"] = drData["CurName"];
                        drNew["CombinedVNo"] = drRow["CombinedVNo"];
                        drNew["VDate"] = drRow["VDate"];
                        drNew["Amount"] = balanceAmount;
                        drNew["CurAmount"] = currentAmount;

                        PlaceInAgeing(drNew, m_Filter.AgeingList, days, balanceAmount, 0);
                        dtNew.Rows.Add(drNew);
                        isFirst = false;
                    }
                    else
                    {
                        if (drNew != null)
                        {
                            drNew["Amount"] = LANRERIAConvert.ToDouble(drNew["Amount"]) + balanceAmount;
                            drNew["CurAmount"] = LANRERIAConvert.ToDouble(drNew["CurAmount"]) + currentAmount;
                            // PlaceInAgeing is called once per contribution on the same summary
                            // row, each call with that contribution's own days and amount.
                            PlaceInAgeing(drNew, m_Filter.AgeingList, days, balanceAmount, 0);
                        }
                    }
                }
                // What is left of the reversing entries after matching is shown with the opposite
                // sign, aged by each reversal's own voucher date.
                foreach (DataRow drReo in drReverse)
                {
                    // A leftover 50 becomes -50; fully consumed reversals hold 0 and are skipped.
                    balanceAmount = -(LANRERIAConvert.ToDouble(drReo["Amount"]));
                    currentAmount = -(LANRERIAConvert.ToDouble(drReo["CurAmount"]));

                    if (balanceAmount == 0)
                    {
                        continue;
                    }

                    days = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drReo["VDate"])).Days;

                    if (isFirst || IsDetail)
                    {
                        drNew = dtNew.NewRow();
                        drNew["PartyID"] = drData["PartyID"];
                        drNew["PartyName"] = drData["PartyName"];
                        drNew["OrderID"] = drData["OrderID"];
                        drNew["OrderNo"] = drData["OrderNo"];
                        drNew["OrderDate"] = drData["OrderDate"];
                        drNew["CurID"] = drData["CurID"];
                        drNew["CurName"] = drData["CurName"];
                        drNew["CombinedVNo"] = drReo["CombinedVNo"];
                        drNew["VDate"] = drReo["VDate"];
                        drNew["Amount"] = balanceAmount;
                        drNew["CurAmount"] = currentAmount;

                        PlaceInAgeing(drNew, m_Filter.AgeingList, days, balanceAmount, 0);
                        dtNew.Rows.Add(drNew);
                        isFirst = false;
                    }
                    else
                    {
                        if (drNew != null)
                        {
                            drNew["Amount"] = LANRERIAConvert.ToDouble(drNew["Amount"]) + balanceAmount;
                            drNew["CurAmount"] = LANRERIAConvert.ToDouble(drNew["CurAmount"]) + currentAmount;
                            PlaceInAgeing(drNew, m_Filter.AgeingList, days, balanceAmount, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Customize the dataset Advance Received
        /// </summary>
        private void Customize_AdvanceReceived()
        {
            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));

            int days = 0;

            // Unlike the bill methods, rows are aged in place: each row's Balance goes into its
            // own ageing columns by days since AdvanceDate, with no matching or regrouping.
            foreach (DataRow drData in m_dsToModify.Tables[0].Rows)
            {
                days = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drData["AdvanceDate"])).Days;
                PlaceInAgeing(drData, m_Filter.AgeingList, days, LANRERIAConvert.ToDouble(drData["Balance"]), 0);
            }
        }

        #endregion

        #region ####### Unbilled Report ########

        /// <summary>
        /// Customize the dataset Unbilled Receivables
        /// </summary>
        private void Customize_UnbilledReceivable(bool IsDetail)
        {
            // Same rebuild pattern as Customize_BillDueFromVendor: copy the source rows, clear the
            // live table and refill it.
            DataTable dtData = m_dsToModify.Tables[0].Copy();
            m_dsToModify.Tables[0].Clear();
            DataTable dtNew = m_dsToModify.Tables[0];

            Guid PartyID = Guid.Empty;
            Guid ProjectId = Guid.Empty;

            DataRow drNew = null;

            double balanceAmount = 0;
            double currentAmount = 0;

            int days = 0;

            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));

            string keyStr = string.Empty;
            string filterStr = string.Empty; ;
            bool isFirst = true;

            // tempPartyId and tempdata cache the rows of the current party and project, so the
            // table-wide Select runs only when that pair changes.
            string tempPartyId = string.Empty;
            DataTable tempdata = null;

            foreach (DataRow drData in dtData.Rows)
            {
                // The group key adds project, work order, site and activity to party and currency.
                // Only consecutive duplicates are skipped, so input is expected in key order.
                keyStr = LANRERIAConvert.ToString(drData["PartyID"]) + "|" + LANRERIAConvert.ToString(drData["ProjectID"]) + "|" + LANRERIAConvert.ToString(drData["WorkOrderID"]) + "|" + LANRERIAConvert.ToString(drData["SiteID"]) + "|" + LANRERIAConvert.ToString(drData["ActivityID"]) + "|" + LANRERIAConvert.ToString(drData["CurID"]);
                if (keyStr == filterStr)
                {
                    continue;
                }

                filterStr = keyStr;

                // The cache key joins the party and project IDs without a separator.
                if (tempPartyId != LANRERIAConvert.ToString(drData["PartyID"]) + LANRERIAConvert.ToString(drData["ProjectID"]))
                {
                    // A missing ProjectID is compared as the empty Guid, so rows without a project
                    // form one set for the party.
                    DataRow[] drPartyFilter = dtData.Select("PartyID = '" + LANRERIAConvert.ToString(drData["PartyID"]) + "' and ISNULL(ProjectID, '" + Guid.Empty + "') = '" + LANRERIAConvert.ToString(drData["ProjectID"]) + "'");
                    tempPartyId = LANRERIAConvert.ToString(drData["PartyID"]) + LANRERIAConvert.ToString(drData["ProjectID"]);

                    if (drPartyFilter == null || drPartyFilter.Length == 0)
                    {
                        continue;
                    }

                    tempdata = drPartyFilter.CopyToDataTable();
                }

                // Narrows the cached party and project rows to this work order, site, activity and
                // currency. The copy gives the matching step its own rows to reduce.
                DataRow[] drFilter = tempdata.Select("WorkOrderID = '" + LANRERIAConvert.ToString(drData["WorkOrderID"]) + "' And SiteID = '" + LANRERIAConvert.ToString(drData["SiteID"]) + "' And ActivityID = '" + LANRERIAConvert.ToString(drData["ActivityID"]) + "' And CurID = '" + LANRERIAConvert.ToString(drData["CurID"]) + "'");
                DataTable dtInvoiceReverse = null;
                if (drFilter != null && drFilter.Length > 0)
                {
                    dtInvoiceReverse = drFilter.CopyToDataTable();
                }
                else
                {
                    continue;
                }

                DataRow[] drInvoice = null;
                DataRow[] drReverse = null;

                // Here debits (0) are always the entries to settle and credits (1) reverse them,
                // with no report-specific swap.
                drInvoice = dtInvoiceReverse.Select("DebitCredit = 0");
                drReverse = dtInvoiceReverse.Select("DebitCredit = 1");

                if ((drInvoice == null || drInvoice.Length <= 0) && (drReverse == null || drReverse.Length <= 0))
                {
                    continue;
                }

                balanceAmount = 0;
                currentAmount = 0;
                days = 0;

                // To show the cumulative outstanding in single report row
                if ((PartyID != LANRERIAConvert.ToGuid(drData["PartyID"]) || ProjectId != LANRERIAConvert.ToGuid(drData["ProjectID"])) || IsDetail || (drNew != null && LANRERIAConvert.ToGuid(drNew["CurID"]) != LANRERIAConvert.ToGuid(drData["CurID"])))
                {
                    // In summary mode rows merge only while party, project and currency stay the
                    // same. A different work order, site or activity under the same project adds
                    // into the previous row.
                    isFirst = true;
                    PartyID = LANRERIAConvert.ToGuid(drData["PartyID"]);
                    ProjectId = LANRERIAConvert.ToGuid(drData["ProjectID"]);
                }

                // Same first-in-first-out settlement as in Customize_BillDueFromVendor: each entry
                // is reduced by the reversals in order, and only its unsettled rest is aged.
                foreach (DataRow drRow in drInvoice)
                {
                    balanceAmount = LANRERIAConvert.ToDouble(drRow["Amount"]);
                    currentAmount = LANRERIAConvert.ToDouble(drRow["CurAmount"]);

                    foreach (DataRow drReo in drReverse)
                    {
                        if (LANRERIAConvert.ToDouble(drReo["Amount"]) == 0)
                        {
                            continue;
                        }
                        if (balanceAmount >= LANRERIAConvert.ToDouble(drReo["Amount"]))
                        {
                            balanceAmount -= LANRERIAConvert.ToDouble(drReo["Amount"]);
                            currentAmount -= LANRERIAConvert.ToDouble(drReo["CurAmount"]);
                            drReo["Amount"] = 0;
                            drReo["CurAmount"] = 0;
                        }
                        else
                        {
                            drReo["Amount"] = LANRERIAConvert.ToDouble(drReo["Amount"]) - balanceAmount;
                            drReo["CurAmount"] = LANRERIAConvert.ToDouble(drReo["CurAmount"]) - currentAmount;
                            balanceAmount = 0;
                            currentAmount = 0;
                        }

                        if (balanceAmount == 0)
                        {
                            break;
                        }
                    }
                    if (balanceAmount == 0)
                    {
                        continue;
                    }

                    days = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drRow["VDate"])).Days;

                    if (isFirst || IsDetail)
                    {
                        drNew = dtNew.NewRow();
                        // New rows start as a copy of every column of the group's source row, so
                        // work order, site and activity come from it. Only the voucher number,
                        // date and amounts are overridden.
                        drNew.ItemArray = drData.ItemArray;
                        drNew["CombinedVNo"] = drRow["CombinedVNo"];
                        drNew["VDate"] = drRow["VDate"];
                        drNew["Amount"] = balanceAmount;
                        drNew["CurAmount"] = currentAmount;

                        PlaceInAgeing(drNew, m_Filter.AgeingList, days, balanceAmount, 0);
                        dtNew.Rows.Add(drNew);
                        isFirst = false;
                    }
                    else
                    {
                        if (drNew != null)
                        {
                            drNew["Amount"] = LANRERIAConvert.ToDouble(drNew["Amount"]) + balanceAmount;
                            drNew["CurAmount"] = LANRERIAConvert.ToDouble(drNew["CurAmount"]) + currentAmount;
                            PlaceInAgeing(drNew, m_Filter.AgeingList, days, balanceAmount, 0);
                        }
                    }
                }
                // Unmatched reversals are emitted negated, aged by their own voucher date.
                foreach (DataRow drReo in drReverse)
                {
                    balanceAmount = -(LANRERIAConvert.ToDouble(drReo["Amount"]));
                    currentAmount = -(LANRERIAConvert.ToDouble(drReo["CurAmount"]));

                    if (balanceAmount == 0)
                    {
                        continue;
                    }

                    days = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drReo["VDate"])).Days;

                    if (isFirst || IsDetail)
                    {
                        drNew = dtNew.NewRow();
                        drNew.ItemArray = drData.ItemArray;
                        drNew["CombinedVNo"] = drReo["CombinedVNo"];
                        drNew["VDate"] = drReo["VDate"];
                        drNew["Amount"] = balanceAmount;
                        drNew["CurAmount"] = currentAmount;

                        PlaceInAgeing(drNew, m_Filter.AgeingList, days, balanceAmount, 0);
                        dtNew.Rows.Add(drNew);
                        isFirst = false;
                    }
                    else
                    {
                        if (drNew != null)
                        {
                            drNew["Amount"] = LANRERIAConvert.ToDouble(drNew["Amount"]) + balanceAmount;
                            drNew["CurAmount"] = LANRERIAConvert.ToDouble(drNew["CurAmount"]) + currentAmount;
                            PlaceInAgeing(drNew, m_Filter.AgeingList, days, balanceAmount, 0);
                        }
                    }
                }
            }
        }

        #endregion

        #region ####### Ageing Fifo Based Detail ########

        /// <summary>
        /// Customize the dataset for Customer/Vendor Ageing Analysis Report - Ageing Fifo Based Detail
        /// </summary>
        private void Customize_AgeingFifoBasedDetail(LANRERIAMenuMaster reportObject, out string strErrorInfo)
        {
            // For the two FIFO-based detail ageing reports, every open document becomes its own
            // row. Other reports sum each source row's open items into one row.
            bool isGroupReverseTypeWise = false;
            Guid ReportID = LANRERIAConvert.ToGuid(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ReportID));
            if (ReportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataCustomerAgeingAnalysis_CustomerAgeingFifoBasedDetail.ToString().ToUpper() || ReportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataCustomerAgeingAnalysis_VendorAgeingFifoBasedDetail.ToString().ToUpper())
            {
                isGroupReverseTypeWise = true;
            }

            // The table is cleared before querying, so if the query fails or returns nothing, the
            // method returns with the report table empty.
            DataTable dtData = m_dsToModify.Tables[0].Copy();
            m_dsToModify.Tables[0].Clear();
            DataTable dtModified = m_dsToModify.Tables[0];

            string strAdditionalFilter = string.Empty;
            // paramNameCount is shared by ref across the CommaSeperatedIDs calls and lstValues
            // collects what they add. The list is then passed to GetData as the query's values.
            List<string> lstValues = new List<string>();
            int paramNameCount = 0;

            LANRERIADataReportParameterInfo Branches = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Branches);
            LANRERIADataReportParameterInfo Divisions = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Divisions);
            LANRERIADataReportParameterInfo GLAccounts = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.GLAccount);
            LANRERIADataReportParameterInfo Parties = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Parties);
            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOnDate));
            bool IsOpeningEntryTransaction = LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.IsOpeningEntryTransaction));

            #region StrAdditional Filter

            // Only transactions dated up to the as-on date take part in matching.
            strAdditionalFilter = strAdditionalFilter + " And EtTransactionMaster.VDate <= LANRERIA_QUERY_FORMATDATE(" + asOnDate + ")";

            if (!string.IsNullOrWhiteSpace(Divisions.Value))
            {
                strAdditionalFilter = strAdditionalFilter + " And EtTransactionMaster.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(Divisions.Value, ref paramNameCount, lstValues) + ")";
            }

            // The branch clause is added only when the selection is not every company branch;
            // selecting all branches adds no branch filter. The setup call here also sets
            // strErrorInfo, which GetData below sets again.
            if (!string.IsNullOrWhiteSpace(Branches.Value) && Branches.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strAdditionalFilter = strAdditionalFilter + " And EtTransactionMaster.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(Branches.Value, ref paramNameCount, lstValues) + ")";
            }
            // GL account and party lists restrict the query only in Include state; other list
            // states add no clause here.
            if (GLAccounts.ListState == LANRERIADataReportListStateEnum.Include && !string.IsNullOrWhiteSpace(GLAccounts.Value))
            {
                strAdditionalFilter = strAdditionalFilter + " And EtTransactionMaster.GLID IN (" + FCADBQueries.CommaSeperatedIDs(GLAccounts.Value, ref paramNameCount, lstValues) + ")";
            }
            if (Parties.ListState == LANRERIADataReportListStateEnum.Include && !string.IsNullOrWhiteSpace(Parties.Value))
            {
                strAdditionalFilter = strAdditionalFilter + " And EtTransactionMaster.PartyID IN (" + FCADBQueries.CommaSeperatedIDs(Parties.Value, ref paramNameCount, lstValues) + ")";
            }

            #endregion

            string strQuery = string.Empty;
            string[] paramNames;
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectPartyBalanceAgeingFifoBasedDetail, out paramNames, strAdditionalFilter, LANRERIAWebServerConfiguration.GetCompanyDBName());

            DataSet dsInvoiceReverse = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lstValues.ToArray(), true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // An invalid result ends the method with the report table already cleared.
            if (LANRERIAValidateData.IsNotValidDataSet(dsInvoiceReverse))
            {
                return;
            }

            // The vendor FIFO reports swap which side counts as the settled entry; all other
            // reports keep the mapping used when this flag is true.
            bool isTransctionOrderBy = true;

            string ReportID_UP = m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ReportID).ToUpper();
            if (ReportID_UP == LANRERIAGuidConstants.RptDataVendorAgeingFifoBasedDetail.ToString().ToUpper() || ReportID_UP == LANRERIAGuidConstants.RptDataVendorAgeingFifoBasedSummary.ToString().ToUpper())
            {
                isTransctionOrderBy = false;
            }
            else
            {
                isTransctionOrderBy = true;
            }

            DataRow drNew = null;

            foreach (DataRow drData in dtData.Rows)
            {
                DataRow[] drInvoice = null;
                DataRow[] drReverse = null;

                int amtSign = 0;
                // When opening-entry transactions are on, matching is also limited to the source
                // row's SubPartyID.
                string filterString = IsOpeningEntryTransaction ? " And SubPartyID = '" + LANRERIAConvert.ToString(drData["SubPartyID"]) + "'" : "";

                // Each source row draws a fresh copy of its party's transactions, so reductions
                // made while matching one source row never carry into another, even for the same
                // party.
                DataRow[] drFilter = dsInvoiceReverse.Tables[0].Select("PartyID = '" + LANRERIAConvert.ToString(drData["PartyID"]) + "'" + filterString);
                if (drFilter == null || drFilter.Length == 0)
                {
                    continue;
                }
                DataTable dtInvoiceReverse = drFilter.CopyToDataTable();
                // With the flag true, a positive source balance takes debits (0) as entries
                // settled by credits (1), with amtSign 1. A zero or negative balance takes credits
                // settled by debits, with amtSign -1. The vendor mapping swaps both pairs; for
                // example, a customer row of -500 treats credits as the entries to settle.
                if (isTransctionOrderBy)
                {
                    if (LANRERIAConvert.ToDouble(drData["Amount"]) > 0)
                    {
                        amtSign = 1;
                        drInvoice = dtInvoiceReverse.Select("DebitCredit = 0 ");
                        drReverse = dtInvoiceReverse.Select("DebitCredit = 1 ");
                    }
                    else
                    {
                        amtSign = -1;
                        drInvoice = dtInvoiceReverse.Select("DebitCredit = 1 ");
                        drReverse = dtInvoiceReverse.Select("DebitCredit = 0 ");
                    }
                }
                else
                {
                    if (LANRERIAConvert.ToDouble(drData["Amount"]) > 0)
                    {
                        amtSign = 1;
                        drInvoice = dtInvoiceReverse.Select("DebitCredit = 1 ");
                        drReverse = dtInvoiceReverse.Select("DebitCredit = 0 ");
                    }
                    else
                    {
                        amtSign = -1;
                        drInvoice = dtInvoiceReverse.Select("DebitCredit = 0 ");
                        drReverse = dtInvoiceReverse.Select("DebitCredit = 1 ");
                    }
                }

                if ((drInvoice == null || drInvoice.Length <= 0) && (drReverse == null || drReverse.Length <= 0))
                {
                    continue;
                }

                double balanceAmount = 0;
                int days = 0;

                // isFirst resets for every source row, so in summary mode each source row yields
                // one output row holding all its open items.
                bool isFirst = true;

                // Same first-in-first-out settlement as the bill methods, applied to Amount only.
                foreach (DataRow drRow in drInvoice)
                {
                    balanceAmount = LANRERIAConvert.ToDouble(drRow["Amount"]);

                    foreach (DataRow drReo in drReverse)
                    {
                        if (LANRERIAConvert.ToDouble(drReo["Amount"]) == 0)
                        {
                            continue;
                        }
                        if (balanceAmount >= LANRERIAConvert.ToDouble(drReo["Amount"]))
                        {
                            balanceAmount -= LANRERIAConvert.ToDouble(drReo["Amount"]);
                            drReo["Amount"] = 0;
                        }
                        else
                        {
                            drReo["Amount"] = LANRERIAConvert.ToDouble(drReo["Amount"]) - balanceAmount;
                            balanceAmount = 0;
                        }

                        if (balanceAmount == 0)
                        {
                            break;
                        }
                    }
                    if (balanceAmount == 0)
                    {
                        continue;
                    }

                    days = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drRow["VDate"])).Days;

                    // Output rows copy all columns of the source row, then take the document type,
                    // number and date from the open entry.
                    if (isFirst || isGroupReverseTypeWise)
                    {
                        drNew = dtModified.NewRow();
                        drNew.ItemArray = drData.ItemArray;
                        drNew["VTypeHeading"] = drRow["VTypeHeading"];
                        drNew["DocNo"] = drRow["CombinedVNo"];
                        drNew["VDate"] = drRow["VDate"];
                        // OSAmount carries the source balance's sign: an open 300 with amtSign -1
                        // shows as -300.
                        drNew["OSAmount"] = balanceAmount * amtSign;
                        PlaceInAgeing(drNew, m_Filter.AgeingList, days, (balanceAmount * amtSign), 0);
                        dtModified.Rows.Add(drNew);
                        isFirst = false;
                    }
                    else
                    {
                        if (drNew != null)
                        {
                            // The summary row sums amounts; its document type, number and date
                            // stay those of its first open item.
                            drNew["OSAmount"] = LANRERIAConvert.ToDouble(drNew["OSAmount"]) + (balanceAmount * amtSign);
                            PlaceInAgeing(drNew, m_Filter.AgeingList, days, (balanceAmount * amtSign), 0);
                        }
                    }
                }
                // Leftover reversals are negated and then signed: with amtSign -1, an unused 40
                // becomes -40 and then +40 in OSAmount.
                foreach (DataRow drReo in drReverse)
                {
                    balanceAmount = -(LANRERIAConvert.ToDouble(drReo["Amount"]));
                    if (balanceAmount == 0)
                    {
                        continue;
                    }

                    days = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drReo["VDate"])).Days;

                    if (isFirst || isGroupReverseTypeWise)
                    {
                        drNew = dtModified.NewRow();
                        drNew.ItemArray = drData.ItemArray;
                        drNew["VTypeHeading"] = drReo["VTypeHeading"];
                        drNew["DocNo"] = drReo["CombinedVNo"];
                        drNew["VDate"] = drReo["VDate"];
                        drNew["OSAmount"] = balanceAmount * amtSign;
                        PlaceInAgeing(drNew, m_Filter.AgeingList, days, (balanceAmount * amtSign), 0);
                        dtModified.Rows.Add(drNew);
                        isFirst = false;
                    }
                    else
                    {
                        if (drNew != null)
                        {
                            drNew["OSAmount"] = LANRERIAConvert.ToDouble(drNew["OSAmount"]) + (balanceAmount * amtSign);
                            PlaceInAgeing(drNew, m_Filter.AgeingList, days, (balanceAmount * amtSign), 0);
                        }
                    }
                }
            }
        }

        #endregion

        #region ######## TaxRegister #######

        /// <summary>
        /// Customize the dataset for Party TaxRegister Report
        /// </summary>
        private void Customize_TaxRegister()
        {
            // Only amount fields configured on the report are spread per tax; if none of the four
            // is configured, the method changes nothing.
            List<string> lstFieldConsider = new List<string>();
            if (m_dicColumns.ContainsKey("TaxableAmt"))
            {
                lstFieldConsider.Add("TaxableAmt");
            }
            if (m_dicColumns.ContainsKey("TaxAmount"))
            {
                lstFieldConsider.Add("TaxAmount");
            }
            if (m_dicColumns.ContainsKey("Surcharge"))
            {
                lstFieldConsider.Add("Surcharge");
            }
            if (m_dicColumns.ContainsKey("AdditionalTax"))
            {
                lstFieldConsider.Add("AdditionalTax");
            }

            if (lstFieldConsider.Count <= 0)
            {
                return;
            }

            DataTable dtReportData = m_dsToModify.Tables[0];
            // Collects distinct non-empty tax IDs, each named by the TaxCodeName of the first row
            // carrying it. Rows without a TaxID add no columns.
            Dictionary<Guid, string> dicTaxCode = new Dictionary<Guid, string>();
            foreach (DataRow dr in dtReportData.Rows)
            {
                Guid taxId = LANRERIAConvert.ToGuid(dr["TaxID"]);
                if (taxId == Guid.Empty || dicTaxCode.ContainsKey(taxId))
                {
                    continue;
                }

                dicTaxCode.Add(taxId, LANRERIAConvert.ToString(dr["TaxCodeName"]));
            }

            LANRERIAWebReportConfig_ColumnDetailInfo objColDetail = null;
            DataColumn dtColCreate = null;
            // For each tax and each field, a double column named TaxID_field is added; two taxes
            // with TaxableAmt and TaxAmount configured give four new columns.
            foreach (Guid TaxId in dicTaxCode.Keys)
            {
                foreach (string strCol in lstFieldConsider)
                {
                    dtColCreate = m_dsToModify.Tables[0].Columns.Add(LANRERIAConvert.ToString(TaxId) + "_" + strCol, typeof(double));
                    dtColCreate.Caption = strCol;

                    // Any existing config entry under the new column name is replaced, so its
                    // display settings are rebuilt from the base field's entry.
                    if (m_dicColumns.ContainsKey(dtColCreate.ColumnName))
                    {
                        m_dicColumns.Remove(dtColCreate.ColumnName);
                    }
                    objColDetail = new LANRERIAWebReportConfig_ColumnDetailInfo();
                    // Caption, type, decimals and totals come from the base field's config, and
                    // the tax code name becomes the group, so each tax's fields show under their
                    // own heading.
                    objColDetail.Caption = m_dicColumns[strCol].Caption;
                    objColDetail.Name = dtColCreate.ColumnName;
                    objColDetail.GroupCaption = dicTaxCode[TaxId];
                    objColDetail.GroupName = dicTaxCode[TaxId];
                    objColDetail.DataType = m_dicColumns[strCol].DataType;
                    objColDetail.DecimalPoints = m_dicColumns[strCol].DecimalPoints;
                    objColDetail.GrandTotal = m_dicColumns[strCol].GrandTotal;
                    objColDetail.GroupTotal = m_dicColumns[strCol].GroupTotal;
                    m_dicColumns.Add(objColDetail.Name, objColDetail);
                }
            }
            // Each row copies its base values only into its own tax's columns; columns of other
            // taxes stay null in that row. A row for tax T1 with TaxAmount 18 sets T1_TaxAmount to
            // 18 and leaves T2_TaxAmount empty.
            foreach (DataRow dr in dtReportData.Rows)
            {
                Guid taxId = LANRERIAConvert.ToGuid(dr["TaxID"]);
                if (taxId == Guid.Empty)
                {
                    continue;
                }
                foreach (string col in lstFieldConsider)
                {
                    dr[LANRERIAConvert.ToString(taxId) + "_" + col] = dr[col];
                }
            }
        }

        #endregion
    }
}
