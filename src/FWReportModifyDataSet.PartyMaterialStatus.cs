/*
 * Reworks a loaded report DataSet after it is fetched, with one Customize_ method per report kind,
 * each working on table 0 of the shared m_dsToModify field, except Customize_PL_Garmero, which
 * takes its DataSet by ref. Some methods recompute values in place row by row: purchase-planning
 * quantities, GSTR1 running totals, voucher prefix and suffix text, and leave balances. Others
 * rebuild the table by copying it, clearing its rows and adding rows back in a new shape, either
 * as an indented ledger tree or as a pivot that spreads related vouchers across columns.
 * Customize_ChildPartPurchasePlanning is the only one that reads filter parameters from m_Filter
 * and queries the database named by m_apiData.db_name. It reports a failed query through its out
 * error string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;


namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        #region " Methods "

        #region " Customization Methods "

        #region " ChildPartPurchasePlanning "

        /// <summary>
        /// Fills MinimumLevel, ReorderLevel, ReqQty, StockInHand, InProduction and NetReq on every
        /// row of table 0. For two report IDs it derives each raw material's sales per day from a
        /// sales query. Otherwise it uses the row's own SalesPerDay column. If the query reports an
        /// error, the method returns before any row is changed.
        /// </summary>
        private void Customize_ChildPartPurchasePlanning(out string strErrorInfo)
        {
            // Starts empty so callers can test it with IsNullOrWhiteSpace; only the GetData call
            // below can fill it.
            strErrorInfo = "";

            DataSet dsSales = null;
            Boolean blnSales = false;
            LANRERIADataReportParameterInfo PInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ptrSalesSPanXDays);
            // The sales span in days serves twice in the query: as the divisor that turns summed
            // quantity into a per-day rate, and as the length of the date window ending at
            // CurDate.
            Int32 intDays = LANRERIAConvert.ToInt32(PInfo.Value);
            PInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ptrReOrderSalesCoveragePeriod);
            Int32 intReOrderSalesCoveragePeriod = LANRERIAConvert.ToInt32(PInfo.Value);
            DateTime CurDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ptrFilterDate));


            // Default raw-material procurement type for the sales query; one of the two report IDs
            // below switches it to own manufacturing.
            LANRERIAItemProcurementType ItemRMProcurementType = LANRERIAItemProcurementType.eExternalVendorMachining;
            LANRERIADataReportParameterInfo ptrDivision = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ptrDivision);
            LANRERIADataReportParameterInfo ptrFin = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ptrFin);

            // Only these two report IDs run the sales query; for any other report blnSales stays
            // false and the loop falls back to each row's SalesPerDay.
            if (m_ReportID == LANRERIAConvert.ToGuid("b513ad4a-50e1-4f5a-9844-f413596d355f") || m_ReportID == LANRERIAConvert.ToGuid("4927cdc5-0ee5-4420-aae3-8e6f68cfc81f")) // JIT Planning And Order List
            {
                string[] arstrFullTextIndexKeyWords = null;

                // Lst and CntP are shared by both CommaSeperatedIDs calls, and Lst is later handed
                // to GetData as the parameter array, so both filters must build into the same
                // list.
                List<string> Lst = new List<string>();

                String sql_cond = string.Empty;
                int CntP = 0;

                // Division filtering applies only when that parameter is visible, and
                // finished-item filtering applies only when its list state is not eNone.
                if (ptrDivision.Visible)
                {
                    sql_cond = sql_cond + " And MstDivision.ID IN (" + FCADBQueries.CommaSeperatedIDs(ptrDivision.Value, ref CntP, Lst) + ") ";
                }
                if (ptrFin.ListState != LANRERIADataReportListStateEnum.eNone)
                {
                    sql_cond = sql_cond + " And MstFinItem.ID IN (" + FCADBQueries.CommaSeperatedIDs(ptrFin.Value, ref CntP, Lst) + ") ";
                }

                // From here the per-row loop takes SalesPerDay from dsSales instead of from the
                // row.
                blnSales = true;
                if (m_ReportID == LANRERIAConvert.ToGuid("b513ad4a-50e1-4f5a-9844-f413596d355f"))
                {
                    ItemRMProcurementType = LANRERIAItemProcurementType.eOwnManufacturing;
                }

                // The inner query maps each sold item to its finished-goods BOM and then to the
                // raw-material BOM lines that share its MasterItemID. It scales the sale as
                // RM.Quantity / FIN.Quantity × StockQty, using a divisor of 1 when FIN.Quantity is
                // 0. For example, 2 of a material per 4 finished units and 10 sold give 5. The
                // outer query sums this per material, sub-item and unit and divides by intDays, so
                // 5 over 30 days is about 0.167 a day. A null ProcurementType counts as 0 in both
                // item checks.
                String strSql = @" Select A.RMItemID, A.RMSubItemID, A.RMUnitID, A.RMUnitName, " +
                                @" (Sum(CPSalesQty)  / Cast(" + intDays + @" as Float)) as SalesPerDay  " +
                                @" From  (Select RM.ItemID as RMItemID, RM.SubItemID as RMSubItemID, RM.UnitID as RMUnitID, MstRMUnit.Name as RMUnitName, " +
                                @" ((RM.Quantity / (Case When FIN.Quantity <> 0 then FIN.Quantity Else 1 End)) * BI.StockQty) as CPSalesQty " +
                                @" From EtBillFileItems BI " +
                                @" LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID " +
                                @" LEFT OUTER JOIN MstDivision ON MstDivision.ID = BI.DivisionID " +
                                @" LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID " +
                                @" LEFT OUTER JOIN MstItemBillOfMaterial FIN ON (FIN.MasterType = " + LANRERIAMenuMaster.eItemMaster.GetHashCode() + " And FIN.Type = " + BOMType.eFinishGoods.GetHashCode() + " And FIN.ItemID = BI.ItemID) " +
                                @" LEFT OUTER JOIN MstItem MstFinItem ON MstFinItem.ID = FIN.ItemID " +
                                @" LEFT OUTER JOIN MstItemSub MstFinSubItem ON MstFinSubItem.ID = FIN.SubItemID " +
                                @" LEFT OUTER JOIN MstItemSubGroup MstFinSubGroup ON MstFinSubGroup.ID = MstFinItem.SubGroupID " +
                                @" LEFT OUTER JOIN MstItemGroup MstFinGroup ON MstFinGroup.ID = MstFinSubGroup.GroupID " +
                                @" LEFT OUTER JOIN MstItemBillOfMaterial RM ON (RM.MasterItemID = FIN.MasterItemID And RM.Type = " + BOMType.eRaw.GetHashCode() + ") " +
                                @" LEFT OUTER JOIN MstItem MstRMItem ON MstRMItem.ID = RM.ItemID " +
                                @" LEFT OUTER JOIN MstItemSub MstRMSubItem ON MstRMSubItem.ID = RM.SubItemID " +
                                @" LEFT OUTER JOIN MstItemUnit MstRMUnit ON MstRMUnit.ID = RM.UnitID " +
                                @" LEFT OUTER JOIN MstItemSubGroup MstRMSubGroup ON MstRMSubGroup.ID = MstRMItem.SubGroupID " +
                                @" LEFT OUTER JOIN MstItemGroup MstRMGroup ON MstRMGroup.ID = MstRMSubGroup.GroupID " +
                                @" Where B.VType IN (22, 25)" +
                                @" And B.VDate <= Convert(DateTime, '" + CurDate + "', 103)  And B.Vdate >= dateAdd(d, -" + intDays + ", Convert(DateTime, '" + CurDate + "', 103)) " +
                                @" And FIN.ID IS NOT NULL " +
                                @" And ISNULL(MstFinItem.ProcurementType,0) = " + LANRERIAItemProcurementType.eOwnManufacturing.GetHashCode() + @" " +
                                @" And ISNULL(MstRMItem.ProcurementType,0) = " + ItemRMProcurementType.GetHashCode() +
                                sql_cond + ") As A " +
                                " Where 1=1 " +
                                " Group By A.RMItemID, A.RMSubItemID, A.RMUnitID, A.RMUnitName ";

                strSql = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arstrFullTextIndexKeyWords, strSql);

                // Runs the built query against the report's database with the collected parameter
                // values; an error message ends the method with every row left as it was.
                dsSales = LANRERIAWebDataUtility.GetData(strSql, m_apiData.db_name, Lst.ToArray(), true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                { return; }
            }

            foreach (DataRow rowParty in m_dsToModify.Tables[0].Rows)
            {
                if (blnSales)
                {
                    if (dsSales != null)
                    {
                        // Matches on material and sub-item. A null sub-item in the sales data is
                        // compared as Guid.Empty, and the row's value goes through ToGuid, so rows
                        // with no sub-item can still match. Only the first match is used, and a
                        // row with no match keeps its existing MinimumLevel and ReorderLevel.
                        DataRow[] drows = dsSales.Tables[0].Select("RMItemID = '" + rowParty["RMItemID"] + "' And ISNULL(RMSubItemID,'" + Guid.Empty + "') = '" + LANRERIAConvert.ToGuid(rowParty["RMSubItemID"]) + "'");
                        if (drows != null && drows.Length > 0)
                        {
                            // MinimumLevel covers the lead time and ReorderLevel covers the
                            // coverage period. For example, 0.167 a day with a 12-day lead time
                            // gives about 2, and with a 30-day coverage period gives about 5, each
                            // passed through ToLANRERIARound.
                            rowParty["MinimumLevel"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(drows[0]["SalesPerDay"]) * LANRERIAConvert.ToDouble(rowParty["DefaultLeadTime"]));
                            rowParty["ReorderLevel"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(drows[0]["SalesPerDay"]) * intReOrderSalesCoveragePeriod);
                        }
                    }
                }
                else
                {
                    rowParty["MinimumLevel"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(rowParty["SalesPerDay"]) * LANRERIAConvert.ToDouble(rowParty["DefaultLeadTime"]));
                    rowParty["ReorderLevel"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(rowParty["SalesPerDay"]) * intReOrderSalesCoveragePeriod);
                }
                // PendingSO is written only when the report's table has that column, so this
                // method also serves layouts without it.
                if (m_dsToModify.Tables[0].Columns.Contains("PendingSO"))
                {
                    rowParty["PendingSO"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(rowParty["PendingOrder"]));
                }
                // ReqQty is left unrounded. It adds pending orders to both stock levels just set
                // above, so it must come after them: 10 pending + 2 + 5 gives 17.
                rowParty["ReqQty"] = LANRERIAConvert.ToDouble(rowParty["PendingOrder"]) + LANRERIAConvert.ToDouble(rowParty["MinimumLevel"]) + LANRERIAConvert.ToDouble(rowParty["ReorderLevel"]);
                rowParty["StockInHand"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(rowParty["StockInHand"]));
                // Force-closed quantity is taken out of InProduction before NetReq reads it.
                rowParty["InProduction"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(rowParty["InProduction"]) - LANRERIAConvert.ToDouble(rowParty["ForceClose"]));
                // NetReq uses the rounded StockInHand and the reduced InProduction from the two
                // lines above. For example, 17 − 6 − 4 gives 7, and the result can go negative
                // when stock exceeds the requirement.
                rowParty["NetReq"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(rowParty["ReqQty"]) - LANRERIAConvert.ToDouble(rowParty["StockInHand"]) - LANRERIAConvert.ToDouble(rowParty["InProduction"]));
            }
        }

        #endregion

        #region " TrialBalanceForGridCase "

        /// <summary>
        /// Rebuilds table 0 by passing AddChildTree the emptied table as target, a copy of its
        /// former rows as source, empty starting values, and the six opening, during and closing
        /// amount columns.
        /// </summary>
        private void Customize_TrialBalanceForGridCase()
        {
            // The copy must be taken before Rows.Clear, since it is the only remaining source of
            // the original rows.
            DataTable dtCopy = m_dsToModify.Tables[0].Copy();
            m_dsToModify.Tables[0].Rows.Clear();
            AddChildTree(m_dsToModify.Tables[0], dtCopy, "", "", new List<string>() { "OpeningDrAmount", "OpeningCrAmount", "DurDrAmount", "DurCrAmount", "ClosingDrAmount", "ClosingCrAmount" });
        }

        #endregion

        #region " Customize_PL_Garmero "

        /// <summary>
        /// Reorders the rows of table 0 depth-first under their parentid links, indents each Ledger
        /// by depth and flags groups in a new IsGroup column. Each root row's listed columns are
        /// then replaced with totals rolled up from its leaf rows. Every name in lstMonth must
        /// exist as a column, since the DataRow indexer throws for an unknown column.
        /// </summary>
        private void Customize_PL_Garmero(ref DataSet ds)
        {
            // A DataSet that IsNotValidDataSet rejects is returned untouched, without the IsGroup
            // column.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            { return; }
            // The column is added before Copy so dtCopy has the same schema, which lets ItemArray
            // be copied row to row in Customize_PL_Garmero_AddChild.
            ds.Tables[0].Columns.Add("IsGroup");


            DataTable dtCopy = ds.Tables[0].Copy();
            ds.Tables[0].Rows.Clear();
            // Starts from an empty ParentID and no indent, so the top-level rows come first, each
            // followed by its descendants.
            Customize_PL_Garmero_AddChild(dtCopy, ref ds, "", "");

            List<string> lstMonth = new List<string>() { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December", "1", "2", "3", "4", "2019" };

            // Root rows are those whose parentid is null or Guid.Empty.
            DataRow[] rowsParent = ds.Tables[0].Select("ISNULL(parentid, '" + Guid.Empty + "') = '" + Guid.Empty + "'");
            foreach (DataRow rowParent in rowsParent)
            {
                foreach (String Mon in lstMonth)
                {
                    // The recursive call also overwrites every intermediate group row's value for
                    // this column with its own subtotal along the way.
                    rowParent[Mon] = Customize_PL_Garmero_GetChildTotal(ref ds, rowParent, LANRERIAConvert.ToString(rowParent["id"]), Mon);
                }
            }
        }

        #region " Customize_PL_Garmero_GetChildTotal "

        /// <summary>
        /// Returns a row's value for one column rolled up from the leaves beneath it. A row with no
        /// children returns its own value. A row with children writes each child's recursive total
        /// into that child and returns their sum, dropping its own value. For example, a root with
        /// a leaf of 100 and a group holding leaves of 30 and 20 gets the group set to 50 and
        /// returns 150.
        /// </summary>
        private double Customize_PL_Garmero_GetChildTotal(ref DataSet ds, DataRow CurRow, String ParentID, String col)
        {

            DataRow[] rowsChild = ds.Tables[0].Select("ISNULL(parentid, '" + Guid.Empty + "') = '" + LANRERIAConvert.ToGuid(ParentID) + "'");
            if (rowsChild == null || rowsChild.Length == 0)
            { return LANRERIAConvert.ToDouble(CurRow[col]); }

            double intSoJobQty = 0;
            foreach (DataRow rowChild in rowsChild)
            {
                rowChild[col] = Customize_PL_Garmero_GetChildTotal(ref ds, rowChild, LANRERIAConvert.ToString(rowChild["id"]), col);
                intSoJobQty = intSoJobQty + LANRERIAConvert.ToDouble(rowChild[col]);
            }
            return intSoJobQty;
        }

        #endregion

        #region " Customize_PL_Garmero_AddChild "

        /// <summary>
        /// Appends each child of ParentID from dtCopy to ds, then recurses into that child with
        /// four more spaces of indent, so a row two levels down gets an eight-space Ledger prefix.
        /// It returns the children found, or null when there are none, which is how the caller
        /// decides IsGroup.
        /// </summary>
        private DataRow[] Customize_PL_Garmero_AddChild(DataTable dtCopy, ref DataSet ds, String ParentID, String Level)
        {

            DataRow[] rowsChild = dtCopy.Select("ISNULL(parentid, '" + Guid.Empty + "') = '" + LANRERIAConvert.ToGuid(ParentID) + "'");
            if (rowsChild == null || rowsChild.Length == 0)
            { return null; }

            foreach (DataRow row in rowsChild)
            {
                DataRow rowNew = ds.Tables[0].NewRow();
                rowNew.ItemArray = row.ItemArray;
                rowNew["Ledger"] = Level + LANRERIAConvert.ToString(row["Ledger"]);
                // The row is added before the recursion, so each parent appears above its own
                // descendants in the rebuilt table.
                ds.Tables[0].Rows.Add(rowNew);

                DataRow[] rowChilds = Customize_PL_Garmero_AddChild(dtCopy, ref ds, LANRERIAConvert.ToString(row["id"]), Level + "    ");
                if (rowChilds == null)
                { rowNew["IsGroup"] = 0; }
                else
                { rowNew["IsGroup"] = 1; }
            }
            return rowsChild;
        }

        #endregion
        #endregion

        #region " GSTR1 "

        /// <summary>
        /// Walks the rows in table order, keeping signed running sums of six amount columns. Rows
        /// typed as credit or debit notes count as negative, and HSN/SAC Summary rows are skipped
        /// entirely. Each Total row receives the sums since the previous Total, including its own
        /// values, and the sums then restart. For example, an invoice with taxable 1000, a credit
        /// note of 200 and a Total row holding 0 leave 800 on the Total row.
        /// </summary>
        private void Customize_GSTR1()
        {
            double Taxable = 0;
            double amount = 0;
            double TaxAmount = 0;
            double igst_TaxAmount = 0;
            double cgst_TaxAmount = 0;
            double sgst_TaxAmount = 0;

            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                string Type = LANRERIAConvert.ToString(dr["Type"]);
                if (Type == "HSN/SAC Summary")
                {
                }
                else
                {
                    int Sign = (Type == "Credit/Debit Note" || Type == "Credit/Debit Note Unregister") ? -1 : 1;
                    Taxable += Sign * LANRERIAConvert.ToDouble(dr["taxable"]);
                    amount += Sign * LANRERIAConvert.ToDouble(dr["amount"]);
                    TaxAmount += Sign * LANRERIAConvert.ToDouble(dr["TaxAmount"]);
                    igst_TaxAmount += Sign * LANRERIAConvert.ToDouble(dr["igst_TaxAmount"]);
                    cgst_TaxAmount += Sign * LANRERIAConvert.ToDouble(dr["cgst_TaxAmount"]);
                    sgst_TaxAmount += Sign * LANRERIAConvert.ToDouble(dr["sgst_TaxAmount"]);

                    if (Type == "Total")
                    {
                        dr["taxable"] = Taxable;
                        dr["amount"] = amount;
                        dr["TaxAmount"] = TaxAmount;
                        dr["igst_TaxAmount"] = igst_TaxAmount;
                        dr["cgst_TaxAmount"] = cgst_TaxAmount;
                        dr["sgst_TaxAmount"] = sgst_TaxAmount;
                        Taxable = 0;
                        amount = 0;
                        TaxAmount = 0;
                        igst_TaxAmount = 0;
                        cgst_TaxAmount = 0;
                        sgst_TaxAmount = 0;
                    }
                }
            }
        }

        #endregion

        #region " Customize_VoucherConfigurationRegister "

        /// <summary>
        /// Expands the packed ValuePrefix and ValueSuffix strings into four display columns each,
        /// with one line per entry. Each ';'-separated entry is split on ','. The first field goes
        /// to Value, the second is cast to LANRERIAPrefixDependency for Component, the third is
        /// cast to LANRERIANameStyle for NameStyle, and the fourth goes to Characters, each
        /// followed by a newline. An entry with fewer fields adds nothing to the later columns, and
        /// an empty packed string still appends one newline to Value.
        /// </summary>
        void Customize_VoucherConfigurationRegister()
        {
            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                for (int i = 1; i <= 2; i++)
                {
                    // The loop variable picks the column family, so the same parsing runs once for
                    // Prefix and once for Suffix.
                    string VType = (i == 1 ? "Prefix" : "Suffix");
                    string strValue = LANRERIAConvert.ToString(dr["Value" + VType]);
                    string[] intValue = strValue.Split(";".ToCharArray());
                    foreach (string s in intValue)
                    {
                        string[] ss = s.Split(",".ToCharArray());
                        if (ss.Length > 0)
                            dr[VType + "Value"] = LANRERIAConvert.ToString(dr[VType + "Value"]) + ss[0] + Environment.NewLine;
                        if (ss.Length > 1)
                            dr[VType + "Component"] = LANRERIAConvert.ToString(dr[VType + "Component"]) + (LANRERIAPrefixDependency)LANRERIAConvert.ToInt32(ss[1]) + Environment.NewLine;
                        if (ss.Length > 2)
                            dr[VType + "NameStyle"] = LANRERIAConvert.ToString(dr[VType + "NameStyle"]) + (LANRERIANameStyle)LANRERIAConvert.ToInt32(ss[2]) + Environment.NewLine;
                        if (ss.Length > 3)
                            dr[VType + "Characters"] = LANRERIAConvert.ToString(dr[VType + "Characters"]) + ss[3] + Environment.NewLine;

                    }
                }
            }
        }

        #endregion

        #region " ProductionOrder "

        #region " Customize_PartyMaterialStatus_OrderWise "

        /// <summary>
        /// Rebuilds table 0 with one or more rows per customer sales order. For each category of
        /// voucher sharing the order's SOID, the n-th voucher is written into that category's
        /// columns on the n-th row of that order. A new copy of the order row is added whenever a
        /// category has more vouchers than the order has rows so far. An order ends up with as many
        /// rows as its largest category, and at least one. For example, 3 receipts and 1 job card
        /// give 3 rows, with the job card only on the first.
        /// </summary>
        private void Customize_PartyMaterialStatus_OrderWise()
        {
            DataTable dtCopy = m_dsToModify.Tables[0].Copy();
            m_dsToModify.Tables[0].Rows.Clear();

            DataRow[] rowsSOs = dtCopy.Select("VType = " + LANRERIAMenuMaster.eCustomerSalesOrder.GetHashCode());
            // Without any sales order rows the table is left empty, because it was cleared above.
            if (rowsSOs == null || rowsSOs.Length == 0)
            { return; }

            DataRow rowNew = null;
            foreach (DataRow rowSO in rowsSOs)
            {
                rowNew = m_dsToModify.Tables[0].NewRow();
                m_dsToModify.Tables[0].Rows.Add(rowNew);
                rowNew.ItemArray = rowSO.ItemArray;

                // Holds the output rows of the current order in creation order; every category
                // below indexes into it, so the same list must be shared by all of them.
                List<DataRow> rowsAddNewRow = new List<DataRow>();
                rowsAddNewRow.Add(rowNew);

                #region " RM Receipt "

                // All rows sharing this order's SOID, copied once so each category below filters
                // this smaller table.
                DataTable dtTempRecVouchers = dtCopy.Select("SOID = '" + LANRERIAConvert.ToGuid(rowSO["SOID"]) + "'").CopyToDataTable();

                DataRow[] rowRecs = dtTempRecVouchers.Select("VType = " + LANRERIAMenuMaster.eJobOutward.GetHashCode() + " OR VType = " + LANRERIAMenuMaster.eSalesInvoice.GetHashCode() + " ");
                if (rowRecs != null && rowRecs.Length > 0)
                {
                    // Cntr is 1-based and restarts in every category, so each category's first
                    // voucher always lands on the order's first row.
                    Int32 Cntr = 1;
                    foreach (DataRow rowRec in rowRecs)
                    {
                        if (Cntr <= rowsAddNewRow.Count)
                        { rowNew = rowsAddNewRow[Cntr - 1]; }
                        else
                        {
                            rowNew = m_dsToModify.Tables[0].NewRow();
                            m_dsToModify.Tables[0].Rows.Add(rowNew);
                            rowNew.ItemArray = rowSO.ItemArray;
                            rowsAddNewRow.Add(rowNew);
                        }
                        rowNew["RecNo"] = rowRec["CombinedVNo"];
                        rowNew["RecDate"] = rowRec["VDate"];
                        rowNew["RecParty"] = rowRec["PartyName"];
                        rowNew["RecItem"] = rowRec["Item"];
                        rowNew["RecSubDet1"] = rowRec["SubDet1"];
                        rowNew["RecSubDet2"] = rowRec["SubDet2"];
                        rowNew["RecQty"] = rowRec["Qty"];

                        Cntr = Cntr + 1;
                    }
                }


                #endregion

                #region " RM Issue Back "

                DataRow[] rowIssBacks = dtTempRecVouchers.Select("VType = " + LANRERIAMenuMaster.eSubconMaterialIssueReceiptBack.GetHashCode() + @" ");
                if (rowIssBacks != null && rowIssBacks.Length > 0)
                {
                    Int32 Cntr = 1;
                    foreach (DataRow rowIssBack in rowIssBacks)
                    {
                        if (Cntr <= rowsAddNewRow.Count)
                        { rowNew = rowsAddNewRow[Cntr - 1]; }
                        else
                        {
                            rowNew = m_dsToModify.Tables[0].NewRow();
                            m_dsToModify.Tables[0].Rows.Add(rowNew);
                            rowNew.ItemArray = rowSO.ItemArray;
                            rowsAddNewRow.Add(rowNew);
                        }
                        rowNew["IssBackNo"] = rowIssBack["CombinedVNo"];
                        rowNew["IssBackDate"] = rowIssBack["VDate"];
                        rowNew["IssBackItem"] = rowIssBack["Item"];
                        rowNew["IssBackSubDet1"] = rowIssBack["SubDet1"];
                        rowNew["IssBackSubDet2"] = rowIssBack["SubDet2"];
                        rowNew["IssBackQty"] = rowIssBack["Qty"];

                        Cntr = Cntr + 1;
                    }
                }

                #endregion

                #region " SRN Cons "

                // SubType 0 and SubType 1 of the same voucher type are split into the SRN Cons and
                // SRN Fin column groups.
                DataRow[] rowSRNCons = dtTempRecVouchers.Select("VType = " + LANRERIAMenuMaster.eSubconMaterialIssueReceipt.GetHashCode() + " And SubType = 0 ");
                if (rowSRNCons != null && rowSRNCons.Length > 0)
                {
                    Int32 Cntr = 1;
                    foreach (DataRow rowRec in rowSRNCons)
                    {
                        if (Cntr <= rowsAddNewRow.Count)
                        { rowNew = rowsAddNewRow[Cntr - 1]; }
                        else
                        {
                            rowNew = m_dsToModify.Tables[0].NewRow();
                            m_dsToModify.Tables[0].Rows.Add(rowNew);
                            rowNew.ItemArray = rowSO.ItemArray;
                            rowsAddNewRow.Add(rowNew);
                        }
                        rowNew["SRNConsNo"] = rowRec["CombinedVNo"];
                        rowNew["SRNConsDate"] = rowRec["VDate"];
                        rowNew["SRNConsParty"] = rowRec["PartyName"];
                        rowNew["SRNConsItem"] = rowRec["Item"];
                        rowNew["SRNConsSubDet1"] = rowRec["SubDet1"];
                        rowNew["SRNConsSubDet2"] = rowRec["SubDet2"];
                        rowNew["SRNConsQty"] = rowRec["Qty"];

                        Cntr = Cntr + 1;
                    }
                }


                #endregion

                #region " SRN Fin "
                
                DataRow[] rowSRNFin = dtTempRecVouchers.Select("VType = " + LANRERIAMenuMaster.eSubconMaterialIssueReceipt.GetHashCode() + " And SubType = 1 ");
                if (rowSRNFin != null && rowSRNFin.Length > 0)
                {
                    Int32 Cntr = 1;
                    foreach (DataRow rowRec in rowSRNFin)
                    {
                        if (Cntr <= rowsAddNewRow.Count)
                        { rowNew = rowsAddNewRow[Cntr - 1]; }
                        else
                        {
                            rowNew = m_dsToModify.Tables[0].NewRow();
                            m_dsToModify.Tables[0].Rows.Add(rowNew);
                            rowNew.ItemArray = rowSO.ItemArray;
                            rowsAddNewRow.Add(rowNew);
                        }
                        rowNew["SRNFinNo"] = rowRec["CombinedVNo"];
                        rowNew["SRNFinDate"] = rowRec["VDate"];
                        rowNew["SRNFinParty"] = rowRec["PartyName"];
                        rowNew["SRNFinItem"] = rowRec["Item"];
                        rowNew["SRNFinSubDet1"] = rowRec["SubDet1"];
                        rowNew["SRNFinSubDet2"] = rowRec["SubDet2"];
                        rowNew["SRNFinQty"] = rowRec["Qty"];
                        // Gross and net quantities are carried only for SRN Fin and RM Issue
                        // vouchers.
                        rowNew["SRNFinGrossQty"] = rowRec["GrossQty"];
                        rowNew["SRNFinNetQty"] = rowRec["NetQty"];

                        Cntr = Cntr + 1;
                    }
                }


                #endregion

                #region " RM Issue "


                DataRow[] rowRMIssues = dtTempRecVouchers.Select("VType = " + LANRERIAMenuMaster.eJobWork.GetHashCode() + @" ");
                if (rowRMIssues != null && rowRMIssues.Length > 0)
                {
                    Int32 Cntr = 1;
                    foreach (DataRow rowRMIssue in rowRMIssues)
                    {
                        if (Cntr <= rowsAddNewRow.Count)
                        { rowNew = rowsAddNewRow[Cntr - 1]; }
                        else
                        {
                            rowNew = m_dsToModify.Tables[0].NewRow();
                            m_dsToModify.Tables[0].Rows.Add(rowNew);
                            rowNew.ItemArray = rowSO.ItemArray;
                            rowsAddNewRow.Add(rowNew);
                        }
                        rowNew["RMIssNo"] = rowRMIssue["CombinedVNo"];
                        rowNew["RMIssDate"] = rowRMIssue["VDate"];
                        rowNew["RMIssParty"] = rowRMIssue["PartyName"];
                        rowNew["RMIssItem"] = rowRMIssue["Item"];
                        rowNew["RMIssSubDet1"] = rowRMIssue["SubDet1"];
                        rowNew["RMIssSubDet2"] = rowRMIssue["SubDet2"];
                        rowNew["RMIssQty"] = rowRMIssue["Qty"];
                        rowNew["RMIssGrossQty"] = rowRMIssue["GrossQty"];
                        rowNew["RMIssNetQty"] = rowRMIssue["NetQty"];

                        Cntr = Cntr + 1;
                    }
                }


                #endregion

                #region " Job Receipt Back "

                DataRow[] rowRMRecBacks = dtTempRecVouchers.Select("VType = " + LANRERIAMenuMaster.eJobWorkReceiptBack.GetHashCode() + @" ");
                if (rowRMRecBacks != null && rowRMRecBacks.Length > 0)
                {
                    Int32 Cntr = 1;
                    foreach (DataRow rowRec in rowRMRecBacks)
                    {
                        if (Cntr <= rowsAddNewRow.Count)
                        { rowNew = rowsAddNewRow[Cntr - 1]; }
                        else
                        {
                            rowNew = m_dsToModify.Tables[0].NewRow();
                            m_dsToModify.Tables[0].Rows.Add(rowNew);
                            rowNew.ItemArray = rowSO.ItemArray;
                            rowsAddNewRow.Add(rowNew);
                        }
                        rowNew["RMRecBackNo"] = rowRec["CombinedVNo"];
                        rowNew["RMRecBackDate"] = rowRec["VDate"];
                        rowNew["RMRecBackParty"] = rowRec["PartyName"];
                        rowNew["RMRecBackItem"] = rowRec["Item"];
                        rowNew["RMRecBackSubDet1"] = rowRec["SubDet1"];
                        rowNew["RMRecBackSubDet2"] = rowRec["SubDet2"];
                        rowNew["RMRecBackQty"] = rowRec["Qty"];

                        Cntr = Cntr + 1;
                    }
                }


                #endregion

                #region " JobCard "

                DataRow[] rowSRNConss = dtTempRecVouchers.Select("VType = " + LANRERIAMenuMaster.eDailyJobCard.GetHashCode() + @" ");
                if (rowSRNConss != null && rowSRNConss.Length > 0)
                {
                    Int32 Cntr = 1;
                    foreach (DataRow rowJobCard in rowSRNConss)
                    {
                        if (Cntr <= rowsAddNewRow.Count)
                        { rowNew = rowsAddNewRow[Cntr - 1]; }
                        else
                        {
                            rowNew = m_dsToModify.Tables[0].NewRow();
                            m_dsToModify.Tables[0].Rows.Add(rowNew);
                            rowNew.ItemArray = rowSO.ItemArray;
                            rowsAddNewRow.Add(rowNew);
                        }
                        rowNew["JobNo"] = rowJobCard["CombinedVNo"];
                        rowNew["JobDate"] = rowJobCard["VDate"];
                        rowNew["JobItem"] = rowJobCard["Item"];
                        rowNew["JobSubDet1"] = rowJobCard["SubDet1"];
                        rowNew["JobSubDet2"] = rowJobCard["SubDet2"];
                        rowNew["JobQty"] = rowJobCard["Qty"];

                        Cntr = Cntr + 1;
                    }
                }


                #endregion

                #region " Dispatch Voucher "

                DataRow[] rowDispVchs = dtTempRecVouchers.Select("VType = " + LANRERIAMenuMaster.eIntPortalDeliveryChallan.GetHashCode() + @" ");
                if (rowDispVchs != null && rowDispVchs.Length > 0)
                {
                    Int32 Cntr = 1;
                    foreach (DataRow rowDispVch in rowDispVchs)
                    {
                        if (Cntr <= rowsAddNewRow.Count)
                        { rowNew = rowsAddNewRow[Cntr - 1]; }
                        else
                        {
                            rowNew = m_dsToModify.Tables[0].NewRow();
                            m_dsToModify.Tables[0].Rows.Add(rowNew);
                            rowNew.ItemArray = rowSO.ItemArray;
                            rowsAddNewRow.Add(rowNew);
                        }
                        rowNew["DispNo"] = rowDispVch["CombinedVNo"];
                        rowNew["DispDate"] = rowDispVch["VDate"];
                        rowNew["DispItem"] = rowDispVch["Item"];
                        rowNew["DispSubDet1"] = rowDispVch["SubDet1"];
                        rowNew["DispSubDet2"] = rowDispVch["SubDet2"];
                        rowNew["DispQty"] = rowDispVch["Qty"];

                        Cntr = Cntr + 1;
                    }
                }


                #endregion
            }
        }


        #endregion

        #region " Customize_PartyMaterialStatus "

        /// <summary>
        /// Pivots rows that arrive grouped by party and then by Type into one wide row set per
        /// party. Each Type fills its own column group, so the n-th voucher of every type shares
        /// the party's n-th output row. TimesType counts the rows created for the current party,
        /// and TimesParty is the position within the current type run. Any exception ends the loop,
        /// and rows already added stay in place.
        /// </summary>
        private void Customize_PartyMaterialStatus()
        {
            DataTable dtCopy = m_dsToModify.Tables[0].Copy();
            m_dsToModify.Tables[0].Rows.Clear();

            Guid Party = Guid.Empty;
            String Type = String.Empty;
            Int32 TimesParty = 0;
            Int32 TimesType = 0;
            try
            {
                foreach (DataRow rowCopy in dtCopy.Rows)
                {
                    DataRow rowNew = null;
                    bool blnAddNow = false;

                    Guid PartyT = LANRERIAConvert.ToGuid(rowCopy["PartyID"]);
                    String TypeT = LANRERIAConvert.ToString(rowCopy["Type"]);

                    // A new party resets both counters so its rows are numbered from zero.
                    if (PartyT != Party)
                    {
                        TimesType = 0;
                        TimesParty = 0;
                    }

                    // A new type within the same party restarts the position, so its first voucher
                    // goes back to the party's first row.
                    if (TypeT != Type)
                    { TimesParty = 0;}

                    Party = PartyT;
                    Type = TypeT;

                    // A new row is needed only when the position reaches the number of rows
                    // created so far. For example, two RM receipts create rows 0 and 1; three job
                    // cards that follow fill rows 0 and 1 and then create row 2.
                    if (TimesParty >= TimesType)
                    { blnAddNow = true; }

                    if (blnAddNow)
                    {
                        TimesType = TimesType + 1;
                        rowNew = m_dsToModify.Tables[0].NewRow();
                    }
                    else
                    {
                        // Reuses the party's existing output row at the current position, found by
                        // PartyID in the order those rows were added.
                        DataRow[] rows = m_dsToModify.Tables[0].Select("PartyID = '" + PartyT + "'");
                        if (rows == null || rows.Length <= TimesParty)
                        { rowNew = m_dsToModify.Tables[0].NewRow(); }
                        else
                        { rowNew = rows[TimesParty]; }
                    }
                    TimesParty = TimesParty + 1;

                    rowNew["PartyName"] = rowCopy["PartyName"];

                    rowNew["PartyID"] = rowCopy["PartyID"];
                    // Type picks which column group receives the voucher; a Type not listed still
                    // takes a position and sets only PartyName and PartyID.
                    if (Type == "RM Received From Customer")
                    {
                        rowNew["RMRecVNo"] = rowCopy["CombinedVNo"];
                        rowNew["RMRecDate"] = rowCopy["VDate"];
                        rowNew["RMRecItem"] = rowCopy["ItemName"];
                        rowNew["RMRecProcessName"] = rowCopy["ProcessName"];
                        rowNew["RMRecSubProcessName"] = rowCopy["SubProcessName"];
                        rowNew["RMRecQty"] = rowCopy["DocQty"];
                        rowNew["RMRecGrossWt"] = rowCopy["GrossWt"];
                    }
                    else if (Type == "RM Return Back To Customer")
                    {
                        rowNew["RMRetVNo"] = rowCopy["CombinedVNo"];
                        rowNew["RMRetDate"] = rowCopy["VDate"];
                        rowNew["RMRetItem"] = rowCopy["ItemName"];
                        rowNew["RMRetProcessName"] = rowCopy["ProcessName"];
                        rowNew["RMRetSubProcessName"] = rowCopy["SubProcessName"];
                        rowNew["RMRetQty"] = rowCopy["DocQty"];
                        rowNew["RMRetGrossWt"] = rowCopy["GrossWt"];
                    }
                    else if (Type == "RM Issue To Vendor")
                    {
                        rowNew["RMIssVNo"] = rowCopy["CombinedVNo"];
                        rowNew["RMIssDate"] = rowCopy["VDate"];
                        rowNew["RMIssItem"] = rowCopy["ItemName"];
                        rowNew["RMIssProcessName"] = rowCopy["ProcessName"];
                        rowNew["RMIssSubProcessName"] = rowCopy["SubProcessName"];
                        rowNew["RMIssQty"] = rowCopy["DocQty"];
                        rowNew["RMIssGrossWt"] = rowCopy["GrossWt"];
                    }
                    else if (Type == "SRN RM Consumption")
                    {
                        rowNew["SRNRMVNo"] = rowCopy["CombinedVNo"];
                        rowNew["SRNRMDate"] = rowCopy["VDate"];
                        rowNew["SRNRMItem"] = rowCopy["ItemName"];
                        rowNew["SRNRMProcessName"] = rowCopy["ProcessName"];
                        rowNew["SRNRMSubProcessName"] = rowCopy["SubProcessName"];
                        rowNew["SRNRMQty"] = rowCopy["DocQty"];
                        rowNew["SRNRMGrossWt"] = rowCopy["GrossWt"];
                    }
                    else if (Type == "SRN Finish Received")
                    {
                        rowNew["SRNFinVNo"] = rowCopy["CombinedVNo"];
                        rowNew["SRNFinDate"] = rowCopy["VDate"];
                        rowNew["SRNFinItem"] = rowCopy["ItemName"];
                        rowNew["SRNFinProcessName"] = rowCopy["ProcessName"];
                        rowNew["SRNFinSubProcessName"] = rowCopy["SubProcessName"];
                        rowNew["SRNFinQty"] = rowCopy["DocQty"];
                        rowNew["SRNFinGrossWt"] = rowCopy["GrossWt"];
                    }
                    else if (Type == "Job Card")
                    {
                        rowNew["JobCardVNo"] = rowCopy["CombinedVNo"];
                        rowNew["JobCardDate"] = rowCopy["VDate"];
                        rowNew["JobCardItem"] = rowCopy["ItemName"];
                        rowNew["JobCardProcessName"] = rowCopy["ProcessName"];
                        rowNew["JobCardSubProcessName"] = rowCopy["SubProcessName"];
                        rowNew["JobCardQty"] = rowCopy["DocQty"];
                        rowNew["JobCardGrossWt"] = rowCopy["GrossWt"];
                    }

                    else if (Type == "Service Invoice")
                    {
                        rowNew["SerInvVNo"] = rowCopy["CombinedVNo"];
                        rowNew["SerInvDate"] = rowCopy["VDate"];
                        rowNew["SerInvItem"] = rowCopy["ItemName"];
                        rowNew["SerInvProcessName"] = rowCopy["ProcessName"];
                        rowNew["SerInvSubProcessName"] = rowCopy["SubProcessName"];
                        rowNew["SerInvQty"] = rowCopy["DocQty"];
                        rowNew["SerInvGrossWt"] = rowCopy["GrossWt"];
                    }

                    // Only newly created rows are added here; reused rows are already in the table
                    // and were edited in place.
                    if (blnAddNow)
                    { m_dsToModify.Tables[0].Rows.Add(rowNew); }
                }
            }
            catch
            {

            }
        }

        #endregion
        #endregion


        #region " Slab_Based_Leave_Summary "

        /// <summary>
        /// Reads the total leave entitlement from the Slab text of the first row and writes it to
        /// TotalLeave on every row, with Pending as that total minus Taken. An empty table is left
        /// as it is.
        /// </summary>
        void Customize_SlabBasedLeaveSummary()
        {
            if (m_dsToModify.Tables[0].Rows.Count == 0)
            { return; }
            DataRow row = m_dsToModify.Tables[0].Rows[0];
            Double syntTotalLeave = 0;
            if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(row["Slab"])))
            {
                String[] strIntervals = LANRERIAConvert.ToString(row["Slab"]).Split(new Char[] { '|' });
                // The entitlement comes only from the third '|'-separated part of Slab; with fewer
                // parts, or an empty Slab, the total stays 0 and Pending becomes the negative of
                // Taken.
                if (strIntervals.Length >= 3)
                {
                    String[] str = strIntervals[2].Split(new Char[] { ';' });
                    foreach (String s in str)
                    {
                        String[] ss = s.Split(new Char[] { ',' });
                        if (ss.Length > 2)
                        {
                            // The total is the second field of the last entry whose third field is
                            // 0. For example, "x,10,5;y,18,0" gives 18, and with Taken 4, Pending
                            // becomes 14.
                            if (LANRERIAConvert.ToDouble(ss[2]) == 0)
                            { syntTotalLeave = LANRERIAConvert.ToDouble(ss[1]); }
                        }

                    }
                }

            }
            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                dr["TotalLeave"] = syntTotalLeave;
                dr["Pending"] = syntTotalLeave - LANRERIAConvert.ToDouble(dr["Taken"]);
            }
        }
        #endregion


        #endregion

        #endregion
    }
}
