/*
 * Reshapes the first table of the report data set m_dsToModify in place, with one customization
 * routine per report layout. The sales-order-versus-dispatch routine copies the source rows,
 * clears the table and rebuilds it as blocks of rows per order detail, filling them from two extra
 * queries, one for dispatches and one for stock. The two register routines carry running opening,
 * available-credit and closing balances down the rows. The carton routine counts distinct cartons
 * per location-and-transporter group, and the production-register routine pivots size rows into
 * SizeCol columns. The routines share no state except the table and m_Filter, so each can run
 * alone.
 */
using DevExpress.XtraReports.UI;

using System;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Drawing;
using System.Net.Mime;
using System.ServiceModel;

using LANRERIAIntUtility;

using System.Collections.Generic;

namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        #region Customize_SalesOrderVsDispatchVerticle
        /// <summary>
        /// Turns one row per order detail and attribute into a block per order detail. The block
        /// holds a gray heading row of attribute names, the ordered quantities, one row per
        /// dispatch, a Total Dispatch row, then Pending Dispatch, Stock and Balance rows. Each
        /// attribute gets a column Qty1, Qty2 and so on. If either query reports an error, the
        /// method returns with strErrorInfo set and table 0 already emptied.
        /// </summary>
        void Customize_SalesOrderVsDispatchVerticle(out string strErrorInfo)
        {
            // AddRowFormatColumn runs before the copy, so any schema change it makes to table 0
            // also appears in dtData and in the rows rebuilt from it.
            AddRowFormatColumn();

            // The copy keeps the source rows readable, because the next steps clear the same table
            // and refill it as the report.
            DataTable dtData = m_dsToModify.Tables[0].Copy();

            DataTable dtReport = m_dsToModify.Tables[0];

            dtReport.Rows.Clear();

            DataRow drSO = null;

            // Maps each order detail ID to its attribute names, and each name to the N of its QtyN
            // column. Every row of that detail's block uses this map, so an attribute always lands
            // in the same column.
            Dictionary<Guid, Dictionary<string, int>> dictParentVsDispatch = new Dictionary<Guid, Dictionary<string, int>>();

            string SQLString = string.Empty;
            string whereClause = string.Empty;
            string[] parameterInfo = null;
            List<string> listParameter = new List<string>();

            int paramIndex = 0;

            LANRERIADataReportParameterInfo itemParamInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemID);
            LANRERIADataReportParameterInfo itemSubGrpParamInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemSubGroupID);
            LANRERIADataReportParameterInfo itemGrpParamInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemGroupID);

            // Only the first of item, sub-group and group whose list state is LowerLimit adds a
            // filter, checked in that order. The same whereClause and listParameter feed both
            // queries below, so the dispatch data and the stock data are filtered alike.
            if (itemParamInfo.ListState == LANRERIADataReportListStateEnum.LowerLimit)
            {
                whereClause += " And MstItem.ID IN (" + FCADBQueries.CommaSeperatedIDs(itemParamInfo.Value, ref paramIndex, listParameter) + ") ";
            }
            else if (itemSubGrpParamInfo.ListState == LANRERIADataReportListStateEnum.LowerLimit)
            {
                whereClause += " And MstItemSubGroup.ID IN (" + FCADBQueries.CommaSeperatedIDs(itemSubGrpParamInfo.Value, ref paramIndex, listParameter) + ") ";
            }
            else if (itemGrpParamInfo.ListState == LANRERIADataReportListStateEnum.LowerLimit)
            {
                whereClause += " And MstItemGroup.ID IN (" + FCADBQueries.CommaSeperatedIDs(itemGrpParamInfo.Value, ref paramIndex, listParameter) + ") ";
            }

            // Returns one row per dispatch detail and multi-detail entry, linked to an order item
            // through EtLinkage. DDQty therefore repeats on every multi-detail row of the same
            // dispatch detail. That is why the loop below counts it once per detail ID.
            SQLString = @" Select DD.ID, SOVsDisp.OrderItemID, D.CombinedVNo as DispNo, D.VDate as DispDate, " +
                        @" MD.MultiDetValue1 + (Case When ISNULL(MD.MultiDetValue2,'') <> '' then '/' + MD.MultiDetValue2 Else '' End) as MDAttributeName, MD.DocQty as MDQty, DD.DocQty as DDQty " +
                        @" From EtDelivery D  LEFT OUTER JOIN EtDeliveryDetail DD ON DD.DeliveryID = D.ID " +
                        @" LEFT OUTER JOIN MstItem ON MstItem.ID = DD.ItemID  LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                        @" LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID " +
                        @" LEFT OUTER JOIN EtDocumentMultiDetail MD ON MD.DocDetailID = DD.ID  LEFT OUTER JOIN EtLinkage SOVsDisp ON SOVsDisp.DetailID = DD.ID " +
                        @" Where DD.VType = " + LANRERIAMenuMaster.SALE_DELIVERY_MEMO.GetHashCode() + @" And SOVsDisp.OrderItemID IS NOT NULL " + whereClause;

            SQLString = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out parameterInfo, SQLString);

            DataSet dsDispatch = LANRERIAWebDataUtility.GetData(SQLString, m_apiData.db_name, listParameter.ToArray(), true, out strErrorInfo, true);

            // Table 0 was already cleared, so this early return leaves the report with no rows.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // Nets stock per item, per combined multi-detail value and per joined attribute names:
            // rows with RITag 0 add StkQty and all others subtract it. 'Where 1=1' lets
            // whereClause, which starts with 'And', be appended as it is.
            SQLString = @" Select MstItem.Name as ItemName, STMD.MultiDetValue1 + (Case When ISNULL(STMD.MultiDetValue2,'') <> '' then '/' + STMD.MultiDetValue2 Else '' End) as MDAttributeName, " +
                        @" A1.Name + (Case When ISNULL(A2.Name,'') <> '' then ' - ' + A2.Name Else '' End) + (Case When ISNULL(A3.Name,'') <> '' then ' - ' + A3.Name Else '' End) " +
                        @" + (Case When ISNULL(A4.Name,'') <> '' then ' - ' + A4.Name Else '' End) + (Case When ISNULL(A5.Name,'') <> '' then ' - ' + A5.Name Else '' End) " +
                        @" + (Case When ISNULL(A6.Name,'') <> '' then ' - ' + A6.Name Else '' End) + (Case When ISNULL(A7.Name,'') <> '' then ' - ' + A7.Name Else '' End) " +
                        @" + (Case When ISNULL(A8.Name,'') <> '' then ' - ' + A8.Name Else '' End) + (Case When ISNULL(A9.Name,'') <> '' then ' - ' + A9.Name Else '' End) " +
                        @" + (Case When ISNULL(A10.Name,'') <> '' then ' - ' + A10.Name Else '' End) as AttributeName, " +
                        @" Sum(Case When ST.RITag = 0 then STMD.StkQty Else -STMD.StkQty End) as StkQty  From EtStockTransMultiDetail STMD " +
                        @" LEFT OUTER JOIN EtStockTransFile ST ON ST.ID = STMD.StockTransID " +
                        @" LEFT OUTER JOIN MstItemAttribute A1 ON A1.ID = ST.SubDetAttribID1 " +
                        @" LEFT OUTER JOIN MstItemAttribute A2 ON A2.ID = ST.SubDetAttribID2 " +
                        @" LEFT OUTER JOIN MstItemAttribute A3 ON A3.ID = ST.SubDetAttribID3 " +
                        @" LEFT OUTER JOIN MstItemAttribute A4 ON A4.ID = ST.SubDetAttribID4 " +
                        @" LEFT OUTER JOIN MstItemAttribute A5 ON A5.ID = ST.SubDetAttribID5 " +
                        @" LEFT OUTER JOIN MstItemAttribute A6 ON A6.ID = ST.SubDetAttribID6 " +
                        @" LEFT OUTER JOIN MstItemAttribute A7 ON A7.ID = ST.SubDetAttribID7 " +
                        @" LEFT OUTER JOIN MstItemAttribute A8 ON A8.ID = ST.SubDetAttribID8 " +
                        @" LEFT OUTER JOIN MstItemAttribute A9 ON A9.ID = ST.SubDetAttribID9 " +
                        @" LEFT OUTER JOIN MstItemAttribute A10 ON A10.ID = ST.SubDetAttribID10 " +
                        @" LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                        @" LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                        @" LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID " +
                        @" Where 1=1 " + whereClause + @" Group By MstItem.Name, STMD.MultiDetValue1 + (Case When ISNULL(STMD.MultiDetValue2,'') <> '' then '/' + STMD.MultiDetValue2 Else '' End), " +
                        @" A1.Name + (Case When ISNULL(A2.Name,'') <> '' then ' - ' + A2.Name Else '' End) + (Case When ISNULL(A3.Name,'') <> '' then ' - ' + A3.Name Else '' End) " +
                        @" + (Case When ISNULL(A4.Name,'') <> '' then ' - ' + A4.Name Else '' End) + (Case When ISNULL(A5.Name,'') <> '' then ' - ' + A5.Name Else '' End) " +
                        @" + (Case When ISNULL(A6.Name,'') <> '' then ' - ' + A6.Name Else '' End) + (Case When ISNULL(A7.Name,'') <> '' then ' - ' + A7.Name Else '' End) " +
                        @" + (Case When ISNULL(A8.Name,'') <> '' then ' - ' + A8.Name Else '' End) + (Case When ISNULL(A9.Name,'') <> '' then ' - ' + A9.Name Else '' End) " +
                        @" + (Case When ISNULL(A10.Name,'') <> '' then ' - ' + A10.Name Else '' End) ";

            SQLString = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out parameterInfo, SQLString);

            DataSet dsStock = LANRERIAWebDataUtility.GetData(SQLString, m_apiData.db_name, listParameter.ToArray(), true, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            DataRow drTotalQty = null;
            DataRow drPendingQty = null;
            DataRow drDispatchQty = null;
            DataRow drDispatch = null;
            DataRow drStock = null;
            DataRow drBalance = null;

            // Several source rows share one order detail ID, one per attribute. The first row seen
            // for an ID builds the whole block, using Select to gather the sibling rows.
            foreach (DataRow dr in dtData.Rows)
            {
                Guid SODetailID = LANRERIAConvert.ToGuid(dr["ID"]);

                // A detail already in the map has had its block built from an earlier row, so
                // later rows for it are skipped.
                if (dictParentVsDispatch.ContainsKey(SODetailID))
                {
                    continue;
                }
                else
                {
                    dictParentVsDispatch.Add(SODetailID, new Dictionary<string, int>());
                }

                DataRow[] drAll = dtData.Select("ID = '" + SODetailID + "'");

                // The heading row stores the bold style as the enum's integer and the light gray
                // color as an ARGB integer. Its Qty columns receive attribute names in the loop
                // below.
                drSO = dtReport.NewRow();
                drSO["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                drSO["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
                drSO["ItemName"] = dr["ItemName"];
                dtReport.Rows.Add(drSO);

                // The ordered-quantity row copies every field of the first source row, including
                // SOQty and AttributeName, which the pending and stock steps read back later.
                drTotalQty = dtReport.NewRow();
                drTotalQty.ItemArray = dr.ItemArray;
                drTotalQty["ItemName"] = dr["ItemName"];
                dtReport.Rows.Add(drTotalQty);

                // paramIndex, used above for query parameters, is reused here as the column
                // counter starting at 1. For example, attributes S, M, L map to Qty1, Qty2, Qty3.
                paramIndex = 1;
                bool isPending = false;

                foreach (DataRow drColumns in drAll)
                {
                    drSO["Qty" + paramIndex] = drColumns["MDAttributeName"];
                    drTotalQty["Qty" + paramIndex] = drColumns["MDQty"];

                    if (LANRERIAConvert.ToString(drColumns["Status"]) == "Pending")
                    {
                        isPending = true;
                    }

                    // Dictionary.Add throws on a repeated key, so attribute names must be distinct
                    // within one order detail's source rows.
                    dictParentVsDispatch[SODetailID].Add(LANRERIAConvert.ToString(drColumns["MDAttributeName"]), paramIndex);
                    paramIndex = paramIndex + 1;
                }

                // The detail shows Pending if any of its source rows has Status "Pending", and
                // Clear otherwise.
                drTotalQty["Status"] = (isPending == true) ? "Pending" : "Clear";

                // Total Dispatch sums SOQty and every Qty column over the dispatch rows. It is
                // added to the table only when at least one dispatch row matched, but the Pending
                // step still reads it either way.
                drDispatchQty = dtReport.NewRow();
                drDispatchQty["Description"] = "Total Dispatch";
                drDispatchQty["ItemName"] = dr["ItemName"];
                drDispatchQty["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();

                if (!LANRERIAValidateData.IsNotValidDataSet(dsDispatch))
                {
                    drAll = dsDispatch.Tables[0].Select("OrderItemID = '" + SODetailID + "'");

                    if (drAll != null && drAll.Length > 0)
                    {
                        // Maps each dispatch detail ID to its report row, so that several
                        // multi-detail rows of one dispatch detail fill a single Dispatch row.
                        Dictionary<Guid, DataRow> dictDetailIDVsReportRow = new Dictionary<Guid, DataRow>();
                        Guid detailID = Guid.Empty;

                        foreach (DataRow drColumns in drAll)
                        {
                            detailID = LANRERIAConvert.ToGuid(drColumns["ID"]);

                            // The first row of each dispatch detail creates its report row and
                            // adds DDQty to the total once. For example, two multi-detail rows of
                            // a detail with DDQty 10 add 10, not 20.
                            if (!dictDetailIDVsReportRow.ContainsKey(detailID))
                            {
                                drDispatch = dtReport.NewRow();
                                drDispatch["Description"] = "Dispatch";
                                drDispatch["SONo"] = drColumns["DispNo"];
                                drDispatch["SODate"] = drColumns["DispDate"];
                                drDispatch["SOQty"] = drColumns["DDQty"];
                                drDispatch["ItemName"] = dr["ItemName"];
                                drDispatchQty["SOQty"] = LANRERIAConvert.ToDouble(drDispatchQty["SOQty"]) + LANRERIAConvert.ToDouble(drColumns["DDQty"]);

                                dtReport.Rows.Add(drDispatch);

                                dictDetailIDVsReportRow.Add(detailID, drDispatch);
                            }

                            // Zero-quantity entries are skipped only after the dispatch row
                            // exists, so a dispatch whose entries are all zero still shows its
                            // number, date and quantity.
                            if (LANRERIAConvert.ToDouble(drColumns["MDQty"]) == 0)
                            {
                                continue;
                            }

                            string attributeName = LANRERIAConvert.ToString(drColumns["MDAttributeName"]);

                            // A known attribute adds its quantity both to this dispatch's row and
                            // to Total Dispatch, in the column mapped for that attribute.
                            if (dictParentVsDispatch[SODetailID].ContainsKey(attributeName))
                            {
                                dictDetailIDVsReportRow[detailID]["Qty" + dictParentVsDispatch[SODetailID][attributeName]] = LANRERIAConvert.ToDouble(dictDetailIDVsReportRow[detailID]["Qty" + dictParentVsDispatch[SODetailID][attributeName]]) + LANRERIAConvert.ToDouble(drColumns["MDQty"]);

                                drDispatchQty["Qty" + dictParentVsDispatch[SODetailID][attributeName]] = LANRERIAConvert.ToDouble(drDispatchQty["Qty" + dictParentVsDispatch[SODetailID][attributeName]]) + LANRERIAConvert.ToDouble(drColumns["MDQty"]);
                            }
                            else
                            {
                                // An unknown attribute gets a new column only when
                                // AddNewColumnsAutomaticallyTag is non-zero, numbered one past the
                                // current count. For example, with Qty1 to Qty3 in use it takes
                                // Qty4 and its name goes into the heading row. When the tag is 0
                                // the quantity is left out of the block.
                                if (LANRERIAConvert.ToInt32(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.AddNewColumnsAutomaticallyTag)) != 0)
                                {
                                    int colNum = dictParentVsDispatch[SODetailID].Count + 1;

                                    drSO["Qty" + colNum] = attributeName;
                                    dictParentVsDispatch[SODetailID].Add(attributeName, colNum);

                                    dictDetailIDVsReportRow[detailID]["Qty" + colNum] = drColumns["MDQty"];

                                    drDispatchQty["Qty" + colNum] = LANRERIAConvert.ToDouble(drDispatchQty["Qty" + colNum]) + LANRERIAConvert.ToDouble(drColumns["MDQty"]);
                                }
                            }
                        }

                        dtReport.Rows.Add(drDispatchQty);
                    }
                }

                // Pending is ordered minus dispatched for SOQty and for each mapped column. For
                // example, 10 ordered and 4 dispatched in Qty2 gives 6.
                drPendingQty = dtReport.NewRow();
                drPendingQty["Description"] = "Pending Dispatch";
                drPendingQty["ItemName"] = dr["ItemName"];
                drPendingQty["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                drPendingQty["SOQty"] = LANRERIAConvert.ToDouble(drTotalQty["SOQty"]) - LANRERIAConvert.ToDouble(drDispatchQty["SOQty"]);

                foreach (string colName in dictParentVsDispatch[SODetailID].Keys)
                {
                    drPendingQty["Qty" + dictParentVsDispatch[SODetailID][colName]] = LANRERIAConvert.ToDouble(drTotalQty["Qty" + dictParentVsDispatch[SODetailID][colName]]) - LANRERIAConvert.ToDouble(drDispatchQty["Qty" + dictParentVsDispatch[SODetailID][colName]]);
                }

                dtReport.Rows.Add(drPendingQty);

                // The Stock row is added before its values are set. The later writes still show in
                // the table because the same row object is updated.
                drStock = dtReport.NewRow();
                drStock["Description"] = "Stock";
                drStock["ItemName"] = dr["ItemName"];
                drStock["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                dtReport.Rows.Add(drStock);

                if (!LANRERIAValidateData.IsNotValidDataSet(dsStock))
                {
                    foreach (string colName in dictParentVsDispatch[SODetailID].Keys)
                    {
                        // Matches stock on the item name and combined attribute name copied into
                        // the ordered row, plus this column's attribute. Single quotes are doubled
                        // so that DataTable.Select reads them as literal text. Only the first
                        // match's StkQty is used.
                        drAll = dsStock.Tables[0].Select("ItemName = '" + LANRERIAConvert.ToString(drTotalQty["ItemName"]).Replace("'", "''") + @"'  And AttributeName = '" + LANRERIAConvert.ToString(drTotalQty["AttributeName"]).Replace("'", "''") + @"' " +
                        @" And MDAttributeName = '" + colName.Replace("'", "''") + "'");

                        if (drAll != null && drAll.Length > 0)
                        {
                            drStock["Qty" + dictParentVsDispatch[SODetailID][colName]] = drAll[0]["StkQty"];
                        }
                    }
                }

                // Balance is Pending minus Stock per column. For example, 6 pending against 8 in
                // stock gives -2.
                drBalance = dtReport.NewRow();
                drBalance["Description"] = "Balance";
                drBalance["ItemName"] = dr["ItemName"];
                drBalance["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();

                foreach (string colName in dictParentVsDispatch[SODetailID].Keys)
                {
                    drBalance["Qty" + dictParentVsDispatch[SODetailID][colName]] = LANRERIAConvert.ToDouble(drPendingQty["Qty" + dictParentVsDispatch[SODetailID][colName]]) - LANRERIAConvert.ToDouble(drStock["Qty" + dictParentVsDispatch[SODetailID][colName]]);
                }

                dtReport.Rows.Add(drBalance);
            }
        }
        #endregion Customize_SalesOrderVsDispatchVerticle

        #region Customize_RG23APartII
        /// <summary>
        /// Carries running balances for six duty heads down the rows in table order. Only the first
        /// row's opening values are read. Every later row's opening is the previous row's closing,
        /// so reordering rows changes every balance after the move. Rows[0] requires at least one
        /// row.
        /// </summary>
        void Customize_RG23APartII()
        {
            double openingBED = 0;
            double openingAED = 0;
            double openingCVD = 0;
            double openingServiceTax = 0;
            double openingEDU = 0;
            double openingSCess = 0;
            double closingBED = 0;
            double closingAED = 0;
            double closingCVD = 0;
            double closingServiceTax = 0;
            double closingEDU = 0;
            double closingSCess = 0;

            openingBED = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["BED_Opening"]);
            openingAED = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["AED_Opening"]);
            openingCVD = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["CVD_Opening"]);
            openingServiceTax = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["ServiceTax_Opening"]);
            openingEDU = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["EDU_Opening"]);
            openingSCess = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["SCess_Opening"]);

            // Each row's stored opening is overwritten with the carried value, so openings on
            // later rows from the query are ignored.
            foreach (DataRow drRow in m_dsToModify.Tables[0].Rows)
            {
                drRow["BED_Opening"] = openingBED;
                drRow["AED_Opening"] = openingAED;
                drRow["CVD_Opening"] = openingCVD;
                drRow["ServiceTax_Opening"] = openingServiceTax;
                drRow["EDU_Opening"] = openingEDU;
                drRow["SCess_Opening"] = openingSCess;

                // Closing is opening plus credit minus debit. For example, opening 100, credit 50
                // and debit 30 give 120.
                closingBED = openingBED + LANRERIAConvert.ToDouble(drRow["BED_Credit"]) - LANRERIAConvert.ToDouble(drRow["BED_Debit"]);
                closingAED = openingAED + LANRERIAConvert.ToDouble(drRow["AED_Credit"]) - LANRERIAConvert.ToDouble(drRow["AED_Debit"]);
                closingCVD = openingCVD + LANRERIAConvert.ToDouble(drRow["CVD_Credit"]) - LANRERIAConvert.ToDouble(drRow["CVD_Debit"]);
                closingServiceTax = openingServiceTax + LANRERIAConvert.ToDouble(drRow["ServiceTax_Credit"]) - LANRERIAConvert.ToDouble(drRow["ServiceTax_Debit"]);
                closingEDU = openingEDU + LANRERIAConvert.ToDouble(drRow["EDU_Credit"]) - LANRERIAConvert.ToDouble(drRow["EDU_Debit"]);
                closingSCess = openingSCess + LANRERIAConvert.ToDouble(drRow["SCess_Credit"]) - LANRERIAConvert.ToDouble(drRow["SCess_Debit"]);

                // Available credit leaves out the debit. With the same figures it is 150.
                drRow["BED_AvailableCredit"] = openingBED + LANRERIAConvert.ToDouble(drRow["BED_Credit"]);
                drRow["AED_AvailableCredit"] = openingAED + LANRERIAConvert.ToDouble(drRow["AED_Credit"]);
                drRow["CVD_AvailableCredit"] = openingCVD + LANRERIAConvert.ToDouble(drRow["CVD_Credit"]);
                drRow["ServiceTax_AvailableCredit"] = openingServiceTax + LANRERIAConvert.ToDouble(drRow["ServiceTax_Credit"]);
                drRow["EDU_AvailableCredit"] = openingEDU + LANRERIAConvert.ToDouble(drRow["EDU_Credit"]);
                drRow["SCess_AvailableCredit"] = openingSCess + LANRERIAConvert.ToDouble(drRow["SCess_Credit"]);

                drRow["BED_Closing"] = closingBED;
                drRow["AED_Closing"] = closingAED;
                drRow["CVD_Closing"] = closingCVD;
                drRow["ServiceTax_Closing"] = closingServiceTax;
                drRow["EDU_Closing"] = closingEDU;
                drRow["SCess_Closing"] = closingSCess;

                // Carrying closing into opening makes 120 the next row's opening.
                openingBED = closingBED;
                openingAED = closingAED;
                openingCVD = closingCVD;
                openingServiceTax = closingServiceTax;
                openingEDU = closingEDU;
                openingSCess = closingSCess;
            }
        }
        #endregion Customize_RG23APartII

        #region Customize_RG23CPartII
        /// <summary>
        /// Runs the same running-balance scheme as the RG23A routine, but over four heads: BED,
        /// EDU, SCess and AED. It also reads the opening only from the first row, so the table
        /// needs at least one row.
        /// </summary>
        void Customize_RG23CPartII()
        {
            double openingBED = 0, openingEDU = 0, openingSCess = 0, openingAED = 0;
            double closingBED = 0, closingEDU = 0, closingSCess = 0, closingAED = 0;

            openingBED = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["BED_Opening"]);
            openingEDU = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["EDU_Opening"]);
            openingSCess = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["SCess_Opening"]);
            openingAED = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["AED_Opening"]);

            foreach (DataRow drRow in m_dsToModify.Tables[0].Rows)
            {
                drRow["BED_Opening"] = openingBED;
                drRow["EDU_Opening"] = openingEDU;
                drRow["SCess_Opening"] = openingSCess;
                drRow["AED_Opening"] = openingAED;

                closingBED = openingBED + LANRERIAConvert.ToDouble(drRow["BED_Credit"]) - LANRERIAConvert.ToDouble(drRow["BED_Debit"]);
                closingEDU = openingEDU + LANRERIAConvert.ToDouble(drRow["EDU_Credit"]) - LANRERIAConvert.ToDouble(drRow["EDU_Debit"]);
                closingSCess = openingSCess + LANRERIAConvert.ToDouble(drRow["SCess_Credit"]) - LANRERIAConvert.ToDouble(drRow["SCess_Debit"]);
                closingAED = openingAED + LANRERIAConvert.ToDouble(drRow["AED_Credit"]) - LANRERIAConvert.ToDouble(drRow["AED_Debit"]);

                drRow["BED_AvailableCredit"] = openingBED + LANRERIAConvert.ToDouble(drRow["BED_Credit"]);
                drRow["EDU_AvailableCredit"] = openingEDU + LANRERIAConvert.ToDouble(drRow["EDU_Credit"]);
                drRow["SCess_AvailableCredit"] = openingSCess + LANRERIAConvert.ToDouble(drRow["SCess_Credit"]);
                drRow["AED_AvailableCredit"] = openingAED + LANRERIAConvert.ToDouble(drRow["AED_Credit"]);

                drRow["BED_Closing"] = closingBED;
                drRow["EDU_Closing"] = closingEDU;
                drRow["SCess_Closing"] = closingSCess;
                drRow["AED_Closing"] = closingAED;

                openingBED = closingBED;
                openingEDU = closingEDU;
                openingSCess = closingSCess;
                openingAED = closingAED;
            }
        }
        #endregion Customize_RG23CPartII

        #region Customize_CartonInTransit
        /// <summary>
        /// Writes into CartonCount, on every row, the number of distinct carton numbers in that
        /// row's group. A group is the same division, branch, godown, transporter, destination
        /// branch and destination godown. For example, three rows of one group with cartons A, A
        /// and B each get 2.
        /// </summary>
        void Customize_CartonInTransit()
        {
            string groupCombination = string.Empty;
            string cartonNo = string.Empty;
            Dictionary<string, List<string>> dictGroupVsCarton = new Dictionary<string, List<string>>();

            // The first pass must finish before any count is written, because a group's rows can
            // appear anywhere in the table.
            foreach (DataRow drRow in m_dsToModify.Tables[0].Rows)
            {
                // The six IDs are joined with '|' into one string key for the group.
                groupCombination = LANRERIAConvert.ToGuid(drRow["DivisionID"]) + "|" + LANRERIAConvert.ToGuid(drRow["BranchID"]) + "|" +
                LANRERIAConvert.ToGuid(drRow["GodownID"]) + "|" + LANRERIAConvert.ToGuid(drRow["TransporterID"]) + "|" +
                LANRERIAConvert.ToGuid(drRow["ToBranchID"]) + "|" + LANRERIAConvert.ToGuid(drRow["ToGodownID"]);

                cartonNo = LANRERIAConvert.ToString(drRow["CartonNo"]);

                if (!dictGroupVsCarton.ContainsKey(groupCombination))
                {
                    dictGroupVsCarton.Add(groupCombination, new List<string>());
                }

                if (!dictGroupVsCarton[groupCombination].Contains(cartonNo))
                {
                    dictGroupVsCarton[groupCombination].Add(cartonNo);
                }
            }

            // The second pass rebuilds the same key for each row to look up its group's count.
            foreach (DataRow drRow in m_dsToModify.Tables[0].Rows)
            {
                groupCombination = LANRERIAConvert.ToGuid(drRow["DivisionID"]) + "|" + LANRERIAConvert.ToGuid(drRow["BranchID"]) + "|" +
                   LANRERIAConvert.ToGuid(drRow["GodownID"]) + "|" + LANRERIAConvert.ToGuid(drRow["TransporterID"]) + "|" +
                   LANRERIAConvert.ToGuid(drRow["ToBranchID"]) + "|" + LANRERIAConvert.ToGuid(drRow["ToGodownID"]);

                if (dictGroupVsCarton.ContainsKey(groupCombination))
                {
                    drRow["CartonCount"] = dictGroupVsCarton[groupCombination].Count;
                }
            }
        }
        #endregion Customize_CartonInTransit

        #region Customize_GarRIBasedProdutionRegister
        /// <summary>
        /// Pivots rows, one per detail, color and size, into one size-heading row per detail
        /// followed by one row per color, with each quantity summed into its SizeCol column. The
        /// rows are grouped by comparing each row with the previous one, so rows must arrive
        /// ordered by DetailID and then ColorID. A detail or color that reappears later starts a
        /// new row. For example, D1/Red/seq 1/qty 5, D1/Red/seq 2/qty 3 and D1/Blue/seq 1/qty 2
        /// give a heading row, then a Red row (+5, +3), then a Blue row (+2).
        /// </summary>
        void Customize_GarRIBasedProdutionRegister()
        {
            DataTable dtCopy = m_dsToModify.Tables[0].Copy();

            // The rows are read from the copy while the cleared original is refilled.
            m_dsToModify.Tables[0].Clear();

            DataRow drMain = null, drSub = null;

            Guid detailID = Guid.Empty;
            Guid colorID = Guid.Empty;

            foreach (DataRow drCopy in dtCopy.Rows)
            {
                // A change of DetailID starts a new heading row. It keeps the source fields but
                // blanks ColorName and RowTotal, and blanks ParentColorWiseQty when that column
                // exists.
                if (LANRERIAConvert.ToGuid(drCopy["DetailID"]) != detailID)
                {
                    detailID = LANRERIAConvert.ToGuid(drCopy["DetailID"]);
                    drMain = m_dsToModify.Tables[0].NewRow();
                    drMain.ItemArray = drCopy.ItemArray;
                    drMain["ColorName"] = System.DBNull.Value;

                    if (dtCopy.Columns.Contains("ParentColorWiseQty"))
                    {
                        drMain["ParentColorWiseQty"] = DBNull.Value;
                    }

                    drMain["RowTotal"] = System.DBNull.Value;

                    m_dsToModify.Tables[0].Rows.Add(drMain);

                    colorID = Guid.Empty;
                    drSub = null;
                }

                // Sequence picks the column. For example, sequence 2 fills SizeCol2 with the size
                // name on the heading row and with the quantity on the color row.
                int sequence = LANRERIAConvert.ToInt32(drCopy["Sequence"]);

                drMain["SizeCol" + sequence] = drCopy["SizeName"];

                // drSub is reset to null with each new detail, so the first row of a detail always
                // starts a color row. That holds even if its ColorID matches the reset Guid.Empty.
                if (drSub == null || LANRERIAConvert.ToGuid(drCopy["ColorID"]) != colorID)
                {
                    colorID = LANRERIAConvert.ToGuid(drCopy["ColorID"]);
                    drSub = m_dsToModify.Tables[0].NewRow();
                    drSub.ItemArray = drCopy.ItemArray;

                    m_dsToModify.Tables[0].Rows.Add(drSub);
                }

                // Quantities are added rather than assigned, so repeated rows for the same color
                // and size accumulate in one cell.
                drSub["SizeCol" + sequence] = LANRERIAConvert.ToDouble(drSub["SizeCol" + sequence]) + LANRERIAConvert.ToDouble(drCopy["Qty"]);
            }
        }
        #endregion Customize_GarRIBasedProdutionRegister
    }
}
