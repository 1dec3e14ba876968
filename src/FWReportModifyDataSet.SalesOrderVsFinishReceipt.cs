/*
 * Rewrites the first table of m_dsToModify in place for three reports, using the rows already
 * loaded there and, for two of the methods, extra data fetched from the database. The first method
 * pairs the raw-material lines and finish lines of each sales-order detail side by side on shared
 * rows. The second writes a per-party running debit-minus-credit total and splits a positive
 * balance into age buckets, using debit vouchers read from EtTransactionMaster. The third expands
 * each order detail into a block of header, order, received, total, pending, stock and balance
 * rows, with one Qty column per attribute. The two database methods share the m_Filter parameters,
 * m_apiData and the FCADBQueries helpers, and return early when strErrorInfo comes back non-blank.
 */
#region Imported Types

using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

#endregion

namespace SyreZa
{
    partial class FWReportModifyDataSet
    {
        /// <summary>
        /// Regroups rows by SODetID so that raw-material lines (RawFinish 0) and finish lines of
        /// one order detail fill the RM and FIN columns of shared rows. The nth raw line and the
        /// nth finish line land on the same row, and extra lines of either kind spill onto new rows
        /// copied from their own source row. Example: lines R1, R2 and F1 for one detail give row A
        /// holding R1 and F1, and row B holding R2.
        /// </summary>
        private void Customize_ServerOrderRMSRNDetail()
        {
            // Working from a copy lets the live table be cleared and refilled while the loop still
            // reads every original row.
            DataTable dtSource = m_dsToModify.Tables[0].Copy();
            DataTable dtDestination = m_dsToModify.Tables[0];

            // Clearing removes rows but keeps the columns, so rows copied from the source fit the
            // same schema.
            dtDestination.Rows.Clear();

            DataRow drDestination = null;

            // For each order detail, holds the row currently taking raw-material values under "RM"
            // and the row taking finish values under "FIN". Both start as the same base row and
            // then move on independently.
            Dictionary<Guid, Dictionary<string, DataRow>> dctGuidToRows = new Dictionary<Guid, Dictionary<string, DataRow>>();

            foreach(DataRow dr in dtSource.Rows)
            {
                Guid guidSODetailID = LANRERIAConvert.ToGuid(dr["SODetID"]);
                if (!dctGuidToRows.ContainsKey(guidSODetailID))
                {
                    // The first line seen for a detail becomes its base row. It copies every
                    // source column, so order-level fields appear on it.
                    drDestination = dtDestination.NewRow();
                    dctGuidToRows.Add(guidSODetailID, new Dictionary<string, DataRow>());
                    dctGuidToRows[guidSODetailID].Add("RM", drDestination);
                    dctGuidToRows[guidSODetailID].Add("FIN", drDestination);
                    
                    drDestination.ItemArray = dr.ItemArray;
                    dtDestination.Rows.Add(drDestination);
                }

                if(LANRERIAConvert.ToInt32(dr["RawFinish"]) == 0)
                {
                    // A non-blank RMItem on the current RM row means that row is already filled.
                    // This line then starts a new row, which becomes the RM target, while the FIN
                    // pointer stays where it was.
                    if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dctGuidToRows[guidSODetailID]["RM"]["RMItem"])))
                    {
                        drDestination = dtDestination.NewRow();
                        drDestination.ItemArray = dr.ItemArray;
                        dctGuidToRows[guidSODetailID]["RM"] = drDestination;
                        dtDestination.Rows.Add(drDestination);
                    }

