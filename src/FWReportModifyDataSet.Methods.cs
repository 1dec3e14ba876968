/*
 * Rebuilds the first table of m_dsToModify in place as a sectioned status report for one style,
 * optionally narrowed to one production order. The incoming rows are copied aside and the table is
 * cleared. Rows are then appended section by section, each tagged with GroupHeading and spreading
 * values over generic Col1, Col2 and following columns: style facts and a combo-by-size quantity
 * grid built from the copied rows, then fabric and accessories requisition status, production
 * status by color, and jobwork order status from three database queries. A failed query stops the
 * build and leaves the rows added so far.
 */
using System;
using System.Data;
using System.Web;
using LANRERIAIntUtility;
using System.Drawing;
using DevExpress.XtraPrinting;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.Script.Serialization;

namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        #region Customize_GarBuyerOrderStatusRegister

        /// <summary>
        /// Reads the style and production order filter parameters, turns the source rows into the
        /// report rows and runs the three status queries. Every query is built as text with the
        /// Guid values placed straight into it, so ParamNames stays empty. strErrorInfo is empty
        /// unless a query reports an error.
        /// </summary>
        void Customize_GarBuyerOrderStatusRegister(out string strErrorInfo)
        {
            // Cleared first so the early return on an invalid dataset comes back with no error
            // text.
            strErrorInfo = "";

            // An invalid input dataset leaves the table unchanged and returns without an error.
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
                return;

            // The row-format columns must exist before any row sets LANRERIARowStyle or
            // LANRERIARowBackColor.
            AddRowFormatColumn();

            // Both filter values are read as Guids. A ProductOrderID equal to Guid.Empty means no
            // production order was chosen, and every query then skips its production order
            // condition.
            LANRERIADataReportParameterInfo StyleParam = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Buyer_Job_StyleCode);
            LANRERIADataReportParameterInfo ProductOrderParam = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ProductionOrderItemID);
            Guid StyleID = LANRERIAConvert.ToGuid(StyleParam.Value);
            Guid ProductOrderID = LANRERIAConvert.ToGuid(ProductOrderParam.Value);

            // The copy keeps the source rows, because the table that held them is also the output
            // table and is cleared next. Output rows therefore use the input schema, which must
            // already hold GroupHeading and the Col columns written below.
            DataTable FabricDetailsDT = m_dsToModify.Tables[0].Copy();
            DataTable ReportDT = m_dsToModify.Tables[0];
            ReportDT.Rows.Clear();
            DataRow ReportDR = null;

            #region Style Details

            string GroupHeadingStr = string.Empty;
            // The heading and the four style rows take their values from the first source row
            // only.
            GroupHeadingStr = "01.Style Information (" + FabricDetailsDT.Rows[0]["StyleCode"] + ")";

            DataRow InputDR = FabricDetailsDT.Rows[0];

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Style";
            ReportDR["Col2"] = InputDR["StyleName"];
            ReportDR["Col4"] = "Ref.No.";
            ReportDR["Col5"] = InputDR["Description"];
            ReportDT.Rows.Add(ReportDR);

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Buyer";
            ReportDR["Col2"] = InputDR["BuyerName"];
            ReportDT.Rows.Add(ReportDR);

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Destination";
            ReportDR["Col2"] = InputDR["Destination"];
            ReportDR["Col4"] = "Ex.Plan Date";
            ReportDR["Col5"] = InputDR["ExPlanDate"];
            ReportDT.Rows.Add(ReportDR);

            // A row that has only GroupHeading set acts as a blank spacer at the end of its group.
            // Every section below closes the same way.
            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDT.Rows.Add(ReportDR);

            #endregion  Style Details

            #region Combo-Size wise Details

            GroupHeadingStr = "02.Combo-Size wise Detail";

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Combo";
            // MDNameDict maps each distinct MDName1 value to the report column that holds it, and
            // MDNameVsTotalDict keeps that column's running total. Example: MDName1 values S, M,
            // S, L map S to Col2, M to Col3 and L to Col4, and the Total header lands in Col5.
            Dictionary<string, string> MDNameDict = new Dictionary<string, string>();
            Dictionary<string, double> MDNameVsTotalDict = new Dictionary<string, double>();
            int ColNameIndex = 2; //Col1 Is Already Used
            foreach (DataRow ComboSizeDR in FabricDetailsDT.Rows)
            {
                // "MDName" + 1 builds the column name MDName1. A repeated value is skipped, so
                // each size gets only one column.
                string MDNameStr = LANRERIAConvert.ToString(ComboSizeDR["MDName" + 1]);
                if (MDNameDict.ContainsKey(MDNameStr))
                    continue;
                MDNameDict.Add(MDNameStr, "Col" + ColNameIndex);
                MDNameVsTotalDict.Add(MDNameStr, 0);
                ReportDR["Col" + ColNameIndex] = MDNameStr;
                ColNameIndex = ColNameIndex + 1;
            }

            // The total column sits just past the last size column.
            Int32 TotalColIndex = ColNameIndex;
            ReportDR["Col" + TotalColIndex] = "Total";
            // Header rows store the bold flag as an int FontStyle and the back color as an ARGB
            // int, in the format columns added at the start.
            ReportDR["LANRERIARowStyle"] = (int)FontStyle.Bold;
            ReportDR["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
            ReportDT.Rows.Add(ReportDR);

            // Each distinct MDName2 value gets exactly one report row. The dictionary holds that
            // row so later source rows with the same MDName2 add into it. Rows are added when they
            // are first created, so their order follows first appearance.
            Dictionary<string, DataRow> BalQtyMDNameDict = new Dictionary<string, DataRow>();
            foreach (DataRow ComboSizeDR in FabricDetailsDT.Rows)
            {
                string MDNameStr = LANRERIAConvert.ToString(ComboSizeDR["MDName" + 1]);
                string MDNameStr2 = LANRERIAConvert.ToString(ComboSizeDR["MDName" + 2]);
                if (!BalQtyMDNameDict.ContainsKey(MDNameStr2))
                {
                    ReportDR = ReportDT.NewRow();
                    BalQtyMDNameDict.Add(MDNameStr2, ReportDR);
                    ReportDT.Rows.Add(ReportDR);
                }
                else
                    ReportDR = BalQtyMDNameDict[MDNameStr2];
                ReportDR["GroupHeading"] = GroupHeadingStr;
                ReportDR["Col1"] = MDNameStr2;
                // Adds DocQty to whatever this combo's cell already holds for the size column, so
                // repeated combo and size pairs are summed. Example: combo Red with size M at 10
                // and again at 5 leaves 15 in Red's Col3.
                ReportDR[MDNameDict[MDNameStr]] = LANRERIAConvert.ToDouble(ReportDR[MDNameDict[MDNameStr]]) + LANRERIAConvert.ToDouble(ComboSizeDR["DocQty"]);
                // The per-size total grows alongside the cell, for the closing Total row.
                MDNameVsTotalDict[MDNameStr] = MDNameVsTotalDict[MDNameStr] + LANRERIAConvert.ToDouble(ComboSizeDR["DocQty"]);
                // The row total in the total column collects every DocQty of this combo across all
                // sizes.
                ReportDR["Col" + TotalColIndex] = LANRERIAConvert.ToDouble(ReportDR["Col" + TotalColIndex]) + LANRERIAConvert.ToDouble(ComboSizeDR["DocQty"]);
            }

            // The Total row writes each size's sum into its column and adds it to the grand total.
            // Example: S at 20 and M at 15 give Col2 = 20, Col3 = 15 and a total column of 35.
            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Total";
            foreach (string KeyStr in MDNameVsTotalDict.Keys)
            {
                ReportDR[MDNameDict[KeyStr]] = MDNameVsTotalDict[KeyStr];
                ReportDR["Col" + TotalColIndex] = LANRERIAConvert.ToDouble(ReportDR["Col" + TotalColIndex]) + MDNameVsTotalDict[KeyStr];
            }
            // The Total row is bold but keeps the default back color.
            ReportDR["LANRERIARowStyle"] = (int)FontStyle.Bold;
            ReportDT.Rows.Add(ReportDR);

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDT.Rows.Add(ReportDR);

            #endregion Combo-Size wise Detail

            // Selects fabric and trims requisition detail rows whose extension record links them
            // to the style (SubDetAttribID1) and to a production order (SubDetAttribID2).
            // Correlated subqueries sum purchase order, GRN, rejection-out and production floor
            // issue quantities for the same production order, item and subitem. A null subitem is
            // compared as Guid.Empty on both sides, so null matches null. AvgQty falls back to 1
            // when JwlMetalWeight is null or zero. The order quantity comes from the order's first
            // detail row, chosen with Top 1.
            string QueryStr = @" Select ReqDet.VType, MstItem.GarmentItemType, MstItem.Name as ItemName, MstItemSub.Name as SubItemName, ReqDet.StockQty as ReqQty, 
(Case When ISNULL(DetExt.JwlMetalWeight,0) = 0 then 1 else DetExt.JwlMetalWeight End) as AvgQty, 
PODet.DocQty as BuyerOrderQty,  
(Select Sum(DocQty) From EtOrderFileItems PurOrd LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = PurOrd.ID Where PurOrd.VType = " + (int)LANRERIAMenuMaster.PurchaseOrder + @" And EtDocumentDetailExtin.SubDetAttribID2 = PO.ID And PurOrd.ItemID = ReqDet.ItemID And ISNULL(PurOrd.SubItemID, '" + Guid.Empty + @"') = ISNULL(ReqDet.SubItemID, '" + Guid.Empty + @"') ) as PurOrderQty, 
(Select Sum(DocQty) From EtDeliveryDetail GRN LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = GRN.ID Where GRN.VType = " + (int)LANRERIAMenuMaster.GRN + @" And EtDocumentDetailExtin.SubDetAttribID2 = PO.ID And GRN.ItemID = ReqDet.ItemID And ISNULL(GRN.SubItemID, '" + Guid.Empty + @"') = ISNULL(ReqDet.SubItemID, '" + Guid.Empty + @"')) as GRNQty, 
(Select Sum(DocQty) From EtDeliveryDetail GRN LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = GRN.ID Where GRN.VType = " + (int)LANRERIAMenuMaster.RejectionOut + @" And EtDocumentDetailExtin.SubDetAttribID2 = PO.ID And GRN.ItemID = ReqDet.ItemID And ISNULL(GRN.SubItemID, '" + Guid.Empty + @"') = ISNULL(ReqDet.SubItemID, '" + Guid.Empty + @"')) as RejectionQty, 
(Select Sum(StockQty) From EtMaterialReceiptIssueDetail PF LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = PF.ID Where PF.VType = " + (int)LANRERIAMenuMaster.ProductionFloorIssue + @" And EtDocumentDetailExtin.SubDetAttribID2 = PO.ID And PF.ItemID = ReqDet.ItemID And ISNULL(PF.SubItemID, '" + Guid.Empty + @"') = ISNULL(ReqDet.SubItemID, '" + Guid.Empty + @"')) as IssToPFQty 
From EtRequisitionDetail ReqDet 
LEFT OUTER JOIN MstItem ON MstItem.ID = ReqDet.ItemID 
LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = ReqDet.SubItemID 
LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = ReqDet.ID 
LEFT OUTER JOIN EtProductionOrder PO ON PO.ID = DetExt.SubDetAttribID2 
LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = (Select Top 1 ID From EtProductionOrderDetail Where OrderID = PO.ID)
Where ReqDet.VType IN (" + (int)LANRERIAMenuMaster.FabricRequisition + ", " + (int)LANRERIAMenuMaster.TrimsRequisition + @") 
And DetExt.SubDetAttribID1 IS NOT NULL And DetExt.SubDetAttribID2 IS NOT NULL 
And DetExt.SubDetAttribID1 = '" + StyleID + @"' ";

            // The production order condition is added only when one was chosen. Otherwise every
            // order of the style is included.
            if (ProductOrderID != Guid.Empty)
            {
                QueryStr = QueryStr + " And PODet.ID = '" + ProductOrderID + @"'";
            }

            // ParamNames is also reused, still empty, by the two later queries.
            List<string> ParamNames = new List<string>();
            // The text goes through GetQuery as a SelectMiscQuery before it runs. Its out array is
            // not read here.
            QueryStr = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out string[] nullArr, QueryStr);
            DataSet GarBuyerOrderStatusDS = LANRERIAWebDataUtility.GetData(QueryStr, m_apiData.db_name, ParamNames.ToArray(), true, out strErrorInfo, true);
            // On error the method stops at once. The style and combo sections already in the table
            // stay there, and strErrorInfo carries the message.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            DataRow[] SelectedRows = null;

            #region Fabric Requisition Status

            GroupHeadingStr = "03.Fabric Requisition";

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Item";
            ReportDR["Col2"] = "SubItem";
            ReportDR["Col3"] = "OrderQty";
            ReportDR["Col4"] = "AvgQty";
            ReportDR["Col5"] = "ReqQty";
            ReportDR["Col6"] = "Purchase Order";
            ReportDR["Col7"] = "GRN";
            ReportDR["Col8"] = "Rejection";
            ReportDR["Col9"] = "Iss.To Prod.";
            ReportDR["Col10"] = "Shortage";
            ReportDR["LANRERIARowStyle"] = (int)FontStyle.Bold;
            ReportDR["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
            ReportDT.Rows.Add(ReportDR);

            // This section keeps only the query rows whose GarmentItemType is Fabric. The
            // accessories section filters the same result on Accessories, so rows of any other
            // item type appear in neither section.
            if (!LANRERIAValidateData.IsNotValidDataSet(GarBuyerOrderStatusDS))
            {
                SelectedRows = GarBuyerOrderStatusDS.Tables[0].Select("GarmentItemType = " + (int)LANRERIAGarmentItemType.Fabric);
                if (SelectedRows != null && SelectedRows.Length > 0)
                {
                    foreach (DataRow IterationDR in SelectedRows)
                    {
                        ReportDR = ReportDT.NewRow();
                        ReportDR["GroupHeading"] = GroupHeadingStr;
                        ReportDR["Col1"] = IterationDR["ItemName"];
                        ReportDR["Col2"] = IterationDR["SubItemName"];
                        // Every quantity is converted to double and rounded to 3 places through
                        // ToLANRERIARound before display.
                        ReportDR["Col3"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["BuyerOrderQty"]), 3);
                        ReportDR["Col4"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["AvgQty"]), 3);
                        ReportDR["Col5"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["ReqQty"]), 3);
                        ReportDR["Col6"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["PurOrderQty"]), 3);
                        ReportDR["Col7"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["GRNQty"]), 3);
                        ReportDR["Col8"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["RejectionQty"]), 3);
                        ReportDR["Col9"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["IssToPFQty"]), 3);
                        // Shortage = ReqQty − GRNQty + RejectionQty, so rejected goods count as
                        // not received. Example: required 100, received 80 and rejected 5 give a
                        // shortage of 25. Purchase order and issue quantities are not part of it.
                        ReportDR["Col10"] = LANRERIAConvert.ToLANRERIARound((LANRERIAConvert.ToDouble(IterationDR["ReqQty"]) - LANRERIAConvert.ToDouble(IterationDR["GRNQty"]) + LANRERIAConvert.ToDouble(IterationDR["RejectionQty"])), 3);
                        ReportDT.Rows.Add(ReportDR);
                    }
                }
            }

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDT.Rows.Add(ReportDR);

            #endregion Fabric Requisition Status

            #region Accessories Requisition Status

            // Uses the same header columns and the same shortage rule as the fabric section, over
            // the rows whose item type is Accessories.
            GroupHeadingStr = "03.Accessories Requisition";

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Item";
            ReportDR["Col2"] = "SubItem";
            ReportDR["Col3"] = "OrderQty";
            ReportDR["Col4"] = "AvgQty";
            ReportDR["Col5"] = "ReqQty";
            ReportDR["Col6"] = "Purchase Order";
            ReportDR["Col7"] = "GRN";
            ReportDR["Col8"] = "Rejection";
            ReportDR["Col9"] = "Iss.To Prod.";
            ReportDR["Col10"] = "Shortage";
            ReportDR["LANRERIARowStyle"] = (int)FontStyle.Bold;
            ReportDR["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
            ReportDT.Rows.Add(ReportDR);

            // Reuses the requisition result fetched earlier. No second query runs for accessories.
            if (!LANRERIAValidateData.IsNotValidDataSet(GarBuyerOrderStatusDS))
            {
                SelectedRows = GarBuyerOrderStatusDS.Tables[0].Select("GarmentItemType = " + (int)LANRERIAGarmentItemType.Accessories);
                if (SelectedRows != null && SelectedRows.Length > 0)
                {
                    foreach (DataRow IterationDR in SelectedRows)
                    {
                        ReportDR = ReportDT.NewRow();
                        ReportDR["GroupHeading"] = GroupHeadingStr;
                        ReportDR["Col1"] = IterationDR["ItemName"];
                        ReportDR["Col2"] = IterationDR["SubItemName"];
                        ReportDR["Col3"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["BuyerOrderQty"]), 3);
                        ReportDR["Col4"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["AvgQty"]), 3);
                        ReportDR["Col5"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["ReqQty"]), 3);
                        ReportDR["Col6"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["PurOrderQty"]), 3);
                        ReportDR["Col7"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["GRNQty"]), 3);
                        ReportDR["Col8"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["RejectionQty"]), 3);
                        ReportDR["Col9"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["IssToPFQty"]), 3);
                        // Same shortage rule: requisition minus GRN plus rejection, rounded to 3
                        // places.
                        ReportDR["Col10"] = LANRERIAConvert.ToLANRERIARound((LANRERIAConvert.ToDouble(IterationDR["ReqQty"]) - LANRERIAConvert.ToDouble(IterationDR["GRNQty"]) + LANRERIAConvert.ToDouble(IterationDR["RejectionQty"])), 3);
                        ReportDT.Rows.Add(ReportDR);
                    }
                }
            }

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDT.Rows.Add(ReportDR);

            #endregion Accessories Requisition Status

            #region Production Status

            // The production section lists one row per color, with stage quantities from cutting
            // through dispatch.
            GroupHeadingStr = "04.Production Status";

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Color";
            ReportDR["Col2"] = "Cutting";
            ReportDR["Col3"] = "Stitching";
            ReportDR["Col4"] = "Finishing";
            ReportDR["Col5"] = "Packaging";
            ReportDR["Col6"] = "Dispatch";
            ReportDR["LANRERIARowStyle"] = (int)FontStyle.Bold;
            ReportDR["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
            ReportDT.Rows.Add(ReportDR);

            // Optional filter fragments stay empty when no production order is chosen. QueryStr10
            // narrows the per-stage subqueries (alias S) and QueryStr20 narrows the cutting rows
            // (alias C). QueryStr30 narrows dispatch through the production order that owns the
            // chosen detail, because dispatch records link to the order rather than to the detail.
            string QueryStr10 = string.Empty;
            string QueryStr20 = string.Empty;
            string QueryStr30 = string.Empty;

            if (ProductOrderID != Guid.Empty)
            {
                QueryStr10 = QueryStr10 + " And S.ProductionOrderItemID = '" + ProductOrderID + @"' ";
                QueryStr20 = QueryStr20 + " And C.ProductionOrderItemID = '" + ProductOrderID + @"' ";
                QueryStr30 = QueryStr30 + " And DExt.SubDetAttribID2 = (Select OrderID From EtProductionOrderDetail Where ID = '" + ProductOrderID + @"') ";
            }

            // Groups the cutting rows of the style by color and sums their Qty. For each color,
            // subqueries sum the later stage quantities of the same style and color. Dispatch sums
            // sales order file multi-detail quantities whose MultiDetID2 is the color. A color
            // appears only if it has at least one cutting row.
            QueryStr = @" Select MstColor.Name as ColorName, C.ColorID, Sum(Qty) as CuttingQty, 
(Select Sum(Qty) From GarEtProductionDetail S Where S.VType = " + (int)LANRERIAMenuMaster.CuttingHalfOut + " And S.StyleID = '" + StyleID + @"' " + QueryStr10 + @" And S.ColorID = C.ColorID) as HalfStitchQty, 
(Select Sum(Qty) From GarEtProductionDetail S Where S.VType = " + (int)LANRERIAMenuMaster.StitchingInProduction + " And S.StyleID = '" + StyleID + @"' " + QueryStr10 + @" And S.ColorID = C.ColorID) as StitchQty, 
(Select Sum(Qty) From GarEtProductionDetail S Where S.VType = " + (int)LANRERIAMenuMaster.FinishingInProduction + " And S.StyleID = '" + StyleID + @"' " + QueryStr10 + @" And S.ColorID = C.ColorID) as FinishQty, 
(Select Sum(Qty) From GarEtProductionDetail S Where S.VType = " + (int)LANRERIAMenuMaster.PackagingProduction + " And S.StyleID = '" + StyleID + @"' " + QueryStr10 + @" And S.ColorID = C.ColorID) as PackagingQty, 
(Select Sum(MD.DocQty) From EtDocumentMultiDetail MD LEFT OUTER JOIN EtDeliveryDetail D ON D.ID = MD.DocDetailID LEFT OUTER JOIN EtDocumentDetailExtin DExt ON DExt.ID = D.ID Where MD.VType = " + (int)LANRERIAMenuMaster.SalesOrderFile + " And DExt.SubDetAttribID1 = '" + StyleID + @"' " + QueryStr30 + @" And MD.MultiDetID2 = C.ColorID) as DispatchQty 
From GarEtProductionDetail C 
LEFT OUTER JOIN MstCommon MstColor ON MstColor.ID = C.ColorID 
Where C.VType = " + (int)LANRERIAMenuMaster.ProductionOrderFirst + " And C.StyleID = '" + StyleID + @"' " + QueryStr20 + @" Group By MstColor.Name, C.ColorID ";

            QueryStr = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out nullArr, QueryStr);
            DataSet ProductionStatusDS = LANRERIAWebDataUtility.GetData(QueryStr, m_apiData.db_name, ParamNames.ToArray(), true, out strErrorInfo, true);
            // A failed production query stops here, after the production header row has already
            // been added.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            if (!LANRERIAValidateData.IsNotValidDataSet(ProductionStatusDS))
            {
                foreach (DataRow IterationDR in ProductionStatusDS.Tables[0].Rows)
                {
                    ReportDR = ReportDT.NewRow();
                    ReportDR["GroupHeading"] = GroupHeadingStr;
                    ReportDR["Col1"] = IterationDR["ColorName"];
                    ReportDR["Col2"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["CuttingQty"]), 3);
                    ReportDR["Col3"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["StitchQty"]), 3);
                    ReportDR["Col4"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["FinishQty"]), 3);
                    ReportDR["Col5"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["PackagingQty"]), 3);
                    ReportDR["Col6"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["DispatchQty"]), 3);
                    ReportDT.Rows.Add(ReportDR);
                }
            }

            // Closing spacer for the production section.
            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDT.Rows.Add(ReportDR);

            #endregion Production Status

            #region Jobwork Order Status

            // This query is filtered by PODet.ID. When no production order is chosen, it is
            // filtered by the style instead.
            QueryStr = @" Select MstItem.Name as ItemName, MstItemSub.Name as SubItemName, 
