/*
 * Builds two garment report layouts by clearing the first table of m_dsToModify and refilling it
 * from database queries filtered by the style and PO list parameters of m_Filter. The accessories
 * layout stacks several blocks in Col1..Col20: a style/buyer/PO list, a colour-by-size quantity
 * grid with total and extra-allowance rows, and a list of requisitioned accessories, each block
 * opened by a bold grey header row. The KNP consolidation layout fills named columns instead, and
 * writes the result of each query into rows 1, 2, 3… of the same table, so unrelated lists sit
 * side by side in one grid. Each query's where-clause text and parameter list are rebuilt before
 * the query is run. Any database error stops the method at once, so rows added before that point
 * stay in the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        #region GARMENT : ACCESSORIES REQUIREMENT

        /// <summary>
        /// Writes the accessories requirement sheet as one vertical sequence of blocks in generic
        /// columns Col1..Col20, with a blank row between blocks. The first data error ends the
        /// method, and the message goes back in strErrorInfo.
        /// </summary>
        void Customize_GarAccessoriesRequirement(out string strErrorInfo)
        {
            // Called before any row is added, because the header rows below write FCARowStyle and
            // FCARowBackColor.
            AddRowFormatColumn();
            DataTable dtbl = m_dsToModify.Tables[0];
            dtbl.Rows.Clear();

            // The selected style item and the PO list both come from the report filter. The PO
            // list narrows a query only when its list state is ListState_SelectedIDs; any other
            // state leaves that query over every PO of the style.
            LANRERIADataReportParameterInfo ParamStyleItem = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ParameterInfo_SelectedItem);
            LANRERIADataReportParameterInfo ParamPOs = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ParameterInfo_POList);

            DataRow dr = null;
            string[] paramNamesArr = null;

            dr = dtbl.NewRow();
            dr["Col1"] = "Style";
            dr["Col2"] = "Buyer";
            dr["Col3"] = "PONo";
            // Stores the bold style as the enum's integer value and the colour as an ARGB integer,
            // so both fit in plain data columns.
            dr["FCARowStyle"] = FontStyle.Bold.GetHashCode();
            dr["FCARowBackColor"] = Color.LightGray.ToArgb();
            dtbl.Rows.Add(dr);

            string whereClause = string.Empty;
            List<string> dbParamValuesList = new List<string>();
            int fromArrayIndex = 0;
            whereClause += " And PODet.ItemID = '" + LANRERIAConvert.ToGuid(ParamStyleItem.Value) + "' ";
            // CommaSeperatedIDs returns the IN-list text and adds the ID values to
            // dbParamValuesList, moving fromArrayIndex on. The list is later handed to GetData
            // with the query.
            if (ParamPOs.ListState == LANRERIADataReportListStateEnum.ListState_SelectedIDs)
            {
                whereClause += " And PODet.ID IN (" + FCADBQueries.CommaSeperatedIDs(ParamPOs.Value, ref fromArrayIndex, dbParamValuesList) + ") ";
            }
            string strQuery = " Select MstStyle.Code as StyleCode, MstBuyer.Name as BuyerName, PO.Description as PONo " +
                                " From EtProductionOrderDetail PODet " +
                                " LEFT OUTER JOIN EtProductionOrder PO ON PO.ID = PODet.OrderID " +
                                " LEFT OUTER JOIN MstItem MstStyle ON MstStyle.ID = PODet.ItemID " +
                                " LEFT OUTER JOIN MstBusinessPartner MstBuyer ON MstBuyer.ID = PODet.PartyID " +
                                " Where 1=1 " + whereClause;
            // The division setup is read once here and used by both the PO query and the size-grid
            // query to decide whether to add the KNP release filter.
            FCANCompanyDivisionSetup cDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo);
            if (cDivSetup.Garment.UseKNP == LANRERIAYesNo.Yes)
            {
                // Keeps a PO detail only when its latest GarKNPDetail row, by RowVersion, has
                // Release = 1. A PO detail with no KNP row gets 0 from ISNULL and is left out.
                strQuery += " And ISNULL((Select Top 1 Release From GarKNPDetail Where POItemID = PODet.ID Order By RowVersion Desc),0) = 1 ";
            }
            strQuery += " Order By StyleCode, PONo ";
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out paramNamesArr, strQuery);
            // A non-blank strErrorInfo after GetData ends the method, leaving the header and any
            // rows already added in place.
            DataSet dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, dbParamValuesList.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            // Rows are copied only when the data set passes the validity check; otherwise the
            // block keeps just its header row.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    dr = dtbl.NewRow();
                    dr["Col1"] = row["StyleCode"];
                    dr["Col2"] = row["BuyerName"];
                    dr["Col3"] = row["PONo"];
                    dtbl.Rows.Add(dr);
                }
            }
            // An empty row spaces this block from the next one.
            dtbl.Rows.Add();

            // This header row stays referenced by dr until the size names are known, and is filled
            // in at the loop further down. Size columns start at Col2, because Col1 holds the row
            // labels and Col20 holds the row total.
            dr = dtbl.NewRow();
            dr["Col1"] = "Shade/Size";
            dr["Col20"] = "Total";
            dtbl.Rows.Add(dr);

            whereClause = string.Empty;
            dbParamValuesList = new List<string>();
            fromArrayIndex = 0;
            whereClause += " And MD.ItemID = '" + LANRERIAConvert.ToGuid(ParamStyleItem.Value) + "' ";
            if (ParamPOs.ListState == LANRERIADataReportListStateEnum.ListState_SelectedIDs)
            {
                whereClause += " And MD.DocDetailID IN (" + FCADBQueries.CommaSeperatedIDs(ParamPOs.Value, ref fromArrayIndex, dbParamValuesList) + ") ";
            }
            // ExtraCutting is the smallest non-zero ExtraCutting of the style's element details,
            // or 0 when there is none. Sequence is the size's position in the StyleSize mapping,
            // used to order the sizes.
            strQuery = " Select MstStyle.Code as StyleCode, MstColor.ID as ColorID, MstColor.Name as ColorName, MstSize.ID as SizeID, MstSize.Name as SizeName, MD.DocQty, PODet.ExtraTolerencePer, " +
                                " isnull((Select Top 1 ExtraCutting From GarMstStyleElementDetail Where StyleID = MstStyle.ID  and isnull(ExtraCutting,0)<>0  order by ExtraCutting),0) as ExtraCutting, " +
                                " (Select Top 1 Sequence From MapCommon Where Type = " + (int)LANRERIAMappingType.StyleSize + " And ID1 = MstStyle.ID And ID2 = MstSize.ID) as Sequence " +
                                " From EtDocumentMultiDetail MD " +
                                " LEFT OUTER JOIN MstCommon MstColor ON MstColor.ID = MD.MultiDetID2 " +
                                " LEFT OUTER JOIN MstCommon MstSize ON MstSize.ID = MD.MultiDetID1 " +
                                " LEFT OUTER JOIN MstItem MstStyle ON MstStyle.ID = MD.ItemID " +
                                " LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = MD.DocDetailID " +
                                " Where MD.VType = " + (int)LANRERIAMenuMaster.ProdOrder + whereClause;
            if (cDivSetup.Garment.UseKNP == LANRERIAYesNo.Yes)
            {
                strQuery += " And ISNULL((Select Top 1 Release From GarKNPDetail Where POItemID = PODet.ID Order By RowVersion Desc),0) = 1 ";
            }
            // Ordering by colour and then size sequence groups each colour's rows together. The
            // colour loop below depends on this, and it also sets the left-to-right order of the
            // size columns.
            strQuery += " Order By ColorName, Sequence ";
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out paramNamesArr, strQuery);
            dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, dbParamValuesList.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            // Each of the three dictionaries is keyed by size name: the column number, the plain
            // garment quantity, and the quantity with the extra allowance.
            Dictionary<string, int> dictColStSz = new Dictionary<string, int>();
            Dictionary<string, double> dictGarmentQty = new Dictionary<string, double>();
            Dictionary<string, double> dictWithExtraQty = new Dictionary<string, double>();
            double totQty;
            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                int colIndex = 2;
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    // The first time a size name appears it gets the next column number, so sizes
                    // keep the order in which the sorted rows first show them. For example, S, M,
                    // L seen in that order map to Col2, Col3 and Col4.
                    if (!dictColStSz.ContainsKey(LANRERIAConvert.ToString(row["SizeName"])))
                    {
                        dictColStSz.Add(LANRERIAConvert.ToString(row["SizeName"]), colIndex);
                        dictGarmentQty.Add(LANRERIAConvert.ToString(row["SizeName"]), 0);
                        dictWithExtraQty.Add(LANRERIAConvert.ToString(row["SizeName"]), 0);
                        colIndex += 1;
                    }
                }

                // dr still points to the "Shade/Size" row, which is already in the table, so these
                // writes fill that header in place.
                foreach (string colName in dictColStSz.Keys)
                {
                    dr["Col" + dictColStSz[colName]] = colName;
                }
                dr["FCARowStyle"] = FontStyle.Bold.GetHashCode();
                dr["FCARowBackColor"] = Color.LightGray.ToArgb();

                string prevColorName = string.Empty;
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    // A new colour row is started only when the colour name changes. Later rows of
                    // the same colour add into the row dr already holds.
                    if (LANRERIAConvert.ToString(row["ColorName"]) != prevColorName)
                    {
                        dr = dtbl.NewRow();
                        dr["Col1"] = LANRERIAConvert.ToString(row["ColorName"]);
                        dtbl.Rows.Add(dr);
                    }

                    dr["Col" + dictColStSz[LANRERIAConvert.ToString(row["SizeName"])]] = LANRERIAConvert.ToDouble(dr["Col" + dictColStSz[LANRERIAConvert.ToString(row["SizeName"])]]) + LANRERIAConvert.ToDouble(row["DocQty"]);
                    dr["Col20"] = LANRERIAConvert.ToDouble(dr["Col20"]) + LANRERIAConvert.ToDouble(row["DocQty"]);

                    dictGarmentQty[LANRERIAConvert.ToString(row["SizeName"])] += LANRERIAConvert.ToDouble(row["DocQty"]);

                    // ExtraCutting from the style takes priority; only when it is 0 does the PO
                    // detail's ExtraTolerencePer apply. For example, DocQty 100 with ExtraCutting
                    // 0 and ExtraTolerencePer 5 adds 100 × 1.05 = 105 to that size.
                    double extraPer = LANRERIAConvert.ToDouble(row["ExtraCutting"]);
                    if (extraPer == 0)
                        extraPer = LANRERIAConvert.ToDouble(row["ExtraTolerencePer"]);
                    dictWithExtraQty[LANRERIAConvert.ToString(row["SizeName"])] += LANRERIAConvert.ToDouble(row["DocQty"]) * (1 + (extraPer / 100));

                    prevColorName = LANRERIAConvert.ToString(row["ColorName"]);

                }
            }

            dtbl.Rows.Add();

            // The Total row repeats each size's summed DocQty across all colours, and Col20 adds
            // those up.
            dr = dtbl.NewRow();
            dr["Col1"] = "Total";
            totQty = 0;
            foreach (string colName in dictColStSz.Keys)
            {
                dr["Col" + dictColStSz[colName]] = dictGarmentQty[colName];
                totQty += dictGarmentQty[colName];
            }
            dr["Col20"] = totQty;
            dtbl.Rows.Add(dr);

            // Same layout as the Total row, but uses the quantities that include the extra
            // percentage. Its Col20 is the sum of the per-size extra quantities.
            dr = dtbl.NewRow();
            dr["Col1"] = "With Extra";
            totQty = 0;
            foreach (string colName in dictColStSz.Keys)
            {
                dr["Col" + dictColStSz[colName]] = dictWithExtraQty[colName];
                totQty += dictWithExtraQty[colName];
            }
            dr["Col20"] = totQty;
            dtbl.Rows.Add(dr);

            dtbl.Rows.Add();

            dr = dtbl.NewRow();
            dr["Col1"] = "SN";
            dr["Col2"] = "Particular";
            dr["Col3"] = "Code";
            dr["Col4"] = "Color";
            dr["Col5"] = "Size";
            dr["Col6"] = "Shade";
            dr["Col7"] = "Cons./PCS";
            dr["Col8"] = "UOM";
            dr["Col9"] = "Quantity";
            dr["Col10"] = "Source";
            dr["Col11"] = "IND/IMP";
            dr["Col12"] = "Extra(%)";
            dr["Col13"] = "Remark";
            dr["FCARowStyle"] = FontStyle.Bold.GetHashCode();
            dr["FCARowBackColor"] = Color.LightGray.ToArgb();
            dtbl.Rows.Add(dr);

            // The accessories query filters on the document extension: SubDetAttribID1 must equal
            // the style, and SubDetAttribID2 is compared with production order IDs instead of PO
            // detail IDs.
            whereClause = string.Empty;
            dbParamValuesList = new List<string>();
            fromArrayIndex = 0;
            whereClause += " And Ext.SubDetAttribID1 = '" + LANRERIAConvert.ToGuid(ParamStyleItem.Value) + "' ";
            if (ParamPOs.ListState == LANRERIADataReportListStateEnum.ListState_SelectedIDs)
            {
                // Turns the selected PO detail IDs into their parent order IDs through
                // EtProductionOrderDetail.
                whereClause += " And Ext.SubDetAttribID2 IN (Select OrderID From EtProductionOrderDetail Where ID IN (" + FCADBQueries.CommaSeperatedIDs(ParamPOs.Value, ref fromArrayIndex, dbParamValuesList) + ")) ";
            }

            // Requisition stock quantities are summed per item, shade, consumption, unit, origin,
            // remark, source, colour and size. UrgencyLevel 1 is shown as 'Imported' and anything
            // else, including null, as 'Indian'. The KNP release filter in this query applies
            // whatever the UseKNP setting is, and it checks the latest KNP row of any detail of
            // the order.
            strQuery = " Select MstItem.Name as ItemName, MstItem.Code as ItemCode, MstItemSub.Name as Shade, Ext.JwlMetalWeight as ConsPerPc, MstItemUnit.Name as UnitName, MstColor.Name as ColorName, MstSize.Name as SizeName, " +
                                " (Case When ISNULL(Ext.UrgencyLevel, 0) = 1 then 'Imported' else 'Indian' End) as MadeIn, Ext.Remark, MstSource.Name as SourceName, Req.GarIndianPer, Req.GarImportedPer, " +
                                " Sum(ReqDet.StockQty) as ReqQty " +
                                " From EtRequisitionDetail ReqDet " +
                                " LEFT OUTER JOIN EtRequisition Req ON Req.ID = ReqDet.VID " +
                                " LEFT OUTER JOIN MstItem ON MstItem.ID = ReqDet.ItemID " +
                                " LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = ReqDet.SubItemID " +
                                " LEFT OUTER JOIN EtDocumentDetailExtin Ext ON Ext.ID = ReqDet.ID " +
                                " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = ReqDet.UnitID " +
                                " LEFT OUTER JOIN MstCommon MstSource ON MstSource.ID = Ext.SubDetAttribID3 " +
                                " LEFT OUTER JOIN MstCommon MstColor ON MstColor.ID = Ext.BinID " +
                                " LEFT OUTER JOIN MstCommon MstSize ON MstSize.ID = Ext.RackID " +
                                " Where ReqDet.VType = " + (int)LANRERIAMenuMaster.ProdReqStocks +
                                           " And ISNULL((Select Top 1 GarKNPDetail.Release From GarKNPDetail " +
                                           " LEFT OUTER JOIN EtProductionOrderDetail ON EtProductionOrderDetail.ID = GarKNPDetail.POItemID " +
                                           " LEFT OUTER JOIN EtProductionOrder ON EtProductionOrder.ID = EtProductionOrderDetail.OrderID " +
                                           " Where EtProductionOrder.ID = Ext.SubDetAttribID2 Order By GarKNPDetail.RowVersion Desc),0) = 1 " +
                                           whereClause + " Group By MstItem.Name, MstItem.Code, MstItemSub.Name, Ext.JwlMetalWeight, MstItemUnit.Name,  " +
                                " (Case When ISNULL(Ext.UrgencyLevel, 0) = 1 then 'Imported' else 'Indian' End), Ext.Remark, MstSource.Name, MstColor.Name, MstSize.Name, Req.GarIndianPer, Req.GarImportedPer ";
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out paramNamesArr, strQuery);
            dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, dbParamValuesList.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                // k numbers the accessory rows from 1 in query order and fills the SN column.
                int k = 1;
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    dr = dtbl.NewRow();
                    dr["Col1"] = k++;
                    dr["Col2"] = row["ItemName"];
                    dr["Col3"] = row["ItemCode"];
                    dr["Col4"] = row["ColorName"];
                    dr["Col5"] = row["SizeName"];
                    dr["Col6"] = row["Shade"];
                    dr["Col7"] = row["ConsPerPc"];
                    dr["Col8"] = row["UnitName"];
                    dr["Col9"] = row["ReqQty"];
                    dr["Col10"] = row["SourceName"];
                    dr["Col11"] = row["MadeIn"];
                    // The compare uses the same 'Imported' literal the query produces. Imported
                    // rows show the requisition's GarImportedPer, and all others show
                    // GarIndianPer.
                    dr["Col12"] = LANRERIAConvert.ToString(row["MadeIn"]) == "Imported" ? row["GarImportedPer"] : row["GarIndianPer"];
                    dr["Col13"] = row["Remark"];

                    dtbl.Rows.Add(dr);
                }
            }

        }

        #endregion

        #region GARMENT : KNP CONSOLIDATION

        /// <summary>
        /// Fills the KNP consolidation grid through named columns. Five queries are written in
        /// order: orders, yarn, greige fabric, processed fabric and garment quantities. From the
        /// second query on, row n of a result goes into row n of the table, so the lists line up by
        /// position and not by any shared key.
        /// </summary>
        void Customize_GarKNPConsolidation(out string strErrorInfo)
        {
            // Unlike the accessories sheet, no row-format columns are added here, and no header or
            // spacer rows are written.
            DataTable dtbl = m_dsToModify.Tables[0];
            dtbl.Rows.Clear();

            LANRERIADataReportParameterInfo ParamStyleItem = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ParameterInfo_SelectedItem);
            LANRERIADataReportParameterInfo ParamPOs = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ParameterInfo_POList);

            // whereClause1 filters the KNP-based queries on KNP.POItemID, and whereClause2 filters
            // the order multi-detail query on MD.DocDetailID. Both restrict MstStyle.ID to the
            // selected style.
            string whereClause1 = string.Empty, whereClause2 = string.Empty;
            List<string> dbParamValuesList = new List<string>();
            int fromArrayIndex = 0;
            whereClause1 += " And MstStyle.ID = '" + LANRERIAConvert.ToGuid(ParamStyleItem.Value) + "' ";
            whereClause2 += " And MstStyle.ID = '" + LANRERIAConvert.ToGuid(ParamStyleItem.Value) + "' ";
            if (ParamPOs.ListState == LANRERIADataReportListStateEnum.ListState_SelectedIDs)
            {
                // The ID list is built only once, so dbParamValuesList holds one set of values.
                // Both clauses share the same placeholder text, which lets every query below pass
                // the same parameter array.
                string commaSeperatedIDs = FCADBQueries.CommaSeperatedIDs(ParamPOs.Value, ref fromArrayIndex, dbParamValuesList);
                whereClause1 += " And KNP.POItemID IN (" + commaSeperatedIDs + ") ";
                whereClause2 += " And MD.DocDetailID IN (" + commaSeperatedIDs + ") ";
            }


            string[] paramNamesArr = null;
            DataRow dr = null;
            // Distinct removes repeats that come from several KNP rows on the same PO detail.
            // Orders whose status is Cancelled or Closed are left out, and rows are ordered by the
            // combined order number.
            string strQuery = " Select Distinct MstStyle.Name as StyleName, MstStyle.Code as StyleCode, PO.RefDocNo as BuyerPONo, PO.CombinedVNo as OrderNo, MstBuyer.Name as BuyerName, Ext.UDF2 as ExPlanDate, PODet.DocQty " +
                                " From GarKNPDetail KNP  " +
                                " LEFT OUTER JOIN MstItem MstStyle ON MstStyle.ID = KNP.StyleID " +
                                " LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = KNP.POItemID " +
                                " LEFT OUTER JOIN EtProductionOrder PO ON PO.ID = PODet.OrderID " +
                                " LEFT OUTER JOIN EtDocumentExtin Ext ON Ext.ID = PO.ID " +
                                " LEFT OUTER JOIN MstBusinessPartner MstBuyer ON MstBuyer.ID = PODet.PartyID " +
                                " Where ISNULL(PO.Status,0) Not In (" + (int)LANRERIADocumentStatus.Cancelled + ", " + (int)LANRERIADocumentStatus.Closed + ") " + whereClause1 + " Order By OrderNo ";

            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out paramNamesArr, strQuery);
            DataSet dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, dbParamValuesList.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    dr = dtbl.NewRow();
                    // Every query writes StyleName as "code : name", so a row added by a longer
                    // later list still shows its style.
                    dr["StyleName"] = LANRERIAConvert.ToString(row["StyleCode"]) + " : " + LANRERIAConvert.ToString(row["StyleName"]);
                    dr["OrderNo"] = row["OrderNo"];
                    dr["BuyerPONo"] = row["BuyerPONo"];
                    dr["BuyerName"] = row["BuyerName"];
                    dr["OrderQty"] = row["DocQty"];
                    dr["ExPlanDate"] = row["ExPlanDate"];

                    dtbl.Rows.Add(dr);
                }
            }



            // Sums YarnReq per style, yarn type, count, blend, shade and knit type. This query and
            // the ones after it apply no PO status filter.
            strQuery = " Select MstStyle.Name as StyleName, MstStyle.Code as StyleCode, MstYarnType.Name as YarnTypeName, MstCount.Name as CountName, MstBlend.Name as BlendName, MstShade.Name as ShadeName, E.KnitType, Sum(YarnReq) as Qty " +
                       " From GarKNPDetail KNP " +
                       " LEFT OUTER JOIN MstItem MstStyle ON MstStyle.ID = KNP.StyleID " +
                       " LEFT OUTER JOIN MstCommon MstYarnType ON MstYarnType.ID = KNP.YarnTypeID " +
                       " LEFT OUTER JOIN MstCommon MstCount ON MstCount.ID = KNP.YarnCountID " +
                       " LEFT OUTER JOIN MstCommon MstBlend ON MstBlend.ID = KNP.FabricBlendID " +
                       " LEFT OUTER JOIN MstCommon MstShade ON MstShade.ID = KNP.YarnShadeID " +
                       " LEFT OUTER JOIN GarMstStyleElementDetail E ON E.ID = KNP.ElementDetID " +
                       " Where 1=1 " + whereClause1 + " Group By MstStyle.Name, MstStyle.Code, MstYarnType.Name, MstCount.Name, MstBlend.Name, MstShade.Name, E.KnitType ";
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out paramNamesArr, strQuery);
            dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, dbParamValuesList.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                int i = 1;
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    // Reuses table row i when one exists, and appends a new row otherwise. For
                    // example, with 3 order rows and 5 yarn rows, rows 1–3 gain yarn columns and
                    // rows 4–5 are new rows that hold only StyleName and the yarn columns.
                    if (i <= dtbl.Rows.Count)
                        dr = dtbl.Rows[i - 1];
                    else
                    {
                        dr = dtbl.NewRow();
                        dtbl.Rows.Add(dr);
                    }

                    dr["StyleName"] = LANRERIAConvert.ToString(row["StyleCode"]) + " : " + LANRERIAConvert.ToString(row["StyleName"]);
                    dr["YarnType"] = row["YarnTypeName"];
                    dr["YarnCount"] = row["CountName"];
                    dr["YarnBlend"] = row["BlendName"];
                    dr["YarnShade"] = row["ShadeName"];
                    // The summed yarn requirement is rounded to 2 decimals with the library's own
                    // rounding helper.
                    dr["YarnReq"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(row["Qty"]), 2);

                    i++;
                }
            }

            // Type and combo prefer the fabric yarn type and fabric yarn shade names, and fall
            // back to the KNP yarn type and fabric shade when the first is null or empty. Knit
            // elements sum GrossQtyKG with unit 'KG'; any other knit type sums GrossQtyMtr with
            // unit 'Mtr'.
            strQuery = " Select MstStyle.Name as StyleName, MstStyle.Code as StyleCode,(case when isnull(MstFabricYarnType.Name,'')='' then  MstYarnType.Name else MstFabricYarnType.Name end ) as YarnTypeName, " +
                       " (case when isnull(MstFabricShade.Name,'')='' then  MstShade.Name else MstFabricShade.Name end) as ComboName, MstElement.Name as ElementName, E.KnitType, Sum(Case When " +
                       " E.KnitType= " + (int)FCAGarmentKnitType.Knit + " then  GrossQtyKG else GrossQtyMtr end ) as Qty, " +
                       " (Case When  E.KnitType= " + (int)FCAGarmentKnitType.Knit + " then 'KG' else 'Mtr' end ) as Unit " +
                       " From GarKNPDetail KNP " +
                       " LEFT OUTER JOIN MstItem MstStyle ON MstStyle.ID = KNP.StyleID " +
                       " LEFT OUTER JOIN MstCommon MstYarnType ON MstYarnType.ID = KNP.YarnTypeID " +
                       " LEFT OUTER JOIN MstCommon MstShade ON MstShade.ID = KNP.FabricShadeID " +
                       " LEFT OUTER JOIN MstCommon MstFabricYarnType ON MstFabricYarnType.ID = KNP.FabricYarnTypeID " +
                       " LEFT OUTER JOIN MstCommon MstFabricShade ON MstFabricShade.ID = KNP.FabricYarnShadeID " +
                       " LEFT OUTER JOIN GarMstStyleElementDetail E ON E.ID = KNP.ElementDetID " +
                       " LEFT OUTER JOIN MstCommon MstElement ON MstElement.ID = E.ElementID " +
                       " Where 1=1 " + whereClause1 + " Group By MstStyle.Name, MstStyle.Code,(case when isnull(MstFabricYarnType.Name,'')='' then  MstYarnType.Name else MstFabricYarnType.Name end ),(case when isnull(MstFabricShade.Name,'')='' then  MstShade.Name else MstFabricShade.Name end), MstElement.Name, E.KnitType, " +
                       " (Case When  E.KnitType= " + (int)FCAGarmentKnitType.Knit + " then 'KG' else 'Mtr' end ) ";
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out paramNamesArr, strQuery);
            dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, dbParamValuesList.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                int i = 1;
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    if (i <= dtbl.Rows.Count)
                        dr = dtbl.Rows[i - 1];
                    else
                    {
                        dr = dtbl.NewRow();
                        dtbl.Rows.Add(dr);
                    }

                    dr["StyleName"] = LANRERIAConvert.ToString(row["StyleCode"]) + " : " + LANRERIAConvert.ToString(row["StyleName"]);
                    dr["GreighType"] = row["YarnTypeName"];
                    dr["GreighCombo"] = row["ComboName"];
                    // Element name and unit are joined with a space, such as "<element> KG",
                    // because quantities of both units share one column.
                    dr["GreighKnitFab"] = LANRERIAConvert.ToString(row["ElementName"]) + " " + LANRERIAConvert.ToString(row["Unit"]);
                    dr["GreighGrossReq"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(row["Qty"]), 2);

                    i++;
                }
            }

            // Same grouping as the greige query but sums NetQtyKG or NetQtyMtr. The combo here is
            // only the KNP fabric shade name, with no fabric yarn shade fallback.
            strQuery = " Select MstStyle.Name as StyleName, MstStyle.Code as StyleCode, (case when isnull(MstFabricYarnType.Name,'')='' then  MstYarnType.Name else MstFabricYarnType.Name end ) as YarnTypeName, MstShade.Name as ComboName, MstElement.Name as ElementName, E.KnitType, Sum(Case When " +
                       " E.KnitType= " + (int)FCAGarmentKnitType.Knit + " then NetQtyKG else NetQtyMtr end ) as Qty, " +
                       " (Case When  E.KnitType= " + (int)FCAGarmentKnitType.Knit + " then 'KG' else 'Mtr' end ) as Unit " +
                       " From GarKNPDetail KNP " +
                       " LEFT OUTER JOIN MstItem MstStyle ON MstStyle.ID = KNP.StyleID " +
                       " LEFT OUTER JOIN MstCommon MstYarnType ON MstYarnType.ID = KNP.YarnTypeID " +
                       " LEFT OUTER JOIN MstCommon MstShade ON MstShade.ID = KNP.FabricShadeID " +
                       " LEFT OUTER JOIN MstCommon MstFabricYarnType ON MstFabricYarnType.ID = KNP.FabricYarnTypeID " +
                       " LEFT OUTER JOIN GarMstStyleElementDetail E ON E.ID = KNP.ElementDetID " +
                       " LEFT OUTER JOIN MstCommon MstElement ON MstElement.ID = E.ElementID " +
                       " Where 1=1 " + whereClause1 + " Group By MstStyle.Name, MstStyle.Code, (case when isnull(MstFabricYarnType.Name,'')='' then  MstYarnType.Name else MstFabricYarnType.Name end ), MstShade.Name, MstElement.Name, E.KnitType, " +
                       " (Case When  E.KnitType= " + (int)FCAGarmentKnitType.Knit + " then 'KG' else 'Mtr' end ) ";
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out paramNamesArr, strQuery);
            dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, dbParamValuesList.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                int i = 1;
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    if (i <= dtbl.Rows.Count)
                        dr = dtbl.Rows[i - 1];
                    else
                    {
                        dr = dtbl.NewRow();
                        dtbl.Rows.Add(dr);
                    }

                    dr["StyleName"] = LANRERIAConvert.ToString(row["StyleCode"]) + " : " + LANRERIAConvert.ToString(row["StyleName"]);
                    dr["ProFabType"] = row["YarnTypeName"];
                    dr["ProFabCombo"] = row["ComboName"];
                    dr["ProFabKnitFab"] = LANRERIAConvert.ToString(row["ElementName"]) + " " + LANRERIAConvert.ToString(row["Unit"]);
                    // The value stored here is the rounded net quantity from the query above.
                    dr["ProFabGrossReq"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(row["Qty"]), 2);

                    i++;
                }
            }

            // Sums DocQty from the production order multi-details per style and MultiDetID2 name,
            // filtered through whereClause2 on the same selected PO detail IDs.
            strQuery = " Select MstStyle.Name as StyleName, MstStyle.Code as StyleCode, MstCombo.Name as ComboName, Sum(DocQty) as Qty " +
                       " From EtDocumentMultiDetail MD " +
                       " LEFT OUTER JOIN MstItem MstStyle ON MstStyle.ID = MD.ItemID " +
                       " LEFT OUTER JOIN MstCommon MstCombo ON MstCombo.ID = MD.MultiDetID2 " +
                       " Where MD.VType = " + (int)LANRERIAMenuMaster.ProdOrder + whereClause2 + " Group By MstStyle.Name, MstStyle.Code, MstCombo.Name ";
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out paramNamesArr, strQuery);
            dsData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, dbParamValuesList.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                int i = 1;
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    if (i <= dtbl.Rows.Count)
                        dr = dtbl.Rows[i - 1];
                    else
                    {
                        dr = dtbl.NewRow();
                        dtbl.Rows.Add(dr);
                    }

                    dr["StyleName"] = LANRERIAConvert.ToString(row["StyleCode"]) + " : " + LANRERIAConvert.ToString(row["StyleName"]);
                    dr["GarmentCombo"] = row["ComboName"];
                    // Unlike the yarn and fabric quantities, the garment quantity is written as
                    // returned, without rounding.
                    dr["GarmentQty"] = row["Qty"];

                    i++;
                }
            }

        }

        #endregion
    }
}