                    dctGuidToRows[guidSODetailID]["RM"]["RMItem"] = dr["RFItemName"];
                    // Source and destination share one schema, so checking the source table covers
                    // both. Without the check, a missing sub-item column would throw.
                    if (dr.Table.Columns.Contains("RMSubItem") && dr.Table.Columns.Contains("RFSubItemName"))
                    {
                        dctGuidToRows[guidSODetailID]["RM"]["RMSubItem"] = dr["RFSubItemName"];
                    }
                    dctGuidToRows[guidSODetailID]["RM"]["RMToBeIssue"] = dr["RFQty"];
                    dctGuidToRows[guidSODetailID]["RM"]["RMIssue"] = dr["RMIssQty"];
                    dctGuidToRows[guidSODetailID]["RM"]["RMRecBack"] = dr["RMBackQty"];
                    dctGuidToRows[guidSODetailID]["RM"]["RMRemark"] = dr["Remark"];
                    // Pending is the quantity still to issue: RFQty minus issued plus returned,
                    // e.g. 10 - 7 + 2 = 5.
                    dctGuidToRows[guidSODetailID]["RM"]["Pending"] = LANRERIAConvert.ToDouble(dr["RFQty"]) - LANRERIAConvert.ToDouble(dr["RMIssQty"]) + LANRERIAConvert.ToDouble(dr["RMBackQty"]);
                }
                else
                {
                    // Same spill rule as the raw branch, keyed on FinItem and the FIN pointer.
                    if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dctGuidToRows[guidSODetailID]["FIN"]["FinItem"])))
                    {
                        drDestination = dtDestination.NewRow();
                        drDestination.ItemArray = dr.ItemArray;
                        dctGuidToRows[guidSODetailID]["FIN"] = drDestination;
                        dtDestination.Rows.Add(drDestination);
                    }

                    dctGuidToRows[guidSODetailID]["FIN"]["FinItem"] = dr["RFItemName"];
                    if (dr.Table.Columns.Contains("FinSubItem") && dr.Table.Columns.Contains("RFSubItemName"))
                    {
                        dctGuidToRows[guidSODetailID]["FIN"]["FinSubItem"] = dr["RFSubItemName"];
                    }
                    dctGuidToRows[guidSODetailID]["FIN"]["FinToBeRec"] = dr["RFQty"];
                    dctGuidToRows[guidSODetailID]["FIN"]["FinRec"] = dr["SRNQty"];
                    dctGuidToRows[guidSODetailID]["FIN"]["FinRecBack"] = dr["SRNRejQty"];
                    dctGuidToRows[guidSODetailID]["FIN"]["FinRemark"] = dr["Remark"];
                    // Pending finish quantity is RFQty minus received plus rejected, rounded to 2
                    // places, e.g. 10 - 6 + 1 = 5.
                    dctGuidToRows[guidSODetailID]["FIN"]["FinPending"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(dr["RFQty"]) - LANRERIAConvert.ToDouble(dr["SRNQty"]) + LANRERIAConvert.ToDouble(dr["SRNRejQty"]), 2);
                }
            }
        }

        /// <summary>
        /// Writes each party's RunningTotal on its rows. The party's final net balance is then
        /// either written as a credit amount or, when positive, split into age buckets by
        /// allocating it to the party's latest debit vouchers first. A query error returns before
        /// any row is touched.
        /// </summary>
        private void Customize_PartyLedgerSummaryWithAgeing(out string strErrorInfo)
        {
            Guid guidPartyID = Guid.Empty;
            DataTable dtDestination = m_dsToModify.Tables[0];
            // Serves only as a visited set so each party's rows are processed once; the string
            // values are never read.
            Dictionary<Guid, string> dctPartyToSearchRows = new Dictionary<Guid, string>();
            DataRow[] drsCurrentlyToModify = null, drsDataArray = null;

            // Ages are counted in whole days back from this date.
            DateTime dtToDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ToDate));

            #region Query Creation
            string strWhereCondition = string.Empty;

            int iCount = 0;
            string strQuery = string.Empty;

            List<string> lstParam = new List<string>();
            string[] strarrTemp = null;

            #region Parameters Preparation
            LANRERIADataReportParameterInfo paraOverAllBranchList = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchList);
            LANRERIADataReportParameterInfo paraDivisionList = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionList);
            LANRERIADataReportParameterInfo paraGLList = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.GLList);
            LANRERIADataReportParameterInfo paraPartyList = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PartyList);

            // The query cutoff is read from the same ToDate parameter as dtToDate, so both hold
            // the same date.
            DateTime dtFromDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ToDate));
            #endregion

            #region WHERE
            //Overall Branch Condition
            if (paraOverAllBranchList.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                // The branch filter is added only when the number of selected branches differs
                // from the company's branch count, so selecting every branch adds no IN clause.
                // iCount and lstParam are threaded through each CommaSeperatedIDs call, and
                // lstParam is sent with the query.
                strWhereCondition += " And TM.BranchID IN (" +
                    FCADBQueries.CommaSeperatedIDs(paraOverAllBranchList.Value, ref iCount, lstParam) + ") ";
            }

            //Division Condition
            if (paraDivisionList.Visible)
            {
                // Division filtering applies only while the division list is visible.
                strWhereCondition += " And TM.DivisionID IN (" +
                    FCADBQueries.CommaSeperatedIDs(paraDivisionList.Value, ref iCount, lstParam) + ") ";
            }

            //GL List Condition
            if (paraGLList.ListState != LANRERIADataReportListStateEnum.None)
            {
                // A list state of None means no GL restriction; any other state adds the selected
                // GL IDs.
                strWhereCondition += " And TM.GLID IN (" +
                     FCADBQueries.CommaSeperatedIDs(paraGLList.Value, ref iCount, lstParam) + ") ";
            }

            // Same rule as the GL list, applied to parties.
            if (paraPartyList.ListState != LANRERIADataReportListStateEnum.None)
            {
                strWhereCondition += " And TM.PartyID IN (" +
                    FCADBQueries.CommaSeperatedIDs(paraPartyList.Value, ref iCount, lstParam) + ") ";
            }

            // Only vouchers dated on or before the cutoff take part in ageing.
            strWhereCondition += " And VDate <= LANRERIA_QUERY_FORMATDATE(" + dtFromDate + ") ";
            #endregion

            // Fetches only non-excluded debit entries (DebitCredit = 0) that carry a party,
            // ordered oldest first. The ageing loop relies on this order to walk from newest to
            // oldest.
            strQuery = " Select PartyID,TM.Amount as DebitAmount,TM.VDate " +
                " From EtTransactionMaster TM " +
                " Where ISNULL(Exclude,0) = 0 " +
                " And DebitCredit=0 " +
                " And PartyID is not Null " +
                strWhereCondition + " Order by Vdate";

            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strarrTemp, new object[] { strQuery });

            // The lstParam filled while building the conditions supplies the values for the IN
            // lists.
            DataSet dsPartyAgeingData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lstParam.ToArray(), true, out strErrorInfo, true);
            #endregion
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            foreach (DataRow dr in dtDestination.Rows)
            {
                guidPartyID = LANRERIAConvert.ToGuid(dr["PartyID"]);
                if (!dctPartyToSearchRows.ContainsKey(guidPartyID))
                {
                    dctPartyToSearchRows.Add(guidPartyID, string.Empty);

                    // Gathers every row of this party so the totals are computed once and written
                    // to all of them.
                    drsCurrentlyToModify = dtDestination.Select("PartyID = '" + guidPartyID + "' ");

                    double dblRunningTotal = 0;

                    foreach (DataRow drCurr in drsCurrentlyToModify)
                    {
                        // The balance accumulates debit minus credit in the order that Select
                        // returns the rows. Each row stores the balance up to and including
                        // itself, and the last value is the party's net balance.
                        dblRunningTotal += LANRERIAConvert.ToDouble(drCurr["DebitAmount"])
                            - LANRERIAConvert.ToDouble(drCurr["CreditAmount"]);

                        drCurr["RunningTotal"] = dblRunningTotal;
                    }
                    
                    double dbl0_30 = 0, dbl31_60 = 0, dbl61_90 = 0, dbl91_120 = 0, dbl121_ = 0, dblTempMax = 0, dblTempMin = 0;
                    // Only a positive (debit) balance is aged; a zero or negative one leaves every
                    // bucket at 0.
                    if (dblRunningTotal > 0)
                    {
                        drsDataArray = dsPartyAgeingData.Tables[0].Select("PartyID = '" + guidPartyID + "' ");

                        // dblTempMax is the balance still to place. Each debit voucher, newest
                        // first, takes the smaller of its amount and what remains (dblTempMin).
                        // Example: a balance of 1000 with debits of 500 (100 days old), 400 (45)
                        // and 300 (10) puts 300 in 0-30, 400 in 31-60, and the last 300 of the 500
                        // in 91-120, then stops.
                        dblTempMax = dblRunningTotal;
                        for (int count = drsDataArray.Length - 1; count >= 0; count--)
                        {
                            dblTempMin = 0;

                            DataRow drTemp = drsDataArray[count];

                            // Zero or negative debit amounts carry nothing to age.
                            if (LANRERIAConvert.ToDouble(drTemp["DebitAmount"]) <= 0)
                                continue;

                            if (dblTempMax >= LANRERIAConvert.ToDouble(drTemp["DebitAmount"]))
                            {
                                dblTempMin = LANRERIAConvert.ToDouble(drTemp["DebitAmount"]);
                                dblTempMax -= dblTempMin;
                            }
                            else
                            {
                                dblTempMin = dblTempMax;
                                dblTempMax = 0;
                            }

                            // TimeSpan.Days truncates, so 30 days and some hours still counts as
                            // 30.
                            int iDayDiff = dtToDate.Subtract(LANRERIAConvert.ToDateTime(drTemp["VDate"])).Days;

                            // Bucket edges are inclusive upper bounds: 30 goes to 0-30, 31 to
                            // 31-60, and anything over 120 to the last bucket.
                            if (iDayDiff <= 30)
                                dbl0_30 += dblTempMin;
                            else if (iDayDiff <= 60)
                                dbl31_60 += dblTempMin;
                            else if (iDayDiff <= 90)
                                dbl61_90 += dblTempMin;
                            else if (iDayDiff <= 120)
                                dbl91_120 += dblTempMin;
                            else
                                dbl121_ += dblTempMin;

                            // Once the balance is fully placed, older vouchers are skipped. If the
                            // debits run out first, the unplaced remainder stays out of every
                            // bucket, while OSBalTotal still shows the full balance.
                            if (dblTempMax <= 0) break;
                        }
                    }

                    // Every row of the party receives the same closing figures.
                    foreach (DataRow drCurr in drsCurrentlyToModify)
                    {
                        if (dblRunningTotal < 0)
                        {
                            // A credit balance is written as a positive number, and the age
                            // columns are left unwritten.
                            drCurr["OSBalCredit"] = Math.Abs(dblRunningTotal);
                        }
                        else
                        {
                            drCurr["OSBal0_30"] = dbl0_30;
                            drCurr["OSBal31_60"] = dbl31_60;
                            drCurr["OSBal61_90"] = dbl61_90;
                            drCurr["OSBal91_120"] = dbl91_120;
                            drCurr["OSBal121_"] = dbl121_;
                            drCurr["OSBalTotal"] = dblRunningTotal;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Turns each sales-order detail into a block of rows, in this order: a grey bold header
        /// naming its attributes in Qty1, Qty2 and so on; the order row; one Received row per
        /// linked dispatch detail; a Total Received row; then Pending for Receive, Stock and
        /// Balance. Each attribute name maps to one Qty column number per order detail, and every
        /// row of the block uses that mapping.
        /// </summary>
        private void Customize_SalesOrderVsFinishRecFromProductionVerticle(out string strErrorInfo)
        {
            // Runs before the copy and the clear, so any columns it adds exist in both tables. The
            // row-style and back-colour values set below need those columns.
            AddRowFormatColumn();
            DataTable dtSource = m_dsToModify.Tables[0].Copy();
            DataTable dtDestination = m_dsToModify.Tables[0];

            dtDestination.Rows.Clear();

            DataRow drDestination = null;

            // For each order detail ID, maps an attribute name to its Qty column number. Numbers
            // run from 1 upward without gaps, so Count + 1 is always the next free column.
            Dictionary<Guid, Dictionary<string, int>> dctGuidToRows = new Dictionary<Guid, Dictionary<string, int>>();

            #region Query Creation For Receipt/SalesReturn of Sales Order
            string strAdditionalCondition = string.Empty;

            string[] strArr1;

            List<string> lstParam = new List<string>();
            int iCount = 0;

            LANRERIADataReportParameterInfo paraOverallItemList = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemList);
            LANRERIADataReportParameterInfo paraOverallSubGroupList = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemSubGroupList);
            LANRERIADataReportParameterInfo paraOverallItemGroupList = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemGroupList);
            
            // Only the first required list filters items: item list, then sub-group, then group.
            // The same condition text and lstParam serve both queries below, so their parameters
            // line up.
            if(paraOverallItemList.ListState == LANRERIADataReportListStateEnum.Required)
            {
                strAdditionalCondition += " And MstItem.ID IN ("
                    + FCADBQueries.CommaSeperatedIDs(paraOverallItemList.Value, ref iCount, lstParam) + ") ";
            }
            else if(paraOverallSubGroupList.ListState == LANRERIADataReportListStateEnum.Required)
            {
                strAdditionalCondition += " And MstItemSubGroup.ID IN ("
                    + FCADBQueries.CommaSeperatedIDs(paraOverallSubGroupList.Value, ref iCount, lstParam) + ") ";
            }
            else if (paraOverallItemGroupList.ListState == LANRERIADataReportListStateEnum.Required)
            {
                strAdditionalCondition += " And MstItemGroup.ID IN ("
                    + FCADBQueries.CommaSeperatedIDs(paraOverallItemGroupList.Value, ref iCount, lstParam) + ") ";
            }

            // Returns one row per multi-detail entry of each dispatch detail linked to an order
            // item, so DD.ID and DDQty repeat across attributes. MDAttributeName joins
            // MultiDetValue1 with '/' and MultiDetValue2 when the latter is present.
            string strQuery = " Select DD.ID, SOVsDisp.OrderItemID, D.CombinedVNo as DispNo, D.VDate as DispDate, " +
                " MD.MultiDetValue1 + (Case When ISNULL(MD.MultiDetValue2,'') <> '' then '/' + MD.MultiDetValue2 Else '' End) as MDAttributeName," +
                " MD.DocQty as MDQty, DD.StockQty as DDQty " +
                " From EtMaterialReceiptIssue D " +
                " LEFT OUTER JOIN EtMaterialReceiptIssueDetail DD ON DD.VID = D.ID " +
                " LEFT OUTER JOIN MstItem ON MstItem.ID = DD.ItemID " +
                " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID " +
                " LEFT OUTER JOIN EtDocumentMultiDetail MD ON MD.DocDetailID = DD.ID " +
                " LEFT OUTER JOIN EtLinkage SOVsDisp ON SOVsDisp.DetailID = DD.ID " +
                " Where DD.VType = " + LANRERIAMenuMaster.SaleOrder_SalesDispatch.GetHashCode() +
                " And SOVsDisp.OrderItemID IS NOT NULL " + strAdditionalCondition;

            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strArr1, new object[] { strQuery });

            DataSet dsReceiptData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lstParam.ToArray(), true, out strErrorInfo, true);
            #endregion
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            #region Query Creation For Stock
            // Sums stock per item, attribute path and multi-detail attribute, where RITag 0 adds
            // the quantity and any other tag subtracts it. AttributeName joins up to ten attribute
            // names with ' - '. MDAttributeName is built exactly as in the receipt query so the
            // two can be matched.
            strQuery = " Select MstItem.Name as ItemName," +
                " STMD.MultiDetValue1 + (Case When ISNULL(STMD.MultiDetValue2,'') <> '' then '/' + STMD.MultiDetValue2 Else '' End) as MDAttributeName, " +
                " A1.Name + (Case When ISNULL(A2.Name,'') <> '' then ' - ' + A2.Name Else '' End) + (Case When ISNULL(A3.Name,'') <> '' then ' - ' + A3.Name Else '' End) " +
                " + (Case When ISNULL(A4.Name,'') <> '' then ' - ' + A4.Name Else '' End) + (Case When ISNULL(A5.Name,'') <> '' then ' - ' + A5.Name Else '' End) " +
                " + (Case When ISNULL(A6.Name,'') <> '' then ' - ' + A6.Name Else '' End) + (Case When ISNULL(A7.Name,'') <> '' then ' - ' + A7.Name Else '' End) " +
                " + (Case When ISNULL(A8.Name,'') <> '' then ' - ' + A8.Name Else '' End) + (Case When ISNULL(A9.Name,'') <> '' then ' - ' + A9.Name Else '' End) " +
                " + (Case When ISNULL(A10.Name,'') <> '' then ' - ' + A10.Name Else '' End) as AttributeName, " +
                " Sum(Case When ST.RITag = 0 then STMD.StkQty Else -STMD.StkQty End) as StkQty " +
                " From EtStockTransMultiDetail STMD " +
                " LEFT OUTER JOIN EtStockTransFile ST ON ST.ID = STMD.StockTransID " +
                " LEFT OUTER JOIN MstItemAttribute A1 ON A1.ID = ST.SubDetAttribID1 " +
                " LEFT OUTER JOIN MstItemAttribute A2 ON A2.ID = ST.SubDetAttribID2 " +
                " LEFT OUTER JOIN MstItemAttribute A3 ON A3.ID = ST.SubDetAttribID3 " +
                " LEFT OUTER JOIN MstItemAttribute A4 ON A4.ID = ST.SubDetAttribID4 " +
                " LEFT OUTER JOIN MstItemAttribute A5 ON A5.ID = ST.SubDetAttribID5 " +
                " LEFT OUTER JOIN MstItemAttribute A6 ON A6.ID = ST.SubDetAttribID6 " +
                " LEFT OUTER JOIN MstItemAttribute A7 ON A7.ID = ST.SubDetAttribID7 " +
                " LEFT OUTER JOIN MstItemAttribute A8 ON A8.ID = ST.SubDetAttribID8 " +
                " LEFT OUTER JOIN MstItemAttribute A9 ON A9.ID = ST.SubDetAttribID9 " +
                " LEFT OUTER JOIN MstItemAttribute A10 ON A10.ID = ST.SubDetAttribID10 " +
                " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID " +
                " Where 1=1 " + strAdditionalCondition +
                " Group By MstItem.Name, STMD.MultiDetValue1 + (Case When ISNULL(STMD.MultiDetValue2,'') <> '' then '/' + STMD.MultiDetValue2 Else '' End), " +
                " A1.Name + (Case When ISNULL(A2.Name,'') <> '' then ' - ' + A2.Name Else '' End) + (Case When ISNULL(A3.Name,'') <> '' then ' - ' + A3.Name Else '' End) " +
                " + (Case When ISNULL(A4.Name,'') <> '' then ' - ' + A4.Name Else '' End) + (Case When ISNULL(A5.Name,'') <> '' then ' - ' + A5.Name Else '' End) " +
                " + (Case When ISNULL(A6.Name,'') <> '' then ' - ' + A6.Name Else '' End) + (Case When ISNULL(A7.Name,'') <> '' then ' - ' + A7.Name Else '' End) " +
                " + (Case When ISNULL(A8.Name,'') <> '' then ' - ' + A8.Name Else '' End) + (Case When ISNULL(A9.Name,'') <> '' then ' - ' + A9.Name Else '' End) " +
                " + (Case When ISNULL(A10.Name,'') <> '' then ' - ' + A10.Name Else '' End) ";

            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strArr1, new object[] { strQuery });

            // Reuses lstParam because strAdditionalCondition carries the same placeholders into
            // this query.
            DataSet dsStockData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lstParam.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;
            #endregion

            DataRow drQtyCurr = null, drQtyReceipt = null, drQtyTotalReceipt = null, drQtyPendingReceipt = null, drQtyStock = null;

            DataRow[] drs = null;
            foreach(DataRow dr in dtSource.Rows)
            {
                // Source rows come one per attribute of an order detail. Only the first row of
                // each ID builds the block, using every row with that ID.
                Guid guidSODetailID = LANRERIAConvert.ToGuid(dr["ID"]);
                if(!dctGuidToRows.ContainsKey(guidSODetailID))
                {
                    dctGuidToRows.Add(guidSODetailID, new Dictionary<string, int>());

                    drs = dtSource.Select("ID = '" + guidSODetailID + "'");

                    // The header row carries attribute names, not quantities, in its Qty columns.
                    drQtyCurr = dtDestination.NewRow();
                    drQtyCurr["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    drQtyCurr["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
                    drQtyCurr["ItemName"] = dr["ItemName"];
                    dtDestination.Rows.Add(drQtyCurr);

                    // The order row copies the first source row, then takes each attribute's MDQty
                    // in that attribute's Qty column.
                    drQtyReceipt = dtDestination.NewRow();
                    drQtyReceipt.ItemArray = dr.ItemArray;
                    drQtyReceipt["ItemName"] = dr["ItemName"];
                    dtDestination.Rows.Add(drQtyReceipt);
                    
                    int iAttrCount = 1;
                    bool boolPending = false;
                    foreach (DataRow drSource in drs)
                    {
                        drQtyCurr["Qty" + iAttrCount] = drSource["MDAttributeName"];
                        drQtyReceipt["Qty" + iAttrCount] = drSource["MDQty"];

                        // The order row shows Pending if any of its attribute rows is Pending,
                        // otherwise Clear.
                        if (LANRERIAConvert.ToString(drSource["Status"]) == "Pending")
                        {
                            boolPending = true;
                        }

                        // Add throws on a repeated key, so attribute names must be unique within
                        // one order detail.
                        dctGuidToRows[guidSODetailID].Add(LANRERIAConvert.ToString(drSource["MDAttributeName"]), iAttrCount);

                        iAttrCount++;
                    }
                    drQtyReceipt["Status"] = boolPending ? "Pending" : "Clear";

                    // Built now but added only after the Received rows, so it prints below them.
                    // When no dispatch rows match, it is never added to the table, yet the pending
                    // step still reads from it.
                    drQtyTotalReceipt = dtDestination.NewRow();
                    drQtyTotalReceipt["Description"] = "Total Received";
                    drQtyTotalReceipt["ItemName"] = dr["ItemName"];
                    drQtyTotalReceipt["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsReceiptData))
                    {
                        // Dispatch rows link to this order detail through OrderItemID.
                        drs = dsReceiptData.Tables[0].Select("OrderItemID = '" + guidSODetailID + "'");
                        if (drs != null && drs.Length > 0)
                        {
                            Dictionary<Guid, DataRow> dctDispDetailIDToRows = new Dictionary<Guid, DataRow>();

                            foreach (DataRow drRowsFound in drs)
                            {
                                Guid guidSODispatchID = LANRERIAConvert.ToGuid(drRowsFound["ID"]);
                                // DD.ID repeats once per attribute, so only its first appearance
                                // creates a Received row and adds DDQty to the total's SOQty.
                                // Example: a dispatch detail with DDQty 7 and attributes S 3 and M
                                // 4 gives one Received row with SOQty 7, Qty for S = 3 and M = 4,
                                // and the total's SOQty rises by 7 once.
                                if(!dctDispDetailIDToRows.ContainsKey(guidSODispatchID))
                                {
                                    drDestination = dtDestination.NewRow();
                                    drDestination["Description"] = "Received";
                                    drDestination["SONo"] = drRowsFound["DispNo"];
                                    drDestination["SODate"] = drRowsFound["DispDate"];
                                    drDestination["SOQty"] = drRowsFound["DDQty"];
                                    drDestination["ItemName"] = dr["ItemName"];
                                    drQtyTotalReceipt["SOQty"] = LANRERIAConvert.ToDouble(drQtyTotalReceipt["SOQty"]) + LANRERIAConvert.ToDouble(drRowsFound["DDQty"]);
                                    dtDestination.Rows.Add(drDestination);
                                    dctDispDetailIDToRows.Add(guidSODispatchID, drDestination);
                                }

                                // Zero attribute quantities add nothing to any column.
                                if (LANRERIAConvert.ToDouble(drRowsFound["MDQty"]) == 0)
                                    continue;

                                string strAttrib = LANRERIAConvert.ToString(drRowsFound["MDAttributeName"]);

                                if (dctGuidToRows[guidSODetailID].ContainsKey(strAttrib))
                                {
                                    // For a known attribute, the quantity is added in its mapped
                                    // column both to this dispatch row and to the running total.
                                    dctDispDetailIDToRows[guidSODispatchID]["Qty" + dctGuidToRows[guidSODetailID][strAttrib]] =
                                        LANRERIAConvert.ToDouble(dctDispDetailIDToRows[guidSODispatchID]["Qty" + dctGuidToRows[guidSODetailID][strAttrib]])
                                        + LANRERIAConvert.ToDouble(drRowsFound["MDQty"]);

                                    drQtyTotalReceipt["Qty" + dctGuidToRows[guidSODetailID][strAttrib]] =
                                        LANRERIAConvert.ToDouble(drQtyTotalReceipt["Qty" + dctGuidToRows[guidSODetailID][strAttrib]])
                                        + LANRERIAConvert.ToDouble(drRowsFound["MDQty"]);
                                }
                                else
                                {
                                    // An attribute absent from the order gets a new column only
                                    // when VerticalRowIncreaseOnNewAttrib is nonzero; otherwise
                                    // its quantity is left out of the block. Once mapped, the new
                                    // column is labelled on the header and is covered by the
                                    // pending, stock and balance loops. A Qty column with that
                                    // number must exist in the table.
                                    if (LANRERIAConvert.ToInt32(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.VerticalRowIncreaseOnNewAttrib)) != 0)
                                    {
                                        int iCount1 = dctGuidToRows[guidSODetailID].Count + 1;

                                        drQtyCurr["Qty" + iCount1] = strAttrib;

                                        dctGuidToRows[guidSODetailID].Add(strAttrib, iCount1);

                                        // The attribute was unmapped until now, so this row has no
                                        // earlier value in that column and the quantity is
                                        // assigned rather than added.
                                        dctDispDetailIDToRows[guidSODispatchID]["Qty" + iCount1] = drRowsFound["MDQty"];

                                        drQtyTotalReceipt["Qty" + iCount1] = LANRERIAConvert.ToDouble(drQtyTotalReceipt["Qty" + iCount1]) + LANRERIAConvert.ToDouble(drRowsFound["MDQty"]);
                                    }
                                }
                            }
                            dtDestination.Rows.Add(drQtyTotalReceipt);
                        }
                    }

                    drQtyPendingReceipt = dtDestination.NewRow();
                    drQtyPendingReceipt["Description"] = "Pending for Receive";
                    drQtyPendingReceipt["ItemName"] = dr["ItemName"];
                    drQtyPendingReceipt["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    // Pending is ordered minus received, both for SOQty and for each mapped
                    // column: e.g. 10 ordered of M, with receipts of 4 and 3, leaves 3.
                    drQtyPendingReceipt["SOQty"] = LANRERIAConvert.ToDouble(drQtyReceipt["SOQty"]) - LANRERIAConvert.ToDouble(drQtyTotalReceipt["SOQty"]);

                    foreach(string strColKey in dctGuidToRows[guidSODetailID].Keys)
                    {
                        drQtyPendingReceipt["Qty" + dctGuidToRows[guidSODetailID][strColKey]] =
                            LANRERIAConvert.ToDouble(drQtyReceipt["Qty" + dctGuidToRows[guidSODetailID][strColKey]])
                            - LANRERIAConvert.ToDouble(drQtyTotalReceipt["Qty" + dctGuidToRows[guidSODetailID][strColKey]]);
                    }

                    dtDestination.Rows.Add(drQtyPendingReceipt);

                    drQtyStock = dtDestination.NewRow();
                    drQtyStock["Description"] = "Stock";
                    drQtyStock["ItemName"] = dr["ItemName"];
                    drQtyStock["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    
                    // The row is added before its values are filled. The same row object sits in
                    // the table, so the later assignments still show.
                    dtDestination.Rows.Add(drQtyStock);

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsStockData))
                    {
                        foreach (string strColKey in dctGuidToRows[guidSODetailID].Keys)
                        {
                            // Stock is matched on the order row's ItemName and AttributeName plus
                            // the attribute key, with single quotes doubled as DataTable.Select
                            // filter syntax requires. Only the first match is used.
                            drs = dsStockData.Tables[0].Select("ItemName = '" + Convert.ToString(drQtyReceipt["ItemName"]).Replace("'", "''") +
                                "'  And AttributeName = '" + Convert.ToString(drQtyReceipt["AttributeName"]).Replace("'", "''") +
                                "'  And MDAttributeName = '" + strColKey.Replace("'", "''") + "'");

                            if(drs != null && drs.Length > 0)
                            {
                                drQtyStock["Qty" + dctGuidToRows[guidSODetailID][strColKey]] = drs[0]["StkQty"];
                            }
                        }
                    }

                    // Balance is pending minus stock for each mapped column: pending 3 with stock
                    // 5 gives -2.
                    drDestination = dtDestination.NewRow();
                    drDestination["Description"] = "Balance";
                    drDestination["ItemName"] = dr["ItemName"];
                    drDestination["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();

                    foreach (string strColKey in dctGuidToRows[guidSODetailID].Keys)
                    {
                        drDestination["Qty" + dctGuidToRows[guidSODetailID][strColKey]] =
                            LANRERIAConvert.ToDouble(drQtyPendingReceipt["Qty" + dctGuidToRows[guidSODetailID][strColKey]])
                            - LANRERIAConvert.ToDouble(drQtyStock["Qty" + dctGuidToRows[guidSODetailID][strColKey]]);
                    }
                    
                    dtDestination.Rows.Add(drDestination);
                }
            }
        }
    }
}