(Case When ISNULL(DetExt.JwlMetalWeight,0) = 0 then 1 else DetExt.JwlMetalWeight End) as AvgQty,
PODet.DocQty as BuyerOrderQty, ODet.DocQty as ReqQty, 
" + Environment.NewLine + " (Select Sum(DocQty) From EtDeliveryDetail SRN LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = SRN.ID Where SRN.VType = " + (int)LANRERIAMenuMaster.Jobworker_SRN + " And EtDocumentDetailExtin.SubDetAttribID2 = PO.ID And SRN.ItemID = ODet.ItemID And ISNULL(SRN.SubItemID, '" + Guid.Empty + @"') = ISNULL(ODet.SubItemID, '" + Guid.Empty + @"')) as SRNQty, 
" + Environment.NewLine + " (Select Sum(DocQty) From EtDeliveryDetail SRN LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = SRN.ID Where SRN.VType = " + (int)LANRERIAMenuMaster.Jobworker_SRNReturn + " And EtDocumentDetailExtin.SubDetAttribID2 = PO.ID And SRN.ItemID = ODet.ItemID And ISNULL(SRN.SubItemID, '" + Guid.Empty + @"') = ISNULL(ODet.SubItemID, '" + Guid.Empty + @"')) as RejectionQty " + Environment.NewLine + @"
From EtOrderFileItems ODet " + Environment.NewLine + @"
LEFT OUTER JOIN EtOrderFile O ON O.ID = ODet.OrderID " + Environment.NewLine + @"
LEFT OUTER JOIN MstItem ON MstItem.ID = ODet.ItemID " + Environment.NewLine + @"
LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = ODet.SubItemID " + Environment.NewLine + @"
LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = ODet.ID " + Environment.NewLine + @"
LEFT OUTER JOIN EtProductionOrder PO ON PO.ID = DetExt.SubDetAttribID2 " + Environment.NewLine + @"
LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = (Select Top 1 ID From EtProductionOrderDetail Where OrderID = PO.ID) " + Environment.NewLine + @"
Where ODet.VType = " + (int)LANRERIAMenuMaster.JobOrderFile + Environment.NewLine + (ProductOrderID != Guid.Empty ? @" And PODet.ID = '" + ProductOrderID + @"' " : @" And DetExt.SubDetAttribID1 = '" + StyleID + @"' ");

            // The jobwork query reads job order file items with the same AvgQty fallback and
            // first-detail order quantity. It sums jobworker SRN and SRN return quantities for the
            // same production order, item and subitem, matching null subitems as Guid.Empty.
            QueryStr = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out nullArr, QueryStr);
            DataSet JobOrderStatusDS = LANRERIAWebDataUtility.GetData(QueryStr, m_apiData.db_name, ParamNames.ToArray(), true, out strErrorInfo, true);
            // The query runs before this section's header row is added, so a failure here leaves
            // no jobwork header in the table.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            // The jobwork section has eight columns and omits the purchase order and issue columns
            // used in the requisition sections.
            GroupHeadingStr = "05.Jobwork Order Status";

            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDR["Col1"] = "Item";
            ReportDR["Col2"] = "SubItem";
            ReportDR["Col3"] = "OrderQty";
            ReportDR["Col4"] = "AvgQty";
            ReportDR["Col5"] = "ReqQty";
            ReportDR["Col6"] = "SRN";
            ReportDR["Col7"] = "Rejection";
            ReportDR["Col8"] = "Shortage";
            ReportDR["LANRERIARowStyle"] = (int)FontStyle.Bold;
            ReportDR["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
            ReportDT.Rows.Add(ReportDR);

            if (!LANRERIAValidateData.IsNotValidDataSet(JobOrderStatusDS))
            {
                foreach (DataRow IterationDR in JobOrderStatusDS.Tables[0].Rows)
                {
                    ReportDR = ReportDT.NewRow();
                    ReportDR["GroupHeading"] = GroupHeadingStr;
                    ReportDR["Col1"] = IterationDR["ItemName"];
                    ReportDR["Col2"] = IterationDR["SubItemName"];
                    ReportDR["Col3"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["BuyerOrderQty"]), 3);
                    ReportDR["Col4"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["AvgQty"]), 3);
                    ReportDR["Col5"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["ReqQty"]), 3);
                    ReportDR["Col6"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["SRNQty"]), 3);
                    ReportDR["Col7"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(IterationDR["RejectionQty"]), 3);
                    // Shortage = ReqQty − SRNQty + RejectionQty. Example: ordered 50, received 40
                    // and returned 3 give 13.
                    ReportDR["Col8"] = LANRERIAConvert.ToLANRERIARound((LANRERIAConvert.ToDouble(IterationDR["ReqQty"]) - LANRERIAConvert.ToDouble(IterationDR["SRNQty"]) + LANRERIAConvert.ToDouble(IterationDR["RejectionQty"])), 3);
                    ReportDT.Rows.Add(ReportDR);
                }
            }

            // Final spacer row. It closes the jobwork group and the whole report.
            ReportDR = ReportDT.NewRow();
            ReportDR["GroupHeading"] = GroupHeadingStr;
            ReportDT.Rows.Add(ReportDR);

            #endregion Jobwork Order Status
        }
        #endregion Customize_GarBuyerOrderStatusRegister
    }
}
