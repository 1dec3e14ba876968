/*
 * Rewrites the first table of m_dsToModify for several excise and project reports. Each method
 * reads rows from a copy of that table and then refills the cleared live table. The raw material
 * and project management methods run their own database queries. They filter those queries with
 * the same branch and division parameters from m_Filter, then join the results to the report rows
 * in memory by issue ID or work order detail ID. The two day wise summary methods run no query:
 * they carry a running stock balance down the rows, restarting it at opening stock rows or when
 * the level column chosen from m_ReportID changes, and can fold rows of one day and level into
 * one. The query methods pass failures back through strErrorInfo and return before clearing
 * anything when their query fails or finds no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;
using Integration;

namespace SyreZa
{
    /// <summary>
    /// This Class is used to modify dataset columns
    /// </summary>
    internal partial class FWReportModifyDataSet
    {
        #region Raw Material Issue vs Finish Goods Receive Register
        /// <summary>
        /// This method is used to modify Raw Material Issue vs Finish Goods Receive Register
        /// </summary>
        /// <param name="strErrorInfo"></param>
        private void Customize_RawMaterialIssueVsFinishReceiveRegister(out string strErrorInfo)
        {
            string strBranchDivQuery = string.Empty;

            LANRERIADataReportParameterInfo objPInfoBranchIDs = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchIDs);
            LANRERIADataReportParameterInfo objPInfoDivisionIDs = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionIDs);
            // The AsOn date is the reference point for PendingDays further down.
            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AsOn));

            List<string> paramValues = new List<string>();
            int iParamCounter = 0;
            // The branch filter is added only when the selected branch count differs from the
            // company's branch count, so choosing every branch runs the query without a branch
            // restriction. Both filters receive the same iParamCounter and paramValues, and that
            // one list is then handed to GetData.
            if (objPInfoBranchIDs.SelectedItemCount != LANRERIAWebServiceStaticData.
                GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strBranchDivQuery = strBranchDivQuery + " And SRN.BranchID IN (" + FCADBQueries.
                    CommaSeperatedIDs(objPInfoBranchIDs.Value, ref iParamCounter, paramValues) + ") ";
            }
            // The division filter depends only on whether the parameter is shown, not on how many
            // divisions are selected.
            if (objPInfoDivisionIDs.Visible)
                strBranchDivQuery = strBranchDivQuery + " And SRN.DivisionID IN (" + FCADBQueries.
                    CommaSeperatedIDs(objPInfoDivisionIDs.Value, ref iParamCounter, paramValues) + ") ";

            string[] selectQuery = null;
            // For each receipt line, the two subqueries total the finish quantity expected from
            // the same issue, item and sub item, and the quantity already received against it.
            // ISNULL maps a missing sub item on both sides to the same value, so lines without a
            // sub item still match each other.
            string strQuery = " Select SRN.CombinedVNo as SRNNo, SRN.VDate as SRNDate, MstItem.Name as ItemName, MstItemSub.Name as " +
                "SubItemName, SRNDetExt.AgainstRMIssueID, SRNDet.DocQty, " +
                " (Select Sum(DocQty) From EtOrderFileItemsRMFinishDetail F Where F.VID = SRNDetExt.AgainstRMIssueID And F." +
                "ItemID = SRNDet.ItemID And ISNULL(F.SubItemID, '" + Guid.Empty + "') = ISNULL(SRNDet.SubItemID, '" + Guid.Empty + "') ) as " +
                "FinishToBeReceived, " +
                " (Select Sum(DocQty) From EtDeliveryDetail LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = EtDeliveryDetail." +
                "ID Where EtDocumentDetailExtin.AgainstRMIssueID = SRNDetExt.AgainstRMIssueID And EtDeliveryDetail.ItemID = SRNDet.ItemID And" +
                " ISNULL(EtDeliveryDetail.SubItemID, '" + Guid.Empty + "') = ISNULL(SRNDet.SubItemID, '" + Guid.Empty + "') ) as FinishReceived " +
                " From EtDelivery SRN " +
                " LEFT OUTER JOIN EtDeliveryDetail SRNDet ON SRNDet.DeliveryID = SRN.ID " +
                " LEFT OUTER JOIN MstItem ON MstItem.ID = SRNDet.ItemID " +
                " LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = SRNDet.SubItemID " +
                " LEFT OUTER JOIN EtDocumentDetailExtin SRNDetExt ON SRNDetExt.ID = SRNDet.ID " +
                " Where SRN.VType = " + LANRERIAMenuMaster.MF_RawMaterialIssue.GetHashCode() + strBranchDivQuery +
                " Order By SRNDate, SRNNo ";

            // GetQuery with the select subtype produces the final text that GetData runs with the
            // collected parameter values.
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out selectQuery, strQuery);
            DataSet dtRMList = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, paramValues.ToArray(), true, out strErrorInfo, true);

            // A query error returns here before the table is touched, with the message left in
            // strErrorInfo.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            // When there are no receipts at all, the report stays as it was and is not cleared.
            if (LANRERIAValidateData.IsNotValidDataSet(dtRMList)) return;

            // Rows are read from a copy because the live table is emptied next and rebuilt. The
            // copy keeps the schema, so ItemArray can move across unchanged.
            DataTable dtTabCopy = m_dsToModify.Tables[0].Copy();
            DataRowCollection dtRows = dtTabCopy.Rows;
            m_dsToModify.Tables[0].Rows.Clear();

            //we are going to print one report for one RM Issue whether ling/item toatals
            //group wise are in report or not becuase same Issue can be linked to more then one Finish Goodds
            Guid prevVID = Guid.Empty;
            foreach (DataRow dr in dtRows)
            {
                // A row is skipped only when its ID equals the ID just handled, so duplicates
                // collapse only when adjacent. The expansion below already writes every receipt
                // for that ID.
                if (LANRERIAConvert.ToGuid(dr["ID"]) == prevVID) continue;

                prevVID = LANRERIAConvert.ToGuid(dr["ID"]);
                // Receipts are matched in memory by the issue ID stored on each receipt line.
                DataRow[] arrCons = dtRMList.Tables[0].Select("AgainstRMIssueID = '" + prevVID + "'");
                // An issue with no linked receipt is kept as exactly one row, as it came.
                if (arrCons == null || arrCons.Length == 0)
                {
                    DataRow dr1 = m_dsToModify.Tables[0].NewRow();
                    dr1.ItemArray = dr.ItemArray;
                    m_dsToModify.Tables[0].Rows.Add(dr1);
                }
                else
                {
                    foreach (DataRow drCons in arrCons)
                    {
                        DataRow dr1 = m_dsToModify.Tables[0].NewRow();
                        dr1.ItemArray = dr.ItemArray;
                        dr1["SRNNo"] = drCons["SRNNo"];
                        dr1["SRNDate"] = drCons["SRNDate"];
                        dr1["SRNItemName"] = drCons["ItemName"];
                        dr1["SRNSubItemName"] = drCons["SubItemName"];
                        dr1["SRNQty"] = drCons["DocQty"];

                        // RMConsumption spreads the issued quantity over the finish expected and
                        // applies it to the finish received. For example, 10 issued, 50 expected
                        // and 20 received gives 10 / 50 * 20 = 4. When nothing is expected, the
                        // column keeps the value copied from the issue row.
                        if (LANRERIAConvert.ToDouble(drCons["FinishToBeReceived"]) != 0)
                            dr1["RMConsumption"] = LANRERIAConvert.ToDouble(drCons["DocQty"]) / LANRERIAConvert.ToDouble(drCons["FinishToBeReceived"]) * LANRERIAConvert.ToDouble(drCons["FinishReceived"]);
                        // Pending is expected minus received. At zero or below, PendingQty and
                        // PendingDays keep their copied values. With 50 expected and 20 received,
                        // 30 is stored rounded to two places, and PendingDays counts the whole
                        // days from the receipt date to the AsOn date.
                        Double dblPendingQty = LANRERIAConvert.ToDouble(drCons["FinishToBeReceived"]) - LANRERIAConvert.ToDouble(drCons["FinishReceived"]);
                        if (dblPendingQty > 0)
                        {
                            dr1["PendingQty"] = LANRERIAConvert.ToLANRERIARound(dblPendingQty, 2);
                            dr1["PendingDays"] = asOnDate.Subtract(LANRERIAConvert.ToDateTime(drCons["SRNDate"])).Days;
                        }
                        m_dsToModify.Tables[0].Rows.Add(dr1);
                        
                    }
                }
            }

        }
        #endregion

        #region RG23A Part I Register Day Wise Summary
        private void Customize_RG23APartIRegisterDayWiseSummary(out string strErrorInfo)
        {
            strErrorInfo = "";
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify)) return;

            
            //                  -------------------------------------------------
            //                      Day Wise Consolidation & Opening Calculation
            //                  -------------------------------------------------
            //              Day wise Consolidation removes repetation based on Group
            //              and ID of transaction       
            LANRERIADataReportParameterInfo objPInfo101 = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DayWiseConsolidation);
            // asOnDate1 and drDate1 track the date and the output row being merged. The first row
            // opens a new merged row unless its date and level ID both equal these starting
            // values.
            DateTime asOnDate1 = LANRERIAConvert.DBMinimumDate;
            DataRow drDate1 = null;
            Double dblQty1 = 0;
            string strLevelID = string.Empty;
            // The report ID picks the column whose change restarts the running balance: group, sub
            // group, tariff, item or sub item.
            if(m_ReportID == LANRERIAGuidConstants.RptDataRG23APart1GroupLevel)
            {
                strLevelID = "GroupID";
            }
            else if (m_ReportID == LANRERIAGuidConstants.RptDataRG23APart1SubGroupLevel)
            {
                strLevelID = "SubGroupID";
            }
            else if (m_ReportID == LANRERIAGuidConstants.RptDataRG23APart1ItemTariffLevel)
            {
                strLevelID = "TarrifID";
            }
            else if (m_ReportID == LANRERIAGuidConstants.RptDataRG23APart1ItemLevel)
            {
                strLevelID = "ItemID";
            }
            else if (m_ReportID == LANRERIAGuidConstants.RptDataRG23APart1SubItemLevel)
            {
                strLevelID = "SubItemID";
            }

            Guid lastID = Guid.Empty;
            // The parameter must be exactly the string True to consolidate; any other value runs
            // the per row calculation and returns.
            if (objPInfo101.Value != "True")
            {
                //--Update the Opening and closing in RG23A Part I Register Day Wise Summary
                foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
                {
                    // An opening stock row (Type 0) seeds the balance from its own Opening value
                    // and sets the current level. A row with a new level ID and no opening row
                    // starts from zero. The balance only runs correctly while one level's rows are
                    // contiguous.
                    if (LANRERIAConvert.ToInt(dr["Type"]) == 0) //Opening Stock
                    {
                        dblQty1 = LANRERIAConvert.ToDouble(dr["Opening"]);
                        lastID = LANRERIAConvert.ToGuid(dr[strLevelID]);
                    }
                    else if (LANRERIAConvert.ToGuid(dr[strLevelID]) != lastID)
                    {
                        lastID = LANRERIAConvert.ToGuid(dr[strLevelID]);
                        dblQty1 = 0;
                    }

                    // Each row's Opening is the balance before it and its Closing the balance
                    // after it. For example, opening 100 then a row receiving 20 and issuing 5
                    // closes at 115, and the next row opens at 115.
                    dr["Opening"] = dblQty1;
                    dblQty1 += LANRERIAConvert.ToDouble(dr["Received"]) - LANRERIAConvert.ToDouble(dr["Issue"]);

                    dr["Closing"] = dblQty1;
                }

                return;
            }

            // Rows are read from a copy so the live table can be cleared and refilled with merged
            // rows in the same pass.
            DataTable dtTabCopy1 = m_dsToModify.Tables[0].Copy();
            DataRowCollection dtRows1 = dtTabCopy1.Rows;
            m_dsToModify.Tables[0].Clear();

            // These columns are summed into the merged row. Every other column keeps the value of
            // the day's first row, and Opening stays that first row's opening balance.
            List<string> updateColumns1 = new List<string>() { "Received", "QtyOutToProduction", "QtyOutWithDuty", "CaptiveConsumption" };

            foreach (DataRow dr in dtRows1)
            {
                // A new merged row starts when either the date or the level ID differs from the
                // previous row. Rows with the same date and level fold into drDate1, so input must
                // arrive grouped by level and date for one day to land in one row.
                if(LANRERIAConvert.ToDateTime(dr["VDate"]) != asOnDate1 || LANRERIAConvert.ToGuid(dr[strLevelID]) != lastID)
                {
                    if (LANRERIAConvert.ToInt(dr["Type"]) == 0) //Opening Stock
                        dblQty1 = LANRERIAConvert.ToDouble(dr["Opening"]);
                    else if (LANRERIAConvert.ToGuid(dr[strLevelID]) != lastID)
                        dblQty1 = 0;
                    // lastID is updated only after the reset test, so that test compares against
                    // the previous row's level.
                    lastID = LANRERIAConvert.ToGuid(dr[strLevelID]);

                    drDate1 =  m_dsToModify.Tables[0].NewRow();
                    drDate1.ItemArray = dr.ItemArray;
                    // VNo is blanked because the merged row stands for every voucher of that day.
                    drDate1["VNo"] = string.Empty;
                    drDate1["Opening"] = dblQty1;
                    dblQty1 += LANRERIAConvert.ToDouble(dr["Received"]) - LANRERIAConvert.ToDouble(dr["Issue"]);

                    drDate1["Closing"] = dblQty1;

                    m_dsToModify.Tables[0].Rows.Add(drDate1);
                    asOnDate1 = LANRERIAConvert.ToDateTime(dr["VDate"]);
                }
                else
                {
                    // Folded rows extend the running balance and move the merged row's Closing
                    // forward. A day opening at 100 with rows of +20 and then -5 ends with Closing
                    // 115 on one row.
                    dblQty1 += LANRERIAConvert.ToDouble(dr["Received"]) - LANRERIAConvert.ToDouble(dr["Issue"]);
                    drDate1["Closing"] = dblQty1;
                    foreach (string strCol in updateColumns1)
                        drDate1[strCol] = LANRERIAConvert.ToDouble(drDate1[strCol]) + LANRERIAConvert.ToDouble(dr[strCol]);
                }
            }
        }
        #endregion

        #region RG1 Register Day Wise Summary
        /// <summary>
        /// Applies the same running balance and optional day wise merge to the RG1 register. It
        /// subtracts the Issued column and sums excise value columns when merging.
        /// </summary>
        private void Customize_RG1RegisterDayWiseSummary(out string strErrorInfo)
        {
            strErrorInfo = "";
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify)) return;
            // When the first row's VNo is FCAHEADERROW, the method stops with the rows unchanged.
            if (LANRERIAConvert.ToString(m_dsToModify.Tables[0].Rows[0]["VNo"]) == "FCAHEADERROW") return;

            //                  -------------------------------------------------
            //                      Day Wise Consolidation & Opening Calculation
            //                  -------------------------------------------------
            //              Day wise Consolidation removes repetation based on Group
            //              and ID of transaction       
            DateTime asOnDate = LANRERIAConvert.DBMinimumDate;
            DataRow drDate = null;

            string strLevelID = string.Empty;
            // The report ID picks the level column whose change restarts the balance, as in the
            // RG23A method.
            if (m_ReportID == LANRERIAGuidConstants.RptDataRG1GroupLevel)
            {
                strLevelID = "GroupID";
            }
            else if (m_ReportID == LANRERIAGuidConstants.RptDataRG1SubGroupLevel)
            {
                strLevelID = "SubGroupID";
            }
            else if (m_ReportID == LANRERIAGuidConstants.RptDataRG1ItemTariffLevel)
            {
                strLevelID = "TarrifID";
            }
            else if (m_ReportID == LANRERIAGuidConstants.RptDataRG1ItemLevel)
            {
                strLevelID = "ItemID";
            }
            else if (m_ReportID == LANRERIAGuidConstants.RptDataRG1SubItemLevel)
            {
                strLevelID = "SubItemID";
            }

            Guid lastID = Guid.Empty;
            Double quantity = 0;
            LANRERIADataReportParameterInfo objPInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DayWiseConsolidation);
            // The parameter must be exactly True to merge by day; any other value updates each row
            // in place and returns.
            if (objPInfo.Value != "True")
            {
                //--Update the Opening and closing in RG1 Register Day Wise Summary
                foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
                {
                    // An opening stock row (Type 0) seeds the balance from its own Opening value;
                    // a new level ID without one restarts at zero.
                    if (LANRERIAConvert.ToInt(dr["Type"]) == 0) //Opening Stock
                    {
                        quantity = LANRERIAConvert.ToDouble(dr["Opening"]);
                        lastID = LANRERIAConvert.ToGuid(dr[strLevelID]);
                    }
                    else if (LANRERIAConvert.ToGuid(dr[strLevelID]) != lastID)
                    {
                        lastID = LANRERIAConvert.ToGuid(dr[strLevelID]);
                        quantity = 0;
                    }

                    // For example, Opening 50 then Received 10 and Issued 4 gives Closing 56,
                    // which becomes the next row's Opening.
                    dr["Opening"] = quantity;
                    quantity += LANRERIAConvert.ToDouble(dr["Received"]) - LANRERIAConvert.ToDouble(dr["Issued"]);

                    dr["Closing"] = quantity;
                }
                return;
            }

            // The copy keeps every source row while the live table is cleared and rebuilt with
            // merged rows.
            DataTable dtTabCopy = m_dsToModify.Tables[0].Copy();
            DataRowCollection dtRows = dtTabCopy.Rows;
            m_dsToModify.Tables[0].Clear();

            // Quantities, assessable values and duty columns listed here are summed across one
            // day's rows; every other column keeps the first row's value.
            List<string> updateColumns = new List<string>() { "ManufacturedQty", "Qty_RemovalWithDuty", "AssValue_RemovalWithDuty", 
                "ExciseDuty_RemovalWithDuty", "EDU_RemovalWithDuty", "SCess_RemovalWithDuty", "Qty_ExportWithoutDuty", "AssValue_ExportWithoutDuty", 
                "CaptiveConsumption" };

            foreach (DataRow dr in dtRows)
            {
                if (LANRERIAConvert.ToDateTime(dr["VDate"]) != asOnDate || LANRERIAConvert.ToGuid(dr[strLevelID]) != lastID)
                {
                    // Unlike the RG23A method, the merged row is added before its balance is set.
                    // It is still the same object, so the later writes show in the table.
                    drDate = m_dsToModify.Tables[0].NewRow();
                    drDate.ItemArray = dr.ItemArray;
                    drDate["VNo"] = string.Empty;

                    m_dsToModify.Tables[0].Rows.Add(drDate);

                    asOnDate = LANRERIAConvert.ToDateTime(dr["VDate"]);

                    // The opening check reads Type from the copied row, which holds the source
                    // row's value. lastID is updated after the reset test so the comparison uses
                    // the previous level.
                    if (LANRERIAConvert.ToInt(drDate["Type"]) == 0) //Opening Stock
                        quantity = LANRERIAConvert.ToDouble(dr["Opening"]);
                    else if (LANRERIAConvert.ToGuid(dr[strLevelID]) != lastID)
                        quantity = 0;
                    lastID = LANRERIAConvert.ToGuid(dr[strLevelID]);
                    drDate["Opening"] = quantity;

                    quantity += LANRERIAConvert.ToDouble(dr["Received"]) - LANRERIAConvert.ToDouble(dr["Issued"]);
                    drDate["Closing"] = quantity;
                }
                else
                {
                    // Each folded row moves the running balance and the merged row's Closing
                    // forward and adds its listed columns to the totals.
                    quantity += LANRERIAConvert.ToDouble(dr["Received"]) - LANRERIAConvert.ToDouble(dr["Issued"]);
                    drDate["Closing"] = quantity;
                    foreach (string strCol in updateColumns)
                        drDate[strCol] = LANRERIAConvert.ToDouble(drDate[strCol]) + LANRERIAConvert.ToDouble(dr[strCol]);
                }
            }
        }
        #endregion

        #region DayWiseStockValuationSummary

        /// <summary>
        /// Sets an empty error and leaves the report data as it is.
        /// </summary>
        private void Customize_DayWiseStockValuationSummary(out string strErrorInfo)
        {
            strErrorInfo = "";
        }
        #endregion

        #region Project Management Report
        /// <summary>
        /// For each work order row, places the linked bills and delivery notes side by side. The
        /// first bill of each invoice type and the first delivery note share the original row, the
        /// second of each goes on a second copy of it, and so on.
        /// </summary>
        private void Customize_ProjectManagementReport(out string strErrorInfo)
        {
            // The copy is taken before any query, so it holds the work order rows exactly as they
            // came.
            DataTable dtTabCopy = m_dsToModify.Tables[0].Copy();

            string strBranchDivQuery = string.Empty;

            LANRERIADataReportParameterInfo objPInfoBranchIDs = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchIDs);
            LANRERIADataReportParameterInfo objPInfoDivisionIDs = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionIDs);
            DateTime asOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.Date2));

            List<string> paramValues = new List<string>();
            int iParamCounter = 0;
            // Both queries below use alias B, so one filter string and one parameter list serve
            // both of them.
            if (objPInfoBranchIDs.SelectedItemCount != LANRERIAWebServiceStaticData.
                GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strBranchDivQuery = strBranchDivQuery + " And B.BranchID IN (" + FCADBQueries.
                    CommaSeperatedIDs(objPInfoBranchIDs.Value, ref iParamCounter, paramValues) + ") ";
            }
            if (objPInfoDivisionIDs.Visible)
                strBranchDivQuery = strBranchDivQuery + " And B.DivisionID IN (" + FCADBQueries.
                    CommaSeperatedIDs(objPInfoDivisionIDs.Value, ref iParamCounter, paramValues) + ") ";

            string[] selectQuery = null;
            string strQuery = string.Empty;

            // Selects bill lines linked to an order item, each with its receipts, so a line paid
            // by several receipts appears once per receipt. BillNetAmount gives the line its share
            // of the bill's net amount by item value: an item of 200 on a bill worth 1000 netting
            // 1100 gives 220, and with no net amount the item value is used. AmountFC divides the
            // local value by the bill's conversion rate.
            strQuery = " Select B.CombinedVNo as BillNo, B.Narration, B.VDate as BillDate, B.InvoiceType, BI.DocQty, BI.ItemValue as AmountLC, " +
                " (Case when B.BillNetAmount <> 0 then ((BI.ItemValue / B.ItemValue) * B.BillNetAmount) Else BI.ItemValue End) as BillNetAmount, (BI.ItemValue/B.LocalConvRate) as AmountFC, " +
                " BI.Advance, BI.Retention1, BI.Retention2, BI.RetentionOther, " +
                " (Select Top 1 CombinedVNo From EtTransactionMaster Where VID = ContEtPaymentDetail.VID) as RecNo, ContEtPaymentDetail.VDate as RecDate, " +
                " ContEtPaymentDetail.Amount as RecAmountLC, ContEtPaymentDetail.CurAmount as RecAmountFC, " +
                " EtLinkage.OrderItemID " +
                " From EtBillFile B " +
                " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID " +
                " LEFT OUTER JOIN ContEtPaymentDetail ON ContEtPaymentDetail.BillDetailID = BI.ID " +
                " LEFT OUTER JOIN EtLinkage ON EtLinkage.DetailID = BI.ID " +
                " Where EtLinkage.OrderItemID IS NOT NULL " + strBranchDivQuery;

            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out selectQuery, strQuery);
            DataSet dtRMList = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, paramValues.ToArray(), true, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            // Delivery notes linked to an order item give the unbilled columns; they carry no
            // receipt data.
            strQuery = " Select B.CombinedVNo as BillNo, B.Narration, B.VDate as BillDate, BI.DocQty, BI.ItemValue as AmountLC, (BI.ItemValue/B.LocalConvRate) as AmountFC, " +
                " EtLinkage.OrderItemID " +
                " From EtDelivery B " +
                " LEFT OUTER JOIN EtDeliveryDetail BI ON BI.DeliveryID = B.ID " +
                " LEFT OUTER JOIN EtLinkage ON EtLinkage.DetailID = BI.ID " +
                " Where B.VType = " + LANRERIAMenuMaster.MF_DeliveryNote.GetHashCode() + " And EtLinkage.OrderItemID IS NOT NULL " + strBranchDivQuery;

            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out selectQuery, strQuery);
            DataSet dsDN = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, paramValues.ToArray(), true, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            // The table is cleared only once both queries have run and found bills or delivery
            // notes, so an error or an empty result leaves the work order rows as they came.
            if (LANRERIAValidateData.IsNotValidDataSet(dtRMList) && LANRERIAValidateData.IsNotValidDataSet(dsDN)) return;
            m_dsToModify.Tables[0].Clear();

            // Every work order row is copied back first, whether or not anything links to it.
            foreach (DataRow dr in dtTabCopy.Rows)
            {
                DataRow drRow = m_dsToModify.Tables[0].NewRow();
                drRow.ItemArray = dr.ItemArray;
                m_dsToModify.Tables[0].Rows.Add(drRow);

                // dictRows maps an occurrence number to its output row, with 1 for the first of
                // each kind, 2 for the second, and so on; entry 1 is the row just added.
                Dictionary<int, DataRow> dictRows = new Dictionary<int, DataRow>();
                dictRows.Add(1, drRow);

                // arrInvoiceType counts the bills seen so far for this work order, indexed
                // directly by the invoice type value; index 4 is the counter the delivery note
                // loop uses.
                int[] arrInvoiceType = new int[] { 0, 0, 0, 0, 0 };

                // Bills are matched to the work order row in memory by its WODetID against the
                // linked order item ID.
                DataRow[] arrCons = dtRMList.Tables[0].Select("OrderItemID = '" + dr["WODetID"] + "'");
                if (arrCons != null && arrCons.Length > 0)
                {
                    foreach (DataRow drCons in arrCons)
                    {
                        int iInvoiceType = LANRERIAConvert.ToInt32(drCons["InvoiceType"]);

                        // With two tax invoices and one advance invoice, tax invoice 1 and the
                        // advance invoice fill row 1, while tax invoice 2 gets a new row 2. A work
                        // order therefore ends with as many rows as the largest count of any one
                        // kind.
                        arrInvoiceType[iInvoiceType] = arrInvoiceType[iInvoiceType] + 1;
                        if (!dictRows.ContainsKey(arrInvoiceType[iInvoiceType]))
                        {
                            drRow = m_dsToModify.Tables[0].NewRow();
                            drRow.ItemArray = dr.ItemArray;
                            m_dsToModify.Tables[0].Rows.Add(drRow);
                            dictRows.Add(arrInvoiceType[iInvoiceType], drRow);
                        }
                        else
                            drRow = dictRows[arrInvoiceType[iInvoiceType]];

                        // Only these five invoice types write columns. A bill of another type
                        // still counts and can add a row that holds only work order values.
                        if (iInvoiceType == InvoiceType.TaxInvoice.GetHashCode())
                        {
                            drRow["Prog_No"] = drCons["BillNo"];
                            drRow["Prog_Date"] = drCons["BillDate"];

                            drRow["Prog_SaleVale"] = drCons["AmountLC"];
                            drRow["Prog_AdvAmount"] = drCons["Advance"];
                            drRow["Prog_RetPAC"] = drCons["Retention1"];
                            drRow["Prog_RetFAC"] = drCons["Retention2"];
                            drRow["Prog_RetOther"] = drCons["RetentionOther"];
                            drRow["Prog_BillNetAmount"] = drCons["BillNetAmount"];

                            drRow["Prog_RecNo"] = drCons["RecNo"];
                            drRow["Prog_RecAmountFC"] = drCons["RecAmountFC"];
                            drRow["Prog_RecAmountLC"] = drCons["RecAmountLC"];
                        }
                        else if (iInvoiceType == InvoiceType.AdvanceInvoice.GetHashCode())
                        {
                            drRow["Adv_InvoiceNo"] = drCons["BillNo"];
                            drRow["Adv_InvoiceDate"] = drCons["BillDate"];
                            drRow["Adv_Qty"] = drCons["DocQty"];
                            drRow["Adv_AmountFC"] = drCons["AmountFC"];
                            drRow["Adv_AmountLC"] = drCons["AmountLC"];

                            drRow["Adv_RecDate"] = drCons["RecDate"];
                            drRow["Adv_RecNo"] = drCons["RecNo"];
                            drRow["Adv_RecAmountFC"] = drCons["RecAmountFC"];
                            drRow["Adv_RecAmountLC"] = drCons["RecAmountLC"];
                        }
                        else if (iInvoiceType == InvoiceType.RetentionInvoice.GetHashCode())
                        {
                            drRow["RetPAC_No"] = drCons["BillNo"];
                            drRow["RetPAC_Date"] = drCons["BillDate"];
                            drRow["RetPAC_Qty"] = drCons["DocQty"];
                            drRow["RetPAC_AmountFC"] = drCons["AmountFC"];
                            drRow["RetPAC_AmountLC"] = drCons["AmountLC"];
                            drRow["RetPAC_RecDate"] = drCons["RecDate"];
                            drRow["RetPAC_RecAmountFC"] = drCons["RecAmountFC"];
                            drRow["RetPAC_RecAmountLC"] = drCons["RecAmountLC"];
                        }
                        else if (iInvoiceType == InvoiceType.RetentionInvoice2.GetHashCode())
                        {
                            drRow["RetFAC_No"] = drCons["BillNo"];
                            drRow["RetFAC_Date"] = drCons["BillDate"];
                            drRow["RetFAC_Qty"] = drCons["DocQty"];
                            drRow["RetFAC_AmountFC"] = drCons["AmountFC"];
                            drRow["RetFAC_AmountLC"] = drCons["AmountLC"];
                            drRow["RetFAC_RecDate"] = drCons["RecDate"];
                            drRow["RetFAC_RecAmountFC"] = drCons["RecAmountFC"];
                            drRow["RetFAC_RecAmountLC"] = drCons["RecAmountLC"];
                        }
                        else if (iInvoiceType == InvoiceType.RetentionInvoiceOther.GetHashCode())
                        {
                            drRow["RetOther_No"] = drCons["BillNo"];
                            drRow["RetOther_Date"] = drCons["BillDate"];
                            drRow["RetOther_Qty"] = drCons["DocQty"];
                            drRow["RetOther_AmountFC"] = drCons["AmountFC"];
                            drRow["RetOther_AmountLC"] = drCons["AmountLC"];
                            drRow["RetOther_RecDate"] = drCons["RecDate"];
                            drRow["RetOther_RecAmountFC"] = drCons["RecAmountFC"];
                            drRow["RetOther_RecAmountLC"] = drCons["RecAmountLC"];
                        }
                    }
                }

                // Delivery notes for the same work order are laid out the same way, one per
                // occurrence row.
                arrCons = dsDN.Tables[0].Select("OrderItemID = '" + dr["WODetID"] + "'");
                if (arrCons != null && arrCons.Length > 0)
                {
                    foreach (DataRow drCons in arrCons)
                    {
                        // The delivery note counter decides the row, so the first delivery note
                        // shares row 1 with the first bill of each type.
                        arrInvoiceType[4] = arrInvoiceType[4] + 1;
                        if (!dictRows.ContainsKey(arrInvoiceType[4]))
                        {
                            drRow = m_dsToModify.Tables[0].NewRow();
                            drRow.ItemArray = dr.ItemArray;
                            m_dsToModify.Tables[0].Rows.Add(drRow);
                            dictRows.Add(arrInvoiceType[4], drRow);
                        }
                        else
                            drRow = dictRows[arrInvoiceType[4]];

                        // Unbilled columns take the delivery note's number, narration, date,
                        // quantity and both amounts.
                        drRow["Unbilled_No"] = drCons["BillNo"];
                        drRow["Unbilled_Narration"] = drCons["Narration"];
                        drRow["Unbilled_Date"] = drCons["BillDate"];
                        drRow["Unbilled_Qty"] = drCons["DocQty"];
                        drRow["Unbilled_AmountFC"] = drCons["AmountFC"];
                        drRow["Unbilled_AmountLC"] = drCons["AmountLC"];
                    }
                }
            }
        }

        #endregion
    }

}
