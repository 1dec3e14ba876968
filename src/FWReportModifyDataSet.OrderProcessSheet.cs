/*
 * Expands every row of the first table of m_dsToModify into a numbered, multi-section order
 * process sheet and writes the result back into that same table. For each source row it first
 * writes an Order Detail block taken from the row itself. It then runs one SQL query per section
 * (job card, planning, rod allocation, drawing, FMS, reel, weighment, dispatch), each keyed by the
 * row's ID, and appends a header row, one row per result and a closing row. Every output row
 * starts as a full copy of its source row and then has Description (a two-digit section number
 * plus title) and the generic Col1 to Col8 overwritten; header rows also get LANRERIARowStyle and
 * LANRERIARowBackColor. A query error fills strErrorInfo and ends the method at once, leaving the
 * rows added so far in the table.
 */
using LANRERIAIntUtility;
using Integration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace SyreZa
{
    partial class FWReportModifyDataSet
    {
        #region Custom

        /// <summary>
        /// On success strErrorInfo stays empty. On failure it holds the text GetData returned, and
        /// table 0 keeps only what was built before the failing query. Table 0 must have
        /// Description, Col1 to Col8, LANRERIARowStyle, LANRERIARowBackColor and every source
        /// column read below, or the DataRow indexer throws.
        /// </summary>
        private void Customize_WDOrderProcessSheet(out string strErrorInfo)
        {
            // An out parameter must be assigned before any return; empty here means no error so
            // far.
            strErrorInfo = "";

            // Runs before the copy is taken, so any change it makes to table 0's columns shows up
            // in both the copy and the cleared table. This keeps their layouts identical, so whole
            // ItemArrays can move from one to the other.
            AddRowFormatColumn();
            // The copy holds its own schema and rows. dt_ret is the very table object inside
            // m_dsToModify and is cleared on the next lines, so without this copy the loop would
            // have nothing to read.
            DataTable dt_SODet = m_dsToModify.Tables[0].Copy();
            DataTable dt_ret = m_dsToModify.Tables[0];
            // Clear drops the rows but keeps the columns, so the sheet is rebuilt in place and
            // callers reading m_dsToModify.Tables[0] afterwards see the expanded rows instead of
            // the originals.
            dt_ret.Rows.Clear();

            DataRow dr_to = null;

            String strDescription = String.Empty;
            String strID = String.Empty;
            List<string> arrDBNames = new List<string>();
            string[] arrFields = null;
            string strSQLQuery = string.Empty;
            DataSet ds_Data = null;
            string strSearch = string.Empty;
            // Numbers the sections within one source row; it only grows while that row is
            // processed.
            Int32 intSNo = 1;


            foreach (DataRow dr_SODet in dt_SODet.Rows)
            {
                // Resetting per source row makes every item's sheet start at 01. Clearing
                // strSearch keeps the reel grouping of the previous item from suppressing the
                // first reel header of this one.
                intSNo = 1;
                strSearch = string.Empty;
                // D2 pads to at least two digits: 1 gives "01", 9 gives "09", and 10 stays "10".
                strDescription = intSNo.ToString("D2") + ".Order Detail";
                // The counter advances as soon as a title is built, before any query runs, so a
                // later section that finds no data still uses up its number.
                intSNo = intSNo + 1;

                #region Order Detail

                dr_to = dt_ret.NewRow();
                // Copying the whole ItemArray puts every source column on each output row; only
                // the columns assigned below differ from the source.
                dr_to.ItemArray = dr_SODet.ItemArray;

                dr_to["Description"] = strDescription;
                dr_to["Col1"] = "Order Date";
                dr_to["Col2"] = "Party";
                dr_to["Col3"] = "RefNo & Date";
                dr_to["Col4"] = "Quantity";
                dr_to["Col5"] = "Item";
                dr_to["Col6"] = "Special Instruction";
                dr_to["Col7"] = "Process";
                // The bold style is stored as an integer taken from the enum, and the light gray
                // back colour as the packed 32-bit ARGB value from ToArgb.
                dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                dt_ret.Rows.Add(dr_to);

                // The value row sits directly under the label row, and both share the same
                // Description.
                dr_to = dt_ret.NewRow();
                dr_to.ItemArray = dr_SODet.ItemArray;

                dr_to["Description"] = strDescription;
                // The date goes through a round trip: the cell is turned into a string, parsed
                // back to a DateTime, then printed as a short date in the current culture's
                // format.
                dr_to["Col1"] = LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(dr_SODet["OrderDate"])).ToShortDateString();
                dr_to["Col2"] = LANRERIAConvert.ToString(dr_SODet["PartyName"]);
                // Reference number and reference date are joined with " - " into one cell.
                dr_to["Col3"] = LANRERIAConvert.ToString(dr_SODet["RefDocNo"]) + " - " + LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(dr_SODet["RefDate"])).ToShortDateString();
                dr_to["Col4"] = dr_SODet["DocQty"];
                // Adding object and string concatenates their ToString results. A DBNull size
                // prints as empty, so an item with no size shows as its name followed by " - ".
                dr_to["Col5"] = dr_SODet["ItemName"] + " - " + dr_SODet["SizeName"];
                dr_to["Col6"] = dr_SODet["Remark"];
                dr_to["Col7"] = dr_SODet["ProcessName"];

                dt_ret.Rows.Add(dr_to);

                // The closing row sets only Description; its Col1 to Col8 keep whatever values the
                // source row carried in those columns.
                dr_to = dt_ret.NewRow();
                dr_to.ItemArray = dr_SODet.ItemArray;

                dr_to["Description"] = strDescription;                

                dt_ret.Rows.Add(dr_to);

                #endregion               

                #region Job Card

                // Because Order Detail always takes 1, this title is always "02". Planning then
                // gets "03" even if no job card rows are found.
                strDescription = intSNo.ToString("D2") + ".Job Card Detail";
                intSNo = intSNo + 1;

                // Finds production order details linked to this sales order item through
                // EtLinkage, limited to orders whose VType equals the EtProcessSheet enum value.
                // The WHERE tests columns of the joined tables, so only details with a matching
                // order and linkage row are returned. ORDER BY uses the column aliases.
                strSQLQuery = " Select PO.CombinedVNo as PONo, PO.VDate as PODate, PODet.DocQty " +
                    " From EtProductionOrderDetail PODet " +
                    " LEFT OUTER JOIN EtProductionOrder PO ON PO.ID = PODet.OrderID " +
                    " LEFT OUTER JOIN EtLinkage SOVsPO ON SOVsPO.DetailID = PODet.ID " +
                    " Where PO.VType = " + LANRERIAMenuMaster.EtProcessSheet.GetHashCode() +
                    " And SOVsPO.OrderItemID = '" + LANRERIAConvert.ToGuid(dr_SODet["ID"]) + "'" +
                    " Order By PODate, PONo ";

                // The raw text goes through GetQuery with the SelectMiscQuery type, and the text
                // it returns is what GetData runs.
                strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrFields, new Object[] { strSQLQuery });
                // Runs against m_apiData.db_name; any error comes back through strErrorInfo rather
                // than as the return value.
                ds_Data = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, arrDBNames.ToArray(), true, out strErrorInfo, true);

                // Stops at the first error. This item's later sections and all later source rows
                // are skipped, and the rows already added stay in dt_ret.
                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return;

                // This block runs only when IsNotValidDataSet returns false; otherwise the section
                // adds no header, no rows and no closing row, though its number is already used.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds_Data))
                {
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;
                    // Only Col1 to Col3 get labels here; Col4 to Col8 of this header keep the
                    // source row's values.
                    dr_to["Col1"] = "JC No.";
                    dr_to["Col2"] = "Date";
                    dr_to["Col3"] = "Quantity";
                    dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                    dt_ret.Rows.Add(dr_to);

                    // Writes one output row per query result, in the query's order, all carrying
                    // this section's Description.
                    foreach (DataRow dr_Data in ds_Data.Tables[0].Rows)
                    {
                        dr_to = dt_ret.NewRow();
                        dr_to.ItemArray = dr_SODet.ItemArray;

                        dr_to["Description"] = strDescription;
                        dr_to["Col1"] = dr_Data["PONo"];
                        dr_to["Col2"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["PODate"])).ToShortDateString();
                        dr_to["Col3"] = dr_Data["DocQty"];

                        dt_ret.Rows.Add(dr_to);
                    }

                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;

                    dt_ret.Rows.Add(dr_to);
                }

                #endregion                

                #region Planning

                // Number and title are set before the query, in the same way as every section
                // except Reel.
                strDescription = intSNo.ToString("D2") + ".WDFMS Planning";
                intSNo = intSNo + 1;

                // Planning rows are matched on SOItemID directly, with no linkage table, and are
                // sorted by date only.
                strSQLQuery = " Select P.VDate, MstMachine.Name as MachineName, P.PlanQty " +
                    " From WDEtWDFMSPlanning P " +
                    " LEFT OUTER JOIN MstMachine ON MstMachine.ID = P.MachineID " +
                    " Where P.SOItemID = '" + LANRERIAConvert.ToGuid(dr_SODet["ID"]) + "'" +
                    " Order By VDate ";

                strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrFields, new Object[] { strSQLQuery });
                ds_Data = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, arrDBNames.ToArray(), true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds_Data))
                {
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;
                    dr_to["Col1"] = "Date";
                    dr_to["Col2"] = "Machine";
                    dr_to["Col3"] = "Plan Qty";
                    dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                    dt_ret.Rows.Add(dr_to);

                    foreach (DataRow dr_Data in ds_Data.Tables[0].Rows)
                    {
                        dr_to = dt_ret.NewRow();
                        dr_to.ItemArray = dr_SODet.ItemArray;

                        dr_to["Description"] = strDescription;
                        // Same string round trip as the order date, so the plan date is shown in
                        // the current culture's short format.
                        dr_to["Col1"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["VDate"])).ToShortDateString();
                        dr_to["Col2"] = dr_Data["MachineName"];
                        dr_to["Col3"] = dr_Data["PlanQty"];

                        dt_ret.Rows.Add(dr_to);
                    }

                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;

                    dt_ret.Rows.Add(dr_to);
                }

                #endregion

                #region Rod Allocation

                // Rod Allocation always gets "04", because the three sections before it each used
                // up a number.
                strDescription = intSNo.ToString("D2") + ".WDFMS Sheet (Rod Allocation)";
                intSNo = intSNo + 1;

                // The item filter tests RADet, the left-joined detail table, so only allocations
                // with a detail row for this item are returned, one output row per detail row.
                strSQLQuery = " Select RA.CombinedVNo as RANo, RA.VDate as RADate, RA.RodNo, MstOperator.Name as OperatorName, PayMstShift.Name as ShiftName," +
                    " RADet.AllocateQty " +
                    " From WDEtRodAllocation RA " +
                    " LEFT OUTER JOIN PayMstEmployee MstOperator ON MstOperator.ID = RA.OperatorID " +
                    " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = RA.ShiftID " +
                    " LEFT OUTER JOIN WDEtRodAllocationDetail RADet ON RADet.VID = RA.ID " +
                    " Where RADet.SOItemID = '" + LANRERIAConvert.ToGuid(dr_SODet["ID"]) + "' " +
                    " Order By RADate, RANo ";

                strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrFields, new Object[] { strSQLQuery });
                ds_Data = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, arrDBNames.ToArray(), true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds_Data))
                {
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;
                    dr_to["Col1"] = "VNo";
                    dr_to["Col2"] = "Date";
                    dr_to["Col3"] = "Rod No.";
                    dr_to["Col4"] = "Operator";
                    dr_to["Col5"] = "Shift";
                    dr_to["Col6"] = "Allocated Qty";
                    dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                    dt_ret.Rows.Add(dr_to);

                    foreach (DataRow dr_Data in ds_Data.Tables[0].Rows)
                    {
                        dr_to = dt_ret.NewRow();
                        dr_to.ItemArray = dr_SODet.ItemArray;

                        dr_to["Description"] = strDescription;
                        dr_to["Col1"] = dr_Data["RANo"];
                        dr_to["Col2"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["RADate"])).ToShortDateString();
                        dr_to["Col3"] = dr_Data["RodNo"];
                        dr_to["Col4"] = dr_Data["OperatorName"];
                        dr_to["Col5"] = dr_Data["ShiftName"];
                        dr_to["Col6"] = dr_Data["AllocateQty"];

                        dt_ret.Rows.Add(dr_to);
                    }

                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;

                    dt_ret.Rows.Add(dr_to);
                }

                #endregion

                #region WDFMS (Drawing_Detail Insert)

                // The drawing section always gets "05".
                strDescription = intSNo.ToString("D2") + ".WDFMS Detail Insert (Drawing)";
                intSNo = intSNo + 1;

                // IDNo here is Drw.RodNo combined with DrwDet.IDNo by the SQL + operator; the
                // result depends on the two columns' types. Operator and shift come from the
                // detail row, not the header.
                strSQLQuery = " Select Drw.CombinedVNo as DrwNo, Drw.VDate as DrwDate, RA.CombinedVNo as RANo, (Drw.RodNo + DrwDet.IDNo) as IDNo, MstOperator.Name as OperatorName, " +
                    " PayMstShift.Name as ShiftName, DrwDet.Qty " +
                    " From WDEtWDFMS Drw " +
                    " LEFT OUTER JOIN WDEtWDFMSDetail DrwDet ON DrwDet.VID = Drw.ID " +
                    " LEFT OUTER JOIN WDEtRodAllocation RA ON RA.ID = Drw.RodAllocationID " +
                    " LEFT OUTER JOIN PayMstEmployee MstOperator ON MstOperator.ID = DrwDet.OperatorID " +
                    " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = DrwDet.ShiftID " +
                    " Where DrwDet.SOItemID = '" + LANRERIAConvert.ToGuid(dr_SODet["ID"]) + "' " +
                    " Order By DrwDate, DrwNo ";

                strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrFields, new Object[] { strSQLQuery });
                ds_Data = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, arrDBNames.ToArray(), true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds_Data))
                {
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;
                    dr_to["Col1"] = "VNo";
                    dr_to["Col2"] = "Date";
                    dr_to["Col3"] = "RA No.";
                    dr_to["Col4"] = "ID No.";
                    dr_to["Col5"] = "Operator";
                    dr_to["Col6"] = "Shift";
                    dr_to["Col7"] = "Qty";
                    dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                    dt_ret.Rows.Add(dr_to);

                    foreach (DataRow dr_Data in ds_Data.Tables[0].Rows)
                    {
                        dr_to = dt_ret.NewRow();
                        dr_to.ItemArray = dr_SODet.ItemArray;

                        dr_to["Description"] = strDescription;
                        dr_to["Col1"] = dr_Data["DrwNo"];
                        dr_to["Col2"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["DrwDate"])).ToShortDateString();
                        dr_to["Col3"] = dr_Data["RANo"];
                        dr_to["Col4"] = dr_Data["IDNo"];
                        dr_to["Col5"] = dr_Data["OperatorName"];
                        dr_to["Col6"] = dr_Data["ShiftName"];
                        dr_to["Col7"] = dr_Data["Qty"];

                        dt_ret.Rows.Add(dr_to);
                    }

                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;

                    dt_ret.Rows.Add(dr_to);
                }

                #endregion                

                #region FMS

                // The FMS section always gets "06", leaving intSNo at 7 for the reel groups.
                strDescription = intSNo.ToString("D2") + ".FMS Sheet";
                intSNo = intSNo + 1;

                // Qty is read from the drawing detail that each FMS detail points to through
                // WDFMSItemID.
                strSQLQuery = " Select FMS.CombinedVNo as FMSNo, FMS.VDate as FMSDate, FMSDet.IDNo, MstOperation.Name as OperationName, DrwDet.Qty " +
                    " From WDEtFMS FMS " +
                    " LEFT OUTER JOIN WDEtFMSDetail FMSDet ON FMSDet.VID = FMS.ID " +
                    " LEFT OUTER JOIN MstCommon MstOperation ON MstOperation.ID = FMS.OperationID " +
                    " LEFT OUTER JOIN WDEtWDFMSDetail DrwDet ON DrwDet.ID = FMSDet.WDFMSItemID " +
                    " Where FMSDet.SOItemID = '" + LANRERIAConvert.ToGuid(dr_SODet["ID"]) + "' " +
                    " And FMSDet.IDNo Not IN (Select IDNo From WDEtReelDetail Where SOItemID = FMSDet.SOItemID And Type = 1) " +
                    " Order By FMSDate, FMSNo ";

                strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrFields, new Object[] { strSQLQuery });
                ds_Data = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, arrDBNames.ToArray(), true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds_Data))
                {
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;
                    dr_to["Col1"] = "VNo";
                    dr_to["Col2"] = "Date";
                    dr_to["Col3"] = "Rod No.";
                    dr_to["Col4"] = "Operation";
                    dr_to["Col5"] = "Qty";
                    dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                    dt_ret.Rows.Add(dr_to);

                    foreach (DataRow dr_Data in ds_Data.Tables[0].Rows)
                    {
                        dr_to = dt_ret.NewRow();
                        dr_to.ItemArray = dr_SODet.ItemArray;

                        dr_to["Description"] = strDescription;
                        dr_to["Col1"] = dr_Data["FMSNo"];
                        dr_to["Col2"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["FMSDate"])).ToShortDateString();
                        dr_to["Col3"] = dr_Data["IDNo"];
                        dr_to["Col4"] = dr_Data["OperationName"];
                        dr_to["Col5"] = dr_Data["Qty"];

                        dt_ret.Rows.Add(dr_to);
                    }

                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;

                    dt_ret.Rows.Add(dr_to);
                }

                #endregion

                #region Reel

                // Reel sets no title before its query; the number and title are assigned per
                // operation inside the loop. If no rows come back, Reel uses up no number, unlike
                // the other sections.
                strSQLQuery = " Select R.CombinedVNo as RNo, R.VDate as RDate, FMS.CombinedVNo as FMSNo, FMS.VDate as FMSDate, " +
                    " RD.IDNo, RD.Quantity, MstOperator.Name as OperatorName, QC.CombinedVNo as QCNo, MstOperation.Name as OperationName " +
                    " From WDEtReel R " +
                    " LEFT OUTER JOIN WDEtReelDetail RD ON RD.VID = R.ID " +
                    " LEFT OUTER JOIN WDEtFMS FMS ON FMS.ID = R.FMSID " +
                    " LEFT OUTER JOIN PayMstEmployee MstOperator ON MstOperator.ID = R.OperatorID " +
                    " LEFT OUTER JOIN WDEtQualityChecking QC ON QC.IDNo = RD.IDNo " +
                    " LEFT OUTER JOIN MstCommon MstOperation ON MstOperation.ID =  R.OperationID " +
                    " Where RD.Type = 1 And RD.SOItemID = '" + LANRERIAConvert.ToGuid(dr_SODet["ID"]) + "' " +
                    " Order By RDate, RNo, IDNo ";

                strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrFields, new Object[] { strSQLQuery });
                ds_Data = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, arrDBNames.ToArray(), true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds_Data))
                {
                    foreach (DataRow dr_Data in ds_Data.Tables[0].Rows)
                    {
                        // A new header starts whenever OperationName differs from the previous
                        // reel row's. Rows are sorted by date, number and IDNo, not by operation,
                        // so an operation that shows up again after another one starts a second
                        // group with a new number.
                        if (LANRERIAConvert.ToString(dr_Data["OperationName"]) != strSearch)
                        {
                            // Trace: intSNo is 7 after FMS, so operations A, A, B give "07.Reel
                            // Detail - A" for the first two rows and "08.Reel Detail - B" for the
                            // third, leaving intSNo at 9.
                            strDescription = intSNo.ToString("D2") + ".Reel Detail - " + LANRERIAConvert.ToString(dr_Data["OperationName"]);
                            intSNo = intSNo + 1;

                            // Remembers the current operation so the following rows with the same
                            // operation reuse this header.
                            strSearch = LANRERIAConvert.ToString(dr_Data["OperationName"]);

                            dr_to = dt_ret.NewRow();
                            dr_to.ItemArray = dr_SODet.ItemArray;

                            dr_to["Description"] = strDescription;
                            dr_to["Col1"] = "Reel No";
                            dr_to["Col2"] = "Date";
                            // The header has eight labels, so Col8 is set here as well and this
                            // header carries no source value in Col8.
                            dr_to["Col3"] = "FSM No.";
                            dr_to["Col4"] = "Date";
                            dr_to["Col5"] = "Rod No";
                            dr_to["Col6"] = "QC No";
                            dr_to["Col7"] = "Operator";
                            dr_to["Col8"] = "Qty.";
                            dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                            dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                            dt_ret.Rows.Add(dr_to);
                        }
                        
                        // Each data row takes the current group's Description, so it files under
                        // the latest header added.
                        dr_to = dt_ret.NewRow();
                        dr_to.ItemArray = dr_SODet.ItemArray;

                        dr_to["Description"] = strDescription;
                        dr_to["Col1"] = dr_Data["RNo"];
                        dr_to["Col2"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["RDate"])).ToShortDateString();
                        dr_to["Col3"] = dr_Data["FMSNo"];
                        // The FMS date goes through the same string round trip as the reel date.
                        dr_to["Col4"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["FMSDate"])).ToShortDateString();
                        dr_to["Col5"] = dr_Data["IDNo"];
                        dr_to["Col6"] = dr_Data["QCNo"];
                        dr_to["Col7"] = dr_Data["OperatorName"];
                        dr_to["Col8"] = dr_Data["Quantity"];

                        dt_ret.Rows.Add(dr_to);
                    }

                    // The single closing row follows the last group and carries that group's
                    // Description.
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;

                    dt_ret.Rows.Add(dr_to);
                }

                #endregion               

                #region Weighment

                // Following the trace above, Weighment would be "09"; with no reel rows it would
                // be "07".
                strDescription = intSNo.ToString("D2") + ".Weighment";
                intSNo = intSNo + 1;

                // Party, item and size are looked up again through the weighment's own SOItemID
                // and the sales order tables, not taken from the source row. Rows are ordered by
                // the IDNo and ReelNo aliases.
                strSQLQuery = " Select W.CombinedRealNo as ReelNo, W.IDNo, W.VDate as WDate, MstParty.Name as PartyName, MstItem.Name as ItemName, " +
                    " MstItemSub.Name as SubItemName, W.GrossWeight, W.TareWeight " +
                    " From WDEtWeighment W " +
                    " LEFT OUTER JOIN EtOrderFileItems SODet ON SODet.ID = W.SOItemID " +
                    " LEFT OUTER JOIN EtOrderFile SO ON SO.ID = SODet.OrderID " +
                    " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = SO.PartyID " +
                    " LEFT OUTER JOIN MstItem ON MstItem.ID = SODet.ItemID " +
                    " LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = SODet.SubItemID " +
                    " Where W.SOItemID = '" + LANRERIAConvert.ToGuid(dr_SODet["ID"]) + "' " +
                    " Order By IDNo, ReelNo ";

                strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrFields, new Object[] { strSQLQuery });
                ds_Data = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, arrDBNames.ToArray(), true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds_Data))
                {
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;
                    dr_to["Col1"] = "Reel No.";
                    dr_to["Col2"] = "Rod No.";
                    dr_to["Col3"] = "Date";
                    dr_to["Col4"] = "Party";
                    dr_to["Col5"] = "Item";
                    dr_to["Col6"] = "Size";
                    dr_to["Col7"] = "Gross";
                    dr_to["Col8"] = "Tare";
                    dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                    dt_ret.Rows.Add(dr_to);

                    foreach (DataRow dr_Data in ds_Data.Tables[0].Rows)
                    {
                        dr_to = dt_ret.NewRow();
                        dr_to.ItemArray = dr_SODet.ItemArray;

                        dr_to["Description"] = strDescription;
                        dr_to["Col1"] = dr_Data["ReelNo"];
                        dr_to["Col2"] = dr_Data["IDNo"];
                        dr_to["Col3"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["WDate"])).ToShortDateString();
                        dr_to["Col4"] = dr_Data["PartyName"];
                        dr_to["Col5"] = dr_Data["ItemName"];
                        dr_to["Col6"] = dr_Data["SubItemName"];
                        // Gross and tare weights are copied as stored; no net weight is worked out
                        // here.
                        dr_to["Col7"] = dr_Data["GrossWeight"];
                        dr_to["Col8"] = dr_Data["TareWeight"];

                        dt_ret.Rows.Add(dr_to);
                    }

                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;

                    dt_ret.Rows.Add(dr_to);
                }

                #endregion

                #region Dispatch

                // Dispatch is the last section, so intSNo is not read again after this increment
                // until the next source row resets it.
                strDescription = intSNo.ToString("D2") + ".Dispatch";
                intSNo = intSNo + 1;

                // Delivery details are linked to this item through EtLinkage and limited to
                // deliveries whose VType equals the EtDelivery enum value. As with the job card
                // query, only details with both a matching delivery and a linkage row are
                // returned.
                strSQLQuery = " Select D.CombinedVNo as DispNo, D.VDate as DispDate, MstParty.Name as PartyName, MstItem.Name as ItemName, MstItemSub.Name as SubItemName," +
                    " DD.DocQty " +
                    " From EtDeliveryDetail DD  " +
                    " LEFT OUTER JOIN EtDelivery D ON D.ID = DD.DeliveryID " +
                    " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = D.PartyID " +
                    " LEFT OUTER JOIN MstItem ON MstItem.ID = DD.ItemID " +
                    " LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = DD.SubItemID " +
                    " LEFT OUTER JOIN EtLinkage SOVsDisp ON SOVsDisp.DetailID = DD.ID " +
                    " Where D.VType = " + LANRERIAIntUtility.LANRERIAMenuMaster.EtDelivery.GetHashCode() + " And SOVsDisp.OrderItemID = '" + LANRERIAConvert.ToGuid(dr_SODet["ID"]) + "' " +
                    " Order By DispDate, DispNo ";

                strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrFields, new Object[] { strSQLQuery });
                ds_Data = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, arrDBNames.ToArray(), true, out strErrorInfo, true);

                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds_Data))
                {
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;
                    dr_to["Col1"] = "V No.";
                    dr_to["Col2"] = "Date";
                    dr_to["Col3"] = "Party";
                    dr_to["Col4"] = "Item";
                    dr_to["Col5"] = "Size";
                    dr_to["Col6"] = "Qty";
                    dr_to["LANRERIARowStyle"] = FontStyle.Bold.GetHashCode();
                    dr_to["LANRERIARowBackColor"] = Color.LightGray.ToArgb();

                    dt_ret.Rows.Add(dr_to);

                    foreach (DataRow dr_Data in ds_Data.Tables[0].Rows)
                    {
                        dr_to = dt_ret.NewRow();
                        dr_to.ItemArray = dr_SODet.ItemArray;

                        dr_to["Description"] = strDescription;
                        dr_to["Col1"] = dr_Data["DispNo"];
                        dr_to["Col2"] = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(LANRERIAIntUtility.LANRERIAConvert.ToString(dr_Data["DispDate"])).ToShortDateString();
                        dr_to["Col3"] = dr_Data["PartyName"];
                        dr_to["Col4"] = dr_Data["ItemName"];
                        dr_to["Col5"] = dr_Data["SubItemName"];
                        dr_to["Col6"] = dr_Data["DocQty"];

                        dt_ret.Rows.Add(dr_to);
                    }

                    // This closing row ends the source row's sheet; the loop then moves to the
                    // next source row and starts again at "01".
                    dr_to = dt_ret.NewRow();
                    dr_to.ItemArray = dr_SODet.ItemArray;

                    dr_to["Description"] = strDescription;

                    dt_ret.Rows.Add(dr_to);
                }

                #endregion
            }
        }

        #endregion
    }
}
