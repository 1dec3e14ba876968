/*
 * Reshapes the report data held in m_dsToModify for four reports. Each Customize_ method returns
 * early with strErrorInfo set when a lookup query fails, and returns quietly when the source
 * dataset is not valid. The KNP and buyer order methods build a new table from the first table's
 * schema (Clone copies columns, not rows), fill it with header, detail, spacer and total rows, and
 * then swap it into the dataset. The style register and key ratio methods instead overwrite
 * columns of the existing rows in place. Key ratio values come from a formula per row: every
 * component code found in the formula is priced by a ledger query, and the resulting code-to-value
 * map is evaluated.
 */
using DevExpress.XtraReports.UI;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace SyreZa
{
    partial class FWReportModifyDataSet
    {
        /// <summary>
        /// Lays out one block per distinct style in generic Col1..Col19 cells. Each block holds
        /// buyer/wash rows, element rows, one sub-block per PO with a size grid of knitting
        /// descriptions, and a colour-by-size quantity grid, followed by spacer rows.
        /// </summary>
        private void Customize_GarKNPParameterReport(out string strErrorInfo)
        {
            strErrorInfo = "";
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
            {
                return;
            }
            // Runs before the clone below, so any schema change it makes to the first table also
            // reaches dtCustom; the rows below write LANRERIARowStyle and LANRERIARowBackColor,
            // which must exist in that schema.
            AddRowFormatColumn();
            DataTable dtCustom = new DataTable();
            dtCustom = m_dsToModify.Tables[0].Clone();

            LANRERIADataReportParameterInfo paramStyle = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Parameter_Style);
            LANRERIADataReportParameterInfo paramPO = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Parameter_PO);

            string strCondition = string.Empty;
            List<string> lstParam = new List<string>();
            // index and lstParam are passed to both CommaSeperatedIDs calls, so the second call
            // continues from the state the first left; lstParam is then handed to GetData as the
            // parameter values for the query.
            int index = 0;

            // A filter is added only when the parameter is in List_Select_ID state; in any other
            // state the query covers every style (or every PO below).
            if (paramStyle.ListState == LANRERIADataReportListStateEnum.List_Select_ID)
            {
                strCondition += " And E.StyleID IN (" + FCADBQueries.CommaSeperatedIDs(paramStyle.Value, ref index, lstParam) + ") ";
            }

            if (paramPO.ListState == LANRERIADataReportListStateEnum.List_Select_ID)
            {
                strCondition += " And KNP.POID IN (" + FCADBQueries.CommaSeperatedIDs(paramPO.Value, ref index, lstParam) + ") ";
            }

            string[] strTable = null;
            // Description joins MachineDia, Gauge and Width with '/' (for example '30', '24' and
            // '60' give 30/24/60) unless KnitType is 2, where SizeNo_Desc is used. Sequence is the
            // first MapCommon sequence for the style and size. The ORDER BY keeps rows of one
            // style, PO and element adjacent and in sequence order, which the grouping loop below
            // depends on.
            string strGetQuery = @" Select E.ID, E.StyleID, KNP.POID, PO.CombinedVNo as PONo, PODet.DocQty, EtDocumentExtin.UDF1 as Destination, EtDocumentExtin.UDF2 as ExPlanDate, PODet.ExtraTolerencePer,  MstElement.Name as ElementName, MstSize.Name as SizeName, (Case When E.KnitType <> 2 then KNP.MachineDia + '/' + KNP.Gauge + '/' + KNP.Width Else KNP.SizeNo_Desc End) as Description, KNP.Average,   (Case E.SlitLine When 1 then 'Yes' When 2 then 'No' else 'N/A' End) as SlitLine, (Select Top 1 Sequence From MapCommon Where Type = " + (int)LANRERIAMappingType.MapSeqAllcomm + " And ID1 = E.StyleID And ID2 = KNP.SizeID) as Sequence " +
             @" From GarMstKNPAverageDetail KNP " +
             " LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = KNP.POID " +
             " LEFT OUTER JOIN EtProductionOrder PO ON PO.ID = PODet.OrderID " +
             " LEFT OUTER JOIN EtDocumentExtin ON EtDocumentExtin.ID = PO.ID " +
             " LEFT OUTER JOIN MstCommon MstSize ON MstSize.ID = KNP.SizeID " +
             " LEFT OUTER JOIN GarMstStyleElementDetail E ON E.ID = KNP.ElementDetailID " +
             " LEFT OUTER JOIN MstCommon MstElement ON MstElement.ID = E.ElementID " +
             " Where PO.Status Not IN (1, 2) " + strCondition +
             " Order By KNP.StyleID, KNP.POID, KNP.ElementDetailID, Sequence ";

            // The raw text goes through GetQuery as a misc select before it runs with the
            // collected parameter values.
            strGetQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strTable, strGetQuery);
            DataSet dsKNPData = LANRERIAWebDataUtility.GetData(strGetQuery, m_apiData.db_name, lstParam.ToArray(), true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // The second query filters on different columns (MD.ItemID for style, MD.DocDetailID
            // for PO), so the condition, the parameter list and the counter are rebuilt from
            // scratch.
            strCondition = string.Empty;
            lstParam = new List<string>();
            index = 0;

            if (paramStyle.ListState == LANRERIADataReportListStateEnum.List_Select_ID)
            {
                strCondition += " And MD.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(paramStyle.Value, ref index, lstParam) + ") ";
            }

            if (paramPO.ListState == LANRERIADataReportListStateEnum.List_Select_ID)
            {
                strCondition += " And MD.DocDetailID IN (" + FCADBQueries.CommaSeperatedIDs(paramPO.Value, ref index, lstParam) + ") ";
            }

            strTable = null;
            // Sums DocQty per style, colour and size for the one VType. Ordering by colour then
            // size keeps each colour's rows adjacent, which the colour-change test in the combo
            // grid depends on.
            strGetQuery = @" select MD.ItemID as StyleID, M2.Name as Color, M1.Name as Size, Sum(DocQty) as DocQty " +
                          @" from EtDocumentMultiDetail MD  " +
                          @" LEFT OUTER JOIN MstCommon M1 ON M1.ID = MD.MultiDetID1 " +
                          @" LEFT OUTER JOIN MstCommon M2 ON M2.ID = MD.MultiDetID2 " +
                          @" Where MD.VType = " + (int)LANRERIAMenuMaster.Sales_Order_Production_Or_Sales_Invoice + strCondition + " Group By MD.ItemID, M2.Name, M1.Name " +
                          @" Order By Color, Size ";


            strGetQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strTable, strGetQuery);
            DataSet dsComboSize = LANRERIAWebDataUtility.GetData(strGetQuery, m_apiData.db_name, lstParam.ToArray(), true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            DataRow drNew = null;
            Guid guidStyleID = Guid.Empty;
            List<Guid> lstStyle = new List<Guid>();
            // Maps a size name to its Col number in the current PO's size grid; the map left after
            // a style's last PO also places the combo grid columns.
            Dictionary<string, int> dictSize = new Dictionary<string, int>();
            // Source rows repeat a style once per element line; lstStyle makes only the first row
            // of each StyleID produce a block, and that block then selects all rows of the style
            // itself.
            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                guidStyleID = LANRERIAConvert.ToGuid(dr["StyleID"]);
                if (lstStyle.Contains(guidStyleID))
                {
                    continue;
                }

                lstStyle.Add(guidStyleID);
                // Cleared per style, so a style with no KNP rows gets an empty map and a combo
                // header with only its label.
                dictSize.Clear();

                //1.Buyer Wash Inst.
                drNew = dtCustom.NewRow();
                drNew["StyleName"] = dr["StyleName"];
                drNew["Col1"] = "Buyer";
                drNew["Col2"] = "Wash Inst.";
                drNew["Col3"] = "Spl Inst.";
                drNew["LANRERIARowStyle"] = (int)FontStyle.Bold;
                drNew["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
                dtCustom.Rows.Add(drNew);

                drNew = dtCustom.NewRow();
                drNew["StyleName"] = dr["StyleName"];
                drNew["Col1"] = LANRERIAConvert.ToString(dr["Buyer"]);
                drNew["Col2"] = LANRERIAConvert.ToString(dr["WashInst"]);
                drNew["Col3"] = "";
                dtCustom.Rows.Add(drNew);

                //2.Style Header
                drNew = dtCustom.NewRow();
                drNew["StyleName"] = dr["StyleName"];
                // Blank row that separates the buyer section from the element section.
                dtCustom.Rows.Add(drNew);

                //3.Style Details
                drNew = dtCustom.NewRow();
                drNew["StyleName"] = dr["StyleName"];
                drNew["Col1"] = "Element";
                drNew["Col2"] = "Fabric Structure";
                drNew["Col3"] = "GSM";
                drNew["Col4"] = "Count";
                drNew["Col5"] = "Blend";
                drNew["Col6"] = "Big Waste(%)";
                drNew["Col7"] = "Process Loss";
                drNew["Col8"] = "Print/Oth Loss";
                drNew["Col9"] = "Knitting Loss";
                drNew["Col10"] = "Yarn Loss";
                drNew["LANRERIARowStyle"] = (int)FontStyle.Bold;
                drNew["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
                dtCustom.Rows.Add(drNew);

                // Element name and the loss columns Col6..Col10 are written only on the first row
                // of each element ID. With rows A, A, B, the second A row shows only the knit,
                // GSM, count and blend columns. strElement holds the previous row's ID.
                DataRow[] rowsElements = m_dsToModify.Tables[0].Select("StyleID = '" + guidStyleID + "'");
                string strElement = string.Empty;
                foreach (DataRow drElement in rowsElements)
                {
                    drNew = dtCustom.NewRow();
                    drNew["StyleName"] = dr["StyleName"];
                    if (LANRERIAConvert.ToString(drElement["ID"]) != strElement)
                    {
                        drNew["Col1"] = drElement["ElementName"];
                        drNew["Col6"] = drElement["BigWaste"];
                        drNew["Col7"] = drElement["ProcessLoss"];
                        drNew["Col8"] = drElement["PrintLoss"];
                        drNew["Col9"] = drElement["KnitLoss"];
                        drNew["Col10"] = drElement["YarnLoss"];
                    }
                    drNew["Col2"] = drElement["KnitName"];
                    drNew["Col3"] = drElement["GSMName"];
                    drNew["Col4"] = drElement["YarnCountName"];
                    drNew["Col5"] = drElement["BlendName"];

                    strElement = LANRERIAConvert.ToString(drElement["ID"]);
                    dtCustom.Rows.Add(drNew);
                }

                //4.KNP Details (PO Wise)
                rowsElements = dsKNPData.Tables[0].Select("StyleID = '" + guidStyleID + "'");
                // With no KNP rows the PO section is skipped entirely and dictSize stays empty for
                // this style.
                if (rowsElements != null && rowsElements.Length != 0)
                {
                    string strPOID = string.Empty, strKNPElementID = string.Empty;
                    foreach (DataRow drElement in rowsElements)
                    {
                        // A PO change emits a spacer, the PO heading, the PO values (taken from
                        // the PO's first KNP row) and a size header row.
                        if (LANRERIAConvert.ToString(drElement["POID"]) != strPOID)
                        {
                            //PO Main
                            drNew = dtCustom.NewRow();
                            drNew["StyleName"] = dr["StyleName"];
                            dtCustom.Rows.Add(drNew);

                            drNew = dtCustom.NewRow();
                            drNew["StyleName"] = dr["StyleName"];
                            drNew["Col1"] = "PO No";
                            drNew["Col2"] = "PO Qty";
                            drNew["Col3"] = "Extra Cutting(%)";
                            drNew["Col4"] = "Ex Plant Date";
                            drNew["Col5"] = "Destination";
                            drNew["LANRERIARowStyle"] = (int)FontStyle.Bold;
                            drNew["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
                            dtCustom.Rows.Add(drNew);

                            drNew = dtCustom.NewRow();
                            drNew["StyleName"] = dr["StyleName"];
                            drNew["Col1"] = drElement["PONo"];
                            drNew["Col2"] = drElement["DocQty"];
                            drNew["Col3"] = drElement["ExtraTolerencePer"];
                            drNew["Col4"] = drElement["ExPlanDate"];
                            drNew["Col5"] = drElement["Destination"];
                            dtCustom.Rows.Add(drNew);

                            // The size header is built from the rows that share this first row's
                            // element ID and PO, in Sequence order. Sizes S, M and L land in Col2,
                            // Col3 and Col4, and the numbers are stored in dictSize. Col18 and
                            // Col19 are fixed for slit line and table average.
                            DataRow[] rowSizes = dsKNPData.Tables[0].Select("ID = '" + drElement["ID"] + "' And POID = '" + LANRERIAConvert.ToString(drElement["POID"]) + "'");
                            int intSizeCount = 2;
                            // Cleared per PO, so each PO's grid uses only its own first element's
                            // sizes.
                            dictSize.Clear();

                            drNew = dtCustom.NewRow();
                            drNew["StyleName"] = dr["StyleName"];
                            foreach (DataRow drSize in rowSizes)
                            {
                                drNew["Col" + intSizeCount] = drSize["SizeName"];
                                dictSize.Add(LANRERIAConvert.ToString(drSize["SizeName"]), intSizeCount);
                                intSizeCount++;
                            }

                            drNew["Col18"] = "Slit Line";
                            drNew["Col19"] = "Table Avg";

                            drNew["LANRERIARowStyle"] = (int)FontStyle.Bold;
                            drNew["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
                            dtCustom.Rows.Add(drNew);
                        }

                        // A new element row starts when the element ID or the PO changes; the query
                        // orders by style, PO, element and sequence so rows of one element are
                        // adjacent.
                        if (LANRERIAConvert.ToString(drElement["ID"]) != strKNPElementID || LANRERIAConvert.ToString(drElement["POID"]) != strPOID)
                        {
                            drNew = dtCustom.NewRow();
                            drNew["StyleName"] = dr["StyleName"];
                            drNew["Col1"] = drElement["ElementName"];
                            drNew["Col18"] = drElement["SlitLine"];
                            drNew["Col19"] = drElement["Average"];
                            dtCustom.Rows.Add(drNew);
                        }

                        // drNew is still the current element's row (the one just added, or the one
                        // from an earlier iteration of the same element), so each size's
                        // description fills that row under the column its size name maps to.
                        drNew["Col" + dictSize[LANRERIAConvert.ToString(drElement["SizeName"])]] = drElement["Description"];
                        // Both markers are updated after the row is written, so the next iteration
                        // compares against this row's element and PO.
                        strKNPElementID = LANRERIAConvert.ToString(drElement["ID"]);
                        strPOID = LANRERIAConvert.ToString(drElement["POID"]);

                    }
                }

                //5.Style Wise Combo Size Details
                drNew = dtCustom.NewRow();
                drNew["StyleName"] = dr["StyleName"];
                dtCustom.Rows.Add(drNew);

                drNew = dtCustom.NewRow();
                drNew["StyleName"] = dr["StyleName"];
                dtCustom.Rows.Add(drNew);

                // The heading reuses the size columns of the style's last PO, so combo quantities
                // line up under the same Col numbers.
                drNew = dtCustom.NewRow();
                drNew["StyleName"] = dr["StyleName"];
                drNew["Col1"] = "Consolidated Combo/Size Breakup";
                //Sizes
                foreach (string strSizeName in dictSize.Keys)
                {
                    drNew["Col" + dictSize[strSizeName]] = strSizeName;
                }

                drNew["LANRERIARowStyle"] = (int)FontStyle.Bold;
                drNew["LANRERIARowBackColor"] = Color.LightGray.ToArgb();
                dtCustom.Rows.Add(drNew);

                //Combo Wise Size Quantity
                rowsElements = dsComboSize.Tables[0].Select("StyleID = '" + guidStyleID + "'");
                if (rowsElements != null && rowsElements.Length != 0)
                {
                    string strPOColor = string.Empty;
                    foreach (DataRow drElement in rowsElements)
                    {
                        if (LANRERIAConvert.ToString(drElement["Color"]) != strPOColor)
                        {
                            drNew = dtCustom.NewRow();
                            drNew["StyleName"] = dr["StyleName"];
                            drNew["Col1"] = drElement["Color"];
                            dtCustom.Rows.Add(drNew);
                        }
                        if (dictSize.ContainsKey(LANRERIAConvert.ToString(drElement["Size"])))
                        {
                            drNew["Col" + dictSize[LANRERIAConvert.ToString(drElement["Size"])]] = drElement["DocQty"];
                        }

                        strPOColor = LANRERIAConvert.ToString(drElement["Color"]);
                    }
                }

                // Trailing blank row that separates this style block from the next one.
                drNew = dtCustom.NewRow();
                drNew["StyleName"] = dr["StyleName"];
                dtCustom.Rows.Add(drNew);
            }

            // Every table in the dataset is removed, so only dtCustom remains for the report.
            m_dsToModify.Tables.Clear();
            m_dsToModify.Tables.Add(dtCustom);
        }

        /// <summary>
        /// Pivots rows into one group per DetID: a header row listing that DetID's distinct sizes
        /// across S1..Sn, one row per colour with quantities under those columns and a row total,
        /// then a Total row summed per size.
        /// </summary>
        private void Customize_GarBuyerOrderRegister(out string strErrorInfo)
        {
            strErrorInfo = "";
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
            {
                return;
            }

            DataTable dtCustom = new DataTable();
            dtCustom = m_dsToModify.Tables[0].Clone();
            DataRow drGrandTotal = dtCustom.NewRow();

            // The rows it stores are already added to dtCustom; here it serves only to tell
            // whether a DetID's group has been built.
            Dictionary<string, DataRow> dsDetColors = new Dictionary<string, DataRow>();
            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                string strDetID = LANRERIAConvert.ToString(dr["DetID"]);
                if (dsDetColors.ContainsKey(strDetID))
                {
                    continue;
                }

                DataRow[] rowsAllColors = m_dsToModify.Tables[0].Select("DetID = '" + strDetID + "'");
                DataRow drColors = dtCustom.NewRow();
                // The header row copies the first source row of the DetID, then clears Color and
                // puts the label Total in the Total column.
                drColors.ItemArray = dr.ItemArray;
                drColors["Color"] = "";
                drColors["Total"] = "Total";
                dsDetColors.Add(strDetID, drColors);

                DataRow drTotal = dtCustom.NewRow();
                drTotal.ItemArray = dr.ItemArray;
                drTotal["Color"] = "Total";

                Dictionary<string, int> dictColors = new Dictionary<string, int>();
                int intIndex = 1;
                // S numbers follow first appearance. For rows Red/S, Red/M, Blue/S, the DetID gets
                // S1 = S and S2 = M, so the same size always uses the same column within the
                // group.
                foreach (DataRow drColor in rowsAllColors)
                {
                    string strColor = LANRERIAConvert.ToString(drColor["Size"]);
                    if (!dictColors.ContainsKey(strColor))
                    {
                        dictColors.Add(strColor, intIndex);
                        drColors["S" + intIndex] = strColor;
                        intIndex += 1;
                    }

                }

                // Added after the size loop so the header sits above the colour rows, and added
                // before them so it comes first in the table.
                dtCustom.Rows.Add(drColors);

                Dictionary<string, DataRow> dsSizeDetails = new Dictionary<string, DataRow>();

                foreach (DataRow drAllColors in rowsAllColors)
                {
                    string strDetColor = LANRERIAConvert.ToString(drAllColors["Color"]);
                    if (!dsSizeDetails.ContainsKey(strDetColor))
                    {
                        // Each colour row starts as a copy of that colour's first source row, so
                        // other columns keep their source values. Total and the S cells then build
                        // on whatever values were copied.
                        DataRow drDetColor = dtCustom.NewRow();
                        drDetColor.ItemArray = drAllColors.ItemArray;
                        dsSizeDetails.Add(strDetColor, drDetColor);
                        dtCustom.Rows.Add(drDetColor);
                    }

                    string strColumnName = "S" + dictColors[LANRERIAConvert.ToString(drAllColors["Size"])];
                    dsSizeDetails[strDetColor][strColumnName] = drAllColors["DocQty"];
                    dsSizeDetails[strDetColor]["Total"] = LANRERIAConvert.ToDouble(dsSizeDetails[strDetColor]["Total"]) + LANRERIAConvert.ToDouble(drAllColors["DocQty"]);
                    // With empty source Total and S cells, Red S=10, Red M=5 and Blue S=7 give Red
                    // a Total of 15, Blue 7, and the Total row S1 = 17, S2 = 5, Total = 22.
                    // drGrandTotal accumulates the same sums across every DetID.
                    drTotal[strColumnName] = LANRERIAConvert.ToDouble(drTotal[strColumnName]) + LANRERIAConvert.ToDouble(drAllColors["DocQty"]);
                    drTotal["Total"] = LANRERIAConvert.ToDouble(drTotal["Total"]) + LANRERIAConvert.ToDouble(drAllColors["DocQty"]);
                    drGrandTotal[strColumnName] = LANRERIAConvert.ToDouble(drGrandTotal[strColumnName]) + LANRERIAConvert.ToDouble(drAllColors["DocQty"]);
                    drGrandTotal["Total"] = LANRERIAConvert.ToDouble(drGrandTotal["Total"]) + LANRERIAConvert.ToDouble(drAllColors["DocQty"]);
                }

                // Added last, so each DetID group ends with its Total row.
                dtCustom.Rows.Add(drTotal);
            }

            // Only the first table is replaced, and any other tables in the dataset stay in place.
            m_dsToModify.Tables.Remove(m_dsToModify.Tables[0]);
            m_dsToModify.Tables.Add(dtCustom);
        }

        /// <summary>
        /// Fills ColorName, ShadeName and SizeName on each style row in place, using a mapping
        /// table loaded once for all styles.
        /// </summary>
        private void Customize_GarStyleRegister(out string strErrorInfo)
        {
            strErrorInfo = "";
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
            {
                return;
            }

            //Get ColorName + Shades + SizeName
            DataSet dsMapCommon = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMapCommon_ForStyle, m_apiData.db_name, null, true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsMapCommon))
            {
                return;
            }

            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                DataRow[] rowsMapCommon = dsMapCommon.Tables[0].Select("ID1 = '" + dr["StyleID"] + "'");
                // Styles with no mapping rows keep their existing ColorName, ShadeName and
                // SizeName values.
                if (rowsMapCommon == null || rowsMapCommon.Length == 0)
                {
                    continue;
                }

                string strColors = string.Empty, strShades = string.Empty, strSizes = string.Empty;
                // Names are appended in the mapping rows' order, each followed by ", ", so Red
                // then Blue gives "Red, Blue, " with the trailing separator kept. Rows of any
                // other Type are ignored.
                foreach (DataRow drMapCommon in rowsMapCommon)
                {
                    if (LANRERIAConvert.ToInt32(drMapCommon["Type"]) == (int)LANRERIAMappingType.MapStyleColor)
                    {
                        strColors += LANRERIAConvert.ToString(drMapCommon["Name"]) + ", ";
                    }
                    else if (LANRERIAConvert.ToInt32(drMapCommon["Type"]) == (int)LANRERIAMappingType.MapStyleShade)
                    {
                        strShades += LANRERIAConvert.ToString(drMapCommon["Name"]) + ", ";
                    }
                    else if (LANRERIAConvert.ToInt32(drMapCommon["Type"]) == (int)LANRERIAMappingType.MapSeqAllcomm)
                    {
                        strSizes += LANRERIAConvert.ToString(drMapCommon["Name"]) + ", ";
                    }
                }

                dr["ColorName"] = strColors;
                dr["ShadeName"] = strShades;
                dr["SizeName"] = strSizes;
            }
        }

        private void Customize_KeyRatioAnalysis(out string strErrorInfo)
        {
            strErrorInfo = "";
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
            {
                return;
            }

            // Each row's Calculation text is evaluated on its own; the first error stops the loop,
            // leaving earlier rows updated and later rows unchanged.
            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                dr["Value"] = GetKeyRatioAnalysisValue(LANRERIAConvert.ToString(dr["Calculation"]), out strErrorInfo);
                if(!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Turns a formula string into a value: each known component code found in it is priced by
        /// a ledger query, and StringEvaluation evaluates the formula with those values. Blank
        /// formulas give 0 without any query.
        /// </summary>
        private double GetKeyRatioAnalysisValue(string calculation, out string strErrorInfo)
        {
            strErrorInfo = "";
            if (string.IsNullOrWhiteSpace(calculation))
            {
                return 0;
            }

            List<string> keys = new List<string>();
            Dictionary<string, FCAKRAComponent> dictComp = new Dictionary<string, FCAKRAComponent>();

            dictComp.Add("GP", FCAKRAComponent.GrossProfit);
            dictComp.Add("NS", FCAKRAComponent.NetSales);
            dictComp.Add("CG", FCAKRAComponent.COGS);
            dictComp.Add("OI", FCAKRAComponent.OtherIncome);
            dictComp.Add("NP", FCAKRAComponent.NetProfit);
            dictComp.Add("NI", FCAKRAComponent.NetIncome);
            dictComp.Add("SE", FCAKRAComponent.ShareholdersEquity);
            dictComp.Add("TAS", FCAKRAComponent.TotalAssets);
            dictComp.Add("EQ", FCAKRAComponent.Equity);
            dictComp.Add("FA", FCAKRAComponent.FixedAssets);
            dictComp.Add("WC", FCAKRAComponent.WorkingCapital);
            dictComp.Add("EB", FCAKRAComponent.EBIT);
            dictComp.Add("IC", FCAKRAComponent.InterestCover);
            dictComp.Add("NIE", FCAKRAComponent.NIE);
            dictComp.Add("RV", FCAKRAComponent.ReceivalVelocity);

            dictComp.Add("ND", FCAKRAComponent.NetDebt);
            dictComp.Add("CA", FCAKRAComponent.CurrentAssets);
            dictComp.Add("CL", FCAKRAComponent.CurrentLiability);
            dictComp.Add("INV", FCAKRAComponent.InventoriesTotal);
            dictComp.Add("PP", FCAKRAComponent.PlantandProperties);
            dictComp.Add("CMS", FCAKRAComponent.CustomersMoniesSecured);
            dictComp.Add("OC", FCAKRAComponent.OperatingCash);
            dictComp.Add("TD", FCAKRAComponent.TotalDebt);
            dictComp.Add("AR", FCAKRAComponent.AccountsReceivables);

            dictComp.Add("PUR", FCAKRAComponent.Purchase);
            dictComp.Add("TLB", FCAKRAComponent.TotalLiabilityPercentOFShareholderEquity);

            // After Sort the keys are walked from the end, in reverse alphabetical order, so for
            // example NIE is looked up before NI and TLB before TD.
            foreach (string key in dictComp.Keys)
            {
                keys.Add(key);
            }

            keys.Sort();
            Dictionary<string, double> dictKeyValue = new Dictionary<string, double>();
            for(int intIndex = keys.Count - 1; intIndex >= 0 ; intIndex--)
            {
                // Contains is a plain substring test, so a formula that uses NIE also matches NI,
                // and both components are queried and added to dictKeyValue.
                if(!calculation.Contains(keys[intIndex]))
                {
                    continue;
                }

                FCAKRAComponent comp = dictComp[keys[intIndex]];
                // Each matching component runs its own set of database queries, once per report
                // row, with no reuse between rows.
                double dblValue = GetKeyRatioAnalysisValue(comp, out strErrorInfo);
                if(!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return 0;
                }

                dictKeyValue.Add(keys[intIndex], dblValue);

            }

            return LANRERIAConvert.ToDouble(StringEvaluation(calculation, dictKeyValue, out strErrorInfo));
        }

        /// <summary>
        /// Prices one component as a summed ledger amount up to the ToDate parameter. The branch
        /// and division filters come from the report parameters, and the sum expression and ledger
        /// scope come from the component's mapping row.
        /// </summary>
        private double GetKeyRatioAnalysisValue(FCAKRAComponent comp, out string strErrorInfo)
        {
            // The enum's GetHashCode is sent as the component type, and the same value is inlined
            // into the ledger mapping filters below, so both lookups use one key. An empty mapping
            // returns 0 with no error.
            DataSet dsMapping = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayKRALedgerMapping, m_apiData.db_name, new object[] { comp.GetHashCode() }, true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return 0;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsMapping))
            {
                return 0;
            }

            DateTime datTo = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ToDate));
            LANRERIADataReportParameterInfo paramBranch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Parameter_Branch2);
            LANRERIADataReportParameterInfo paramDivision = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Parameter_Division);
            string[] strTable = null;
            List<string> lstParam = new List<string>();
            int index = 0;

            string strCondition = " And TM.VDate <= LANRERIA_QUERY_FORMATDATE(" + datTo + ") ";
            // Selecting exactly as many branches as the company's BranchCount adds no branch
            // filter; any other count limits rows to the chosen branch IDs.
            if (paramBranch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strCondition += " And TM.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(paramBranch.Value, ref index, lstParam) + ") ";
            }
            // The division filter applies only when the division parameter is visible.
            if (paramDivision.Visible)
            {
                strCondition += " And TM.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(paramDivision.Value, ref index, lstParam) + ") ";
            }

            // Only the first mapping row decides the sum expression and the ledger level.
            DataRow drMapping = dsMapping.Tables[0].Rows[0];
            string extraTable = string.Empty;
            string strGroupSumCase = string.Empty;
            // Closing functions net amounts: rows with DebitCredit 0 add and others subtract for
            // Closing_Debit, the reverse for Closing_Credit. Total functions sum only one side.
            // Outstanding_Order returns 0 without running a query, and any other function leaves
            // the sum expression empty.
            if (LANRERIAConvert.ToInt32(drMapping["KRAFunction"]) == (int)FCAKRAFunction.Closing_Debit)
            {
                strGroupSumCase = " Sum(Case When DebitCredit = 0 then Amount Else -Amount End) ";
            }
            else if (LANRERIAConvert.ToInt32(drMapping["KRAFunction"]) == (int)FCAKRAFunction.Closing_Credit)
            {
                strGroupSumCase = " Sum(Case When DebitCredit = 1 then Amount Else -Amount End) ";
            }
            else if (LANRERIAConvert.ToInt32(drMapping["KRAFunction"]) == (int)FCAKRAFunction.Total_Debit)
            {
                strGroupSumCase = " Sum(Case When DebitCredit = 0 then Amount Else 0 End) ";
            }
            else if (LANRERIAConvert.ToInt32(drMapping["KRAFunction"]) == (int)FCAKRAFunction.Total_Credit)
            {
                strGroupSumCase = " Sum(Case When DebitCredit = 1 then Amount Else 0 End) ";
            }
            else if (LANRERIAConvert.ToInt32(drMapping["KRAFunction"]) == (int)FCAKRAFunction.Outstanding_Order)
            {
                return 0;
            }

            // At group level a recursive LedgerGroup CTE starts from the group IDs mapped to this
            // component and keeps adding the IDs of ledgers whose GLGroupID is already in the set;
            // GLID is then matched against the whole set. At other levels GLID is matched directly
            // against the mapped ledger IDs.
            if (LANRERIAConvert.ToInt32(drMapping["KRALevel"]) == (int)FCAKRALevel.Group_KRA_Level)
            {
                extraTable = " With LedgerGroup (ID) As " +
                             " (SELECT a.ID FROM MstLedgerGroup  a LEFT OUTER JOIN MstLedgerGroup AS Parent ON a.ParentID = Parent.ID " +
                             " Where a.ID IN (Select LedgerID From MstKeyRatioLedgerMapping Where ComponentType = " + comp.GetHashCode() + ")" +
                             " Union All " +
                             "   (SELECT  a.ID  FROM MstLedger AS a " +
                             "   INNER JOIN MstLedgerGroup AS b ON a.GLGroupID = b.ID  INNER JOIN LedgerGroup AS c ON a.GLGroupID = c.ID)) ";
                strCondition += " And GLID IN (Select ID from LedgerGroup) ";
            }
            else
            {
                strCondition += " And GLID IN (Select LedgerID From MstKeyRatioLedgerMapping Where ComponentType = " + comp.GetHashCode() + ")";
            }

            string strGetQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectKeyRatioValue, out strTable, extraTable, strGroupSumCase, strCondition);
            DataSet dsKRAData = LANRERIAWebDataUtility.GetData(strGetQuery, m_apiData.db_name, lstParam.ToArray(), true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return 0;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsKRAData))
            {
                return 0;
            }

            // The component's value is the Amount of the first result row; an empty result returns
            // 0 instead.
            return LANRERIAConvert.ToDouble(dsKRAData.Tables[0].Rows[0]["Amount"]);
        }
    }
}
