/*
 * Rebuilds the first table of m_dsToModify in place to suit particular reports. Two ageing methods
 * fold detail rows, which must arrive grouped by party, into one summary row per party (or per
 * sub-party) and spread outstanding amounts into the day ranges of m_Filter.AgeingList. The
 * T-format method moves profit and loss result rows to the correct side, rebuilds each side as an
 * indented tree through the recursive AddChildTree, and lays the two trees side by side using the
 * "_Right" columns. The pivot method reads pivot settings from the database, adds one column per
 * distinct value and sub-column, rewrites m_dicColumns to match, and merges rows that share a key.
 * The remaining methods either scale Decimal columns by a per-row consolidation rate or add
 * payroll "Custom_" columns filled from "Misc" columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Represents an helper class to modify data set.
    /// </summary>
    partial class FWReportModifyDataSet
    {
        /// <summary>
        /// Customize the data set.
        /// </summary>
        /// <param name="reportObject"></param>
        private void Customize_AgeingSummary(LANRERIAMenuMaster reportObject)
        {
            // Copies the detail rows before clearing, so the loop can read them while Tables[0],
            // which keeps its columns after Clear, is refilled with summary rows only.
            DataTable dtTemp = m_dsToModify.Tables[0].Copy();
            m_dsToModify.Tables[0].Clear();

            // Declared outside the loop, so a row for which no branch below assigns a value uses
            // the value left by the previous row, or 0 for the first row.
            int AgeingInDays = 0;
            Guid PartyID = Guid.Empty, SubPartyID = Guid.Empty;
            DataRow drNew = null;
            DateTime BaseDt =
                LANRERIAConvert.ToDateTimeFromString(
                    m_Filter.GetParamValue(
                        LANRERIADataReportParameterNameEnum.AgeingFromDate));
            // Selects which date a row is aged from: 0 uses BillDate, 1 uses DueDate, and 2 uses
            // PartyDate, but only for the CustomerSalesOrdersPending report.
            int AgeingBaseDate = LANRERIAConvert.ToInt32(m_Filter.GetParamValue(
                LANRERIADataReportParameterNameEnum.AgeingBaseDate));
            // When true, a change of SubPartyID within the same party also starts a new summary
            // row.
            bool BilltoParty =
                LANRERIAConvert.ToBoolean(
                    m_Filter.GetParamValue(
                        LANRERIADataReportParameterNameEnum.BillToParty));
            foreach (DataRow drOrder in dtTemp.Rows)
            {
                if (AgeingBaseDate == 0)
                {
                    // TimeSpan.Days drops the fractional day and keeps the sign. A BillDate 10
                    // days before BaseDt gives 10, and a BillDate after BaseDt gives a negative
                    // value, which sends the amount to NotDue. Unlike the other branches, this one
                    // uses BaseDt with its time of day.
                    AgeingInDays = BaseDt.Subtract(
                            LANRERIAConvert.ToDateTime(drOrder["BillDate"])).Days;   
                }
                else if (AgeingBaseDate == 1)
                {
                    AgeingInDays = BaseDt.Date.Subtract(
                            LANRERIAConvert.ToDateTime(drOrder["DueDate"])).Days;   
                }
                else if (AgeingBaseDate == 2)
                {
                    if (reportObject == LANRERIAMenuMaster.CustomerSalesOrdersPending)
                    {
                        AgeingInDays = BaseDt.Date.Subtract(
                             LANRERIAConvert.ToDateTime(drOrder["PartyDate"])).Days;
                    }
                }
                  // Check for Due date '0' and '1'
                  if (LANRERIAConvert.ToInt32(drOrder["Type"]) != 1)
                    {
                        // Any row whose Type is not 1 is forced to -1, so its OSAmt lands in
                        // NotDue whatever its dates are.
                        AgeingInDays = -1;
                    }
                // A group ends only when PartyID differs from the previous row's, so input must be
                // sorted by party. A party that appears in two separate runs yields two summary
                // rows. Guid.Empty is the "no group yet" marker.
                if (LANRERIAConvert.ToGuid(drOrder["PartyID"]) != PartyID)
                {
                    if (PartyID != Guid.Empty)
                    {
                        // The summary row being built stays outside the table until its key
                        // changes; this adds the finished one.
                        m_dsToModify.Tables[0].Rows.Add(drNew);
                    }
                    // The new row takes every descriptive column from the group's first detail
                    // row, and the totals and the seven buckets restart at 0 before accumulation.
                    drNew = m_dsToModify.Tables[0].NewRow();
                    drNew.ItemArray = drOrder.ItemArray;
                    drNew["OSAmt"] = 0;
                    drNew["OSCurAmt"] = 0;
                    drNew["Ageing1"] = 0;
                    drNew["Ageing2"] = 0;
                    drNew["Ageing3"] = 0;
                    drNew["Ageing4"] = 0;
                    drNew["Ageing5"] = 0;
                    drNew["Ageing6"] = 0;
                    drNew["Ageing7"] = 0;
                    PartyID = LANRERIAConvert.ToGuid(drOrder["PartyID"]);
                    // Resetting SubPartyID to the current row's value means the sub-party check
                    // just below does not split again on the row that opened a party group. For
                    // example, with BilltoParty set, rows (P1,S1), (P1,S2), (P2,S3) give three
                    // summary rows; without it they give two.
                    SubPartyID = LANRERIAConvert.ToGuid(drOrder["SubPartyID"]);
                }
                if (BilltoParty && LANRERIAConvert.ToGuid(drOrder["SubPartyID"]) != SubPartyID)
                {
                    if (SubPartyID != Guid.Empty)
                    {
                        m_dsToModify.Tables[0].Rows.Add(drNew);
                    }
                    drNew = m_dsToModify.Tables[0].NewRow();
                    drNew.ItemArray = drOrder.ItemArray;
                    drNew["OSAmt"] = 0;
                    drNew["OSCurAmt"] = 0;
                    drNew["Ageing1"] = 0;
                    drNew["Ageing2"] = 0;
                    drNew["Ageing3"] = 0;
                    drNew["Ageing4"] = 0;
                    drNew["Ageing5"] = 0;
                    drNew["Ageing6"] = 0;
                    drNew["Ageing7"] = 0;
                    SubPartyID = LANRERIAConvert.ToGuid(drOrder["SubPartyID"]);
                }
                // OSAmt and OSCurAmt total every row in the group, while only OSAmt is distributed
                // into NotDue and the buckets.
                drNew["OSAmt"] = LANRERIAConvert.ToDouble(drNew["OSAmt"]) + LANRERIAConvert.ToDouble(drOrder["OSAmt"]);
                drNew["OSCurAmt"] = LANRERIAConvert.ToDouble(drNew["OSCurAmt"]) + LANRERIAConvert.ToDouble(drOrder["OSCurAmt"]);
                if (AgeingInDays < 0)
                {
                    drNew["NotDue"] = LANRERIAConvert.ToDouble(drNew["NotDue"]) + LANRERIAConvert.ToDouble(drOrder["OSAmt"]);
                }
                else if (m_Filter.AgeingList != null && m_Filter.AgeingList.Count > 0
                    && AgeingInDays <=
                    m_Filter.AgeingList[
                            m_Filter.AgeingList.Count - 1].To)
                {
                    // Reached only when AgeingList has entries and the days do not exceed the last
                    // range's To. The ranges are scanned in list order, and the first one holding
                    // the days receives the amount in column Ageing(index+1). With ranges 0-30,
                    // 31-60 and 61-90, 45 days goes to Ageing2. Days that fall in a gap between
                    // ranges are added to no bucket.
                    int Ageingint = 0;
                    foreach (LANRERIA_DecimalFromTo objFromTo in
                        m_Filter.AgeingList)
                    {
                        if (AgeingInDays >= objFromTo.From
                            && AgeingInDays <= objFromTo.To)
                        {
                            drNew["Ageing" + (Ageingint + 1)]
                                = LANRERIAConvert.ToDouble(drNew["Ageing" + (Ageingint + 1)])
                                + LANRERIAConvert.ToDouble(drOrder["OSAmt"]);
                            break;
                        }
                        Ageingint++;
                    }
                }
                else
                {
                    // Days beyond the last range's To, or any non-negative days when AgeingList is
                    // null or empty, go to Ageing7. For example, 120 days with a last To of 90
                    // lands here.
                    drNew["Ageing7"]
                        = LANRERIAConvert.ToDouble(drNew["Ageing7"])
                        + LANRERIAConvert.ToDouble(drOrder["OSAmt"]);
                }
            }

            // Flushes the last group. Empty input leaves PartyID empty, so the table stays empty.
            if (PartyID != Guid.Empty)
            {
                m_dsToModify.Tables[0].Rows.Add(drNew);

            }


        }

        /// <summary>
        /// Customize the data set.
        /// </summary>
        private void Customize_CustomerCollectionProjection()
        {
            // Uses the same fold-and-bucket scheme as the ageing summary, but groups only by
            // PartyID and measures the days remaining until DueDate instead of the days elapsed
            // since a date.
            DataTable dtTemp = m_dsToModify.Tables[0].Copy();
            m_dsToModify.Tables[0].Clear();

            int AgeingInDays = 0;
            Guid PartyID = Guid.Empty;
            DataRow drNew = null;
            DateTime BaseDt =
                LANRERIAConvert.ToDateTimeFromString(
                    m_Filter.GetParamValue(
                        LANRERIADataReportParameterNameEnum.AgeingFromDate));
            int AgeingBaseDate = LANRERIAConvert.ToInt32(m_Filter.GetParamValue(
                LANRERIADataReportParameterNameEnum.AgeingBaseDate));
            foreach (DataRow drOrder in dtTemp.Rows)
            {
                // Compares whole days, because BaseDt.Date drops the time of day.
                AgeingInDays = BaseDt.Date.Subtract(
                    LANRERIAConvert.ToDateTime(drOrder["DueDate"])).Days;
                // The sign is flipped so that the days still to go before the due date count as
                // positive. For example, a row due 10 days after BaseDt gives -10 and then 10,
                // which falls in the range that holds 10. A row 5 days overdue becomes -5 and goes
                // to NotDue.
                AgeingInDays = -1 * AgeingInDays;
                // Check for Due Date '0' and '1': a row whose Type is not 1 goes to NotDue.
                if (LANRERIAConvert.ToInt32(drOrder["Type"]) != 1)
                {
                    AgeingInDays = -1;
                }
                // Groups by runs of equal PartyID only; sub-parties are not separated here, so
                // input must be sorted by party.
                if (LANRERIAConvert.ToGuid(drOrder["PartyID"]) != PartyID)
                {
                    if (PartyID != Guid.Empty)
                    {
                        m_dsToModify.Tables[0].Rows.Add(drNew);
                    }
                    drNew = m_dsToModify.Tables[0].NewRow();
                    drNew.ItemArray = drOrder.ItemArray;
                    drNew["OSAmt"] = 0;
                    drNew["OSCurAmt"] = 0;
                    drNew["Ageing1"] = 0;
                    drNew["Ageing2"] = 0;
                    drNew["Ageing3"] = 0;
                    drNew["Ageing4"] = 0;
                    drNew["Ageing5"] = 0;
                    drNew["Ageing6"] = 0;
                    drNew["Ageing7"] = 0;
                    PartyID = LANRERIAConvert.ToGuid(drOrder["PartyID"]);

                }

                drNew["OSAmt"] = LANRERIAConvert.ToDouble(drNew["OSAmt"]) + LANRERIAConvert.ToDouble(drOrder["OSAmt"]);
                drNew["OSCurAmt"] = LANRERIAConvert.ToDouble(drNew["OSCurAmt"]) + LANRERIAConvert.ToDouble(drOrder["OSCurAmt"]);
                // After the flip, negative days mean overdue. Overdue rows and rows whose Type is
                // not 1 are totalled in NotDue.
                if (AgeingInDays < 0)
                {
                    drNew["NotDue"] = LANRERIAConvert.ToDouble(drNew["NotDue"]) + LANRERIAConvert.ToDouble(drOrder["OSAmt"]);
                }
                else if (m_Filter.AgeingList != null && m_Filter.AgeingList.Count > 0 && AgeingInDays <=
                    m_Filter.AgeingList[
                            m_Filter.AgeingList.Count - 1].To)
                {
                    // Places the amount in the first range, in list order, that holds the days
                    // until due. Position i maps to column Ageing(i+1).
                    int Ageingint = 0;
                    foreach (LANRERIA_DecimalFromTo objFromTo in
                        m_Filter.AgeingList)
                    {
                        if (AgeingInDays >= objFromTo.From
                            && AgeingInDays <= objFromTo.To)
                        {
                            drNew["Ageing" + (Ageingint + 1)]
                                = LANRERIAConvert.ToDouble(drNew["Ageing" + (Ageingint + 1)])
                                + LANRERIAConvert.ToDouble(drOrder["OSAmt"]);
                            break;
                        }
                        Ageingint++;
                    }
                }
                else
                {
                    // Rows due later than the last range's To, or any non-overdue row when there
                    // is no AgeingList, are collected in Ageing7. For example, a row due 200 days
                    // ahead with a last To of 90 lands here.
                    drNew["Ageing7"]
                        = LANRERIAConvert.ToDouble(drNew["Ageing7"])
                        + LANRERIAConvert.ToDouble(drOrder["OSAmt"]);
                }
            }

            // Adds the final party's row; with no input rows nothing is added.
            if (PartyID != Guid.Empty)
            {
                m_dsToModify.Tables[0].Rows.Add(drNew);

            }
        }

        /// <summary>
        /// Customize for T format.
        /// </summary>
        private void CustomizeFor_T_Format()
        {
            // Check if the report is Trading and profit and loss account then make changes.
            if (m_MenuMaster != LANRERIAMenuMaster.TradingandProfitandLossAccount
                && m_MenuMaster != LANRERIAMenuMaster.TradingandProfitandLossAccountDetailed
                && m_MenuMaster != LANRERIAMenuMaster.TradingandProfitandLossAccountSummarised
                && m_MenuMaster != LANRERIAMenuMaster.TradingandProfitandLossAccountComparativeSummarised)
            {
                // No changes.
                return;
            }

            // These hold the ID of the first top-level group on each side. Result rows are
            // re-parented under them so that AddChildTree later lists them inside that side's
            // tree; if no group matches, the ID stays Guid.Empty.
            Guid GrossProfitSequenceID = Guid.Empty;

            Guid GrossLossSequenceID = Guid.Empty;

            // Odd MainGroupType values form the loss (right) side. Sequence 9999 and 0000 rows are
            // excluded so that a result row cannot be chosen as the anchor group.
            DataRow[] drGroupRemark = m_dsToModify.Tables[0].Select("MainGroupType IN (1, 3, 5, 7) and Sequence<>'9999' and Sequence<>'0000' and ParentID is NULL");
            if (drGroupRemark != null && drGroupRemark.Length > 0)
            {
                GrossLossSequenceID = LANRERIAConvert.ToGuid(drGroupRemark[0]["ID"]);
            }

            drGroupRemark = m_dsToModify.Tables[0].Select("MainGroupType IN (2, 4, 6, 8) and Sequence<>'9999' and Sequence<>'0000' and ParentID is NULL ");
            if (drGroupRemark != null && drGroupRemark.Length > 0)
            {
                GrossProfitSequenceID = LANRERIAConvert.ToGuid(drGroupRemark[0]["ID"]);
            }

            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                // Maps the Expenses menu values onto the matching Trading and Profit and Loss
                // values. GetHashCode on an int-backed enum returns its underlying value, so it
                // works like an int cast.
                int FVType = LANRERIAConvert.ToInt32(dr["FVType"]);
                if (FVType == (int)LANRERIAMenuMaster.Expenses)
                {
                    FVType = LANRERIAMenuMaster.TradingandProfitandLossAccountDetailed.GetHashCode();
                }
                else if (FVType == (int)LANRERIAMenuMaster.ExpensesRemarks)
                {
                    FVType = LANRERIAMenuMaster.TradingandProfitandLossAccountComparativeSummarised.GetHashCode();
                }
                else if (FVType == (int)LANRERIAMenuMaster.ExpensesSummarised)
                {
                    FVType = LANRERIAMenuMaster.TradingandProfitandLossAccountSummarised.GetHashCode();
                }
                else if (FVType == (int)LANRERIAMenuMaster.ExpensesTotal)
                {
                    FVType = LANRERIAMenuMaster.TradingandProfitandLossAccount.GetHashCode();
                }
                dr["FVType"] = FVType;

                // Manufacturing Profit +ve amount when Right Aligned
                if (LANRERIAConvert.ToString(dr["Name"]) == "**Manufacturing Profit**"
                    && LANRERIAConvert.ToString(dr["Sequence"]) == "9999")
                {
                    // A right-aligned (9999) manufacturing result that is positive moves to
                    // MainGroupType 4 under the profit group. A zero or negative result keeps its
                    // type, is made positive and is renamed to a loss under the loss group; for
                    // example, -500 becomes 500 "**Manufacturing Loss**". The rename stops the
                    // later name checks from matching this row again.
                    if (LANRERIAConvert.ToDouble(dr["Amount"]) > 0)
                    {
                        dr["MainGroupType"] = 4;
                        dr["ParentID"] = GrossProfitSequenceID;
                    }
                    else
                    {
                        dr["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(dr["Amount"]));
                        dr["Name"] = "**Manufacturing Loss**";
                        dr["ParentID"] = GrossLossSequenceID;
                    }
                }

                // Manufacturing Profit +ve amount when Left Aligned
                if (LANRERIAConvert.ToString(dr["Name"]) == "**Manufacturing Profit**"
                    && LANRERIAConvert.ToString(dr["Sequence"]) == "0000")
                {
                    // A left-aligned (0000) result that is negative becomes a loss with
                    // MainGroupType 6 under the profit group. Zero or positive results stay
                    // unchanged except that they are placed under the loss group.
                    if (LANRERIAConvert.ToDouble(dr["Amount"]) < 0)
                    {
                        dr["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(dr["Amount"]));
                        dr["Name"] = "**Manufacturing Loss**";
                        dr["MainGroupType"] = 6;
                        dr["ParentID"] = GrossProfitSequenceID;
                    }
                    else
                    {
                        dr["ParentID"] = GrossLossSequenceID;
                    }
                }


                // Gross Profit +ve amount when Right Aligned
                if (LANRERIAConvert.ToString(dr["Name"]) == "**Gross Profit**"
                    && LANRERIAConvert.ToString(dr["Sequence"]) == "9999")
                {
                    // The same rule as the manufacturing row, one level later: a positive gross
                    // result gets MainGroupType 6, and a zero or negative one turns into a
                    // positive "**Gross Loss**".
                    if (LANRERIAConvert.ToDouble(dr["Amount"]) > 0)
                    {
                        dr["MainGroupType"] = 6;
                        dr["ParentID"] = GrossProfitSequenceID;
                    }
                    else
                    {
                        dr["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(dr["Amount"]));
                        dr["Name"] = "**Gross Loss**";
                        dr["ParentID"] = GrossLossSequenceID;
                    }
                }

                // Gross Profit +ve amount when Left Aligned
                if (LANRERIAConvert.ToString(dr["Name"]) == "**Gross Profit**"
                    && LANRERIAConvert.ToString(dr["Sequence"]) == "0000")
                {
                    // A negative left-aligned gross result becomes a loss of MainGroupType 8 on
                    // the profit side. A zero amount counts as profit here, whereas the 9999
                    // branches treat zero as a loss.
                    if (LANRERIAConvert.ToDouble(dr["Amount"]) < 0)
                    {
                        dr["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(dr["Amount"]));
                        dr["Name"] = "**Gross Loss**";
                        dr["MainGroupType"] = 8;
                        dr["ParentID"] = GrossProfitSequenceID;
                    }
                    else
                    {
                        dr["ParentID"] = GrossLossSequenceID;
                    }
                }

                // Net Profit +ve amount when Right Aligned
                if (LANRERIAConvert.ToString(dr["Name"]) == "**Net Profit**"
                    && LANRERIAConvert.ToString(dr["Sequence"]) == "9999")
                {
                    // A positive net result moves to MainGroupType 8 under the profit group;
                    // otherwise it becomes a positive "**Net Loss**" under the loss group.
                    if (LANRERIAConvert.ToDouble(dr["Amount"]) > 0)
                    {
                        dr["MainGroupType"] = 8;
                        dr["ParentID"] = GrossProfitSequenceID;
                    }
                    else
                    {
                        dr["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(dr["Amount"]));
                        dr["Name"] = "**Net Loss**";
                        dr["ParentID"] = GrossLossSequenceID;
                    }
                }

                if (LANRERIAConvert.ToString(dr["Name"]) == "**Profit for the year**"
                   && LANRERIAConvert.ToString(dr["Sequence"]) == "9999")
                {
                    // A positive yearly result moves to type 2 on the profit side. Otherwise it is
                    // renamed Net Loss, made positive and moved to type 1, so the split below
                    // places it on the right.
                    if (LANRERIAConvert.ToDouble(dr["Amount"]) > 0)
                    {
                        dr["MainGroupType"] = 2;
                        dr["ParentID"] = GrossProfitSequenceID;
                    }
                    else
                    {
                        dr["MainGroupType"] = 1;
                        dr["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(dr["Amount"]));
                        dr["Name"] = "**Net Loss**";
                        dr["ParentID"] = GrossLossSequenceID;
                    }
                }

            }

            DataTable dtLeft = null;

            DataTable dtRight = null;


            // Splitting a copy made after the edits above means re-classified rows already sit on
            // their new side. Even types go to the left table and odd types to the right.
            // CopyToDataTable throws on an empty array, which is why each call is guarded.
            DataTable dtTemp = m_dsToModify.Tables[0].Copy();
            DataRow[] drArrayExpenses = dtTemp.Select("MainGroupType IN (2, 4, 6, 8)");
            if (drArrayExpenses != null && drArrayExpenses.Length > 0)
            {
                dtLeft = drArrayExpenses.CopyToDataTable();
            }

            drArrayExpenses = dtTemp.Select("MainGroupType IN (1, 3, 5, 7)");
            if (drArrayExpenses != null && drArrayExpenses.Length > 0)
            {
                dtRight = drArrayExpenses.CopyToDataTable();
            }

            string strDisplay = string.Empty;
            DataTable dtTempExpenses = null;

            // Left-tree rows are written first into fresh rows, filling only the columns without
            // "_Right". Right-tree rows then fill the "_Right" columns of the row at the same
            // index. For example, a 5-row left tree and a 7-row right tree share rows 0-4, and
            // rows 5-6 carry right-side values only.
            m_dsToModify.Tables[0].Clear();
            if (dtLeft != null)
            {
                strDisplay = string.Empty;
                dtTempExpenses = dtLeft.Copy();
                // Emptying the rows while keeping the schema lets AddChildTree refill the table in
                // tree order from the copy.
                dtLeft.Rows.Clear();
                // With an empty level, top-level names are not indented. Only Amount is rolled up
                // from children into parents.
                AddChildTree(dtLeft, dtTempExpenses, string.Empty, strDisplay, new List<string>() { "Amount" });

                foreach (DataRow drTree in dtLeft.Rows)
                {
                    DataRow drNew = m_dsToModify.Tables[0].NewRow();

                    foreach (DataColumn dc in m_dsToModify.Tables[0].Columns)
                    {
                        if (!dc.ColumnName.EndsWith("_Right"))
                        {
                            drNew[dc.ColumnName] = drTree[dc.ColumnName];
                        }
                    }

                    m_dsToModify.Tables[0].Rows.Add(drNew);
                }
            }

            if (dtRight != null)
            {
                strDisplay = string.Empty;
                dtTempExpenses = dtRight.Copy();
                dtRight.Rows.Clear();
                // Each right-side row reads the column named without the "_Right" suffix, so each
                // "_Right" column in the main table needs a same-named base column in the tree.
                AddChildTree(dtRight, dtTempExpenses, string.Empty, strDisplay, new List<string>() { "Amount" });

                int RowIndex = 0;
                foreach (DataRow drTree in dtRight.Rows)
                {
                    DataRow drNew = null;

                    // Reuses a left-side row when one exists at this index; otherwise it appends a
                    // new row whose left columns stay unset.
                    if (m_dsToModify.Tables[0].Rows.Count > RowIndex)
                    {
                        drNew = m_dsToModify.Tables[0].Rows[RowIndex];
                    }
                    else
                    {
                        drNew = m_dsToModify.Tables[0].NewRow();
                        m_dsToModify.Tables[0].Rows.Add(drNew);
                    }

                    foreach (DataColumn dc in m_dsToModify.Tables[0].Columns)
                    {
                        if (dc.ColumnName.EndsWith("_Right"))
                        {
                            drNew[dc.ColumnName] = drTree[dc.ColumnName.Replace("_Right", "")];
                        }
                    }

                    RowIndex++;
                }
            }
        }

        /// <summary>
        /// Add all parent child tree
        /// </summary>
        /// <param name="dtTable"></param>
        /// <param name="dtCopy"></param>
        /// <param name="parentID"></param>
        /// <param name="level"></param>
        /// <param name="lstTotalForColumns"></param>
        private void AddChildTree(DataTable dtTable, DataTable dtCopy, string parentID, string level, List<string> lstTotalForColumns)
        {
            // Walks the tree depth-first and in preorder. Each node is appended with its name
            // prefixed by the indent, its children follow with four more spaces, and then the
            // node's Amount-style columns add up their direct children. Because the children were
            // already summed, each node ends up holding its own value plus all of its descendants.
            // For example, A(10) with child B(5) with child C(2) gives C=2, B=7 and A=17. Rows
            // whose ParentID matches no ID reached from the top are never added.
            if (dtCopy != null && dtCopy.Rows.Count > 0)
            {
                // Get all the First level group details
                DataRow[] drChilds = dtCopy.Select(parentID == string.Empty ? "ParentID is NULL" : "ParentID = '" + parentID + "'");
                if (drChilds != null && drChilds.Length > 0)
                {
                    foreach (DataRow dr in drChilds)
                    {
                        DataRow drTree = dtTable.NewRow();
                        drTree.ItemArray = dr.ItemArray;

                        drTree["Name"] = level + LANRERIAConvert.ToString(dr["Name"]);

                        // Add the detailed data to the repor
                        dtTable.Rows.Add(drTree);

                        // Get the child details
                        AddChildTree(dtTable, dtCopy, LANRERIAConvert.ToString(dr["ID"]), level + "    ", lstTotalForColumns);

                        // To get all the total (self total + child total)
                        DataRow[] drObject = dtTable.Select("ParentID = '" + drTree["ID"] + "'");

                        foreach (DataRow drChild in drObject)
                        {
                            // All the Columns must be loop here...
                            foreach (string str in lstTotalForColumns)
                            {
                                drTree[str] = LANRERIAConvert.ToDouble(drTree[str]) + LANRERIAConvert.ToDouble(drChild[str]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Customize for converting row into column for sales register.
        /// </summary>
        /// <param name="ViewClientType"></param>
        /// <param name="strErrorInfo"></param>
        private void CustomizeForLANRERIAPivot(LANRERIADataReportViewClientType ViewClientType, out string strErrorInfo)
        {
            // Loads this report's pivot settings. A query error, returned through strErrorInfo, or
            // an invalid data set makes the method return with the data untouched.
            DataSet dsColumnSettingsForPivot = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPivotReportDetail, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { m_ReportID }, true, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                // error
                return;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsColumnSettingsForPivot))
            {
                return;
            }

            // Settings are split by Type. All four kinds must be present, or the method returns
            // without changes.
            DataRow[] drPivotRow = dsColumnSettingsForPivot.Tables[0].Select("Type = " + LANRERIAPivotType.Row.GetHashCode());
            DataRow[] drPivotColumn = dsColumnSettingsForPivot.Tables[0].Select("Type = " + LANRERIAPivotType.Column.GetHashCode());
            DataRow[] drPivotData = dsColumnSettingsForPivot.Tables[0].Select("Type = " + LANRERIAPivotType.Data.GetHashCode());
            DataRow[] drPivotSubColumn = dsColumnSettingsForPivot.Tables[0].Select("Type = " + LANRERIAPivotType.SubColumn.GetHashCode());

            if (drPivotRow == null || drPivotRow.Length == 0
                || drPivotColumn == null || drPivotColumn.Length == 0
                || drPivotData == null || drPivotData.Length == 0
                || drPivotSubColumn == null || drPivotSubColumn.Length == 0)
            {
                // validation failed.
                return;
            }

            // The first Column-type setting names the data column whose distinct values become
            // column prefixes. The first Data-type setting names the column that supplies each
            // prefix's header text.
            string strRowName = LANRERIAConvert.ToString(drPivotColumn[0]["Name"]);
            string strColumnName = LANRERIAConvert.ToString(drPivotData[0]["Name"]);

            // Prepare header
            Dictionary<string, string> dicHeader = new Dictionary<string, string>();
            DataTable dtSourceData = m_dsToModify.Tables[0];

            // Builds a map from each distinct value to the header text of the first row that has
            // it. For example, values "01" and "02" with texts "Jan" and "Feb" give {"01":"Jan",
            // "02":"Feb"}.
            if (!string.IsNullOrWhiteSpace(strRowName))
            {
                foreach (DataRow dr in dtSourceData.Rows)
                {
                    string strRowKey = LANRERIAConvert.ToString(dr[strRowName]);
                    if (!dicHeader.ContainsKey(strRowKey))
                    {
                        dicHeader.Add(strRowKey, LANRERIAConvert.ToString(dr[strColumnName]));
                    }
                }
            }

            LANRERIAWebReportConfig_ColumnDetailInfo drColumn = null;
            DataColumn dcNew = null;
            List<LANRERIAWebReportConfig_ColumnDetailInfo> lstColumnInfo = new List<LANRERIAWebReportConfig_ColumnDetailInfo>();
            // Keeps only columns that were not added by an earlier customisation, so pivot column
            // settings from a previous run are dropped when the dictionary is rebuilt.
            foreach (string strCName in m_dicColumns.Keys)
            {
                if (!m_dicColumns[strCName].IsAddedByLANRERIACustomize)
                {
                    lstColumnInfo.Add(m_dicColumns[strCName]);
                }
            }

            foreach (string strCName in dicHeader.Keys)
            {
                foreach (DataRow dr in drPivotSubColumn)
                {
                    string strName = LANRERIAConvert.ToString(dr["Name"]);
                    // Skips sub-columns that have no column settings, and pivot columns that
                    // already exist in the table, so repeated runs do not add duplicates.
                    if (!m_dicColumns.ContainsKey(strName)
                        || m_dsToModify.Tables[0].Columns.Contains(strCName + "_" + strName))
                    {
                        continue;
                    }

                    switch (m_dicColumns[strName].DataType)
                    {
                        case LANRERIADataReportColumnDataType.Decimal:
                        case LANRERIADataReportColumnDataType.Integer:
                        case LANRERIADataReportColumnDataType.Money:
                        case LANRERIADataReportColumnDataType.Percentage:
                            // Numeric report types become double columns so the merge below can
                            // sum into them. Columns are named value_subcolumn, for example
                            // "01_Qty".
                            dcNew = m_dsToModify.Tables[0].Columns.Add(strCName + "_" + strName, typeof(double));
                            break;
                        case LANRERIADataReportColumnDataType.Date:
                        case LANRERIADataReportColumnDataType.DateTime:
                            dcNew = m_dsToModify.Tables[0].Columns.Add(strCName + "_" + strName, typeof(DateTime));
                            break;
                        case LANRERIADataReportColumnDataType.Text:
                        case LANRERIADataReportColumnDataType.Time:
                            dcNew = m_dsToModify.Tables[0].Columns.Add(strCName + "_" + strName, typeof(string));
                            break;
                        default:
                            dcNew = m_dsToModify.Tables[0].Columns.Add(strCName + "_" + strName, typeof(string));
                            break;
                    }

                    dcNew.Caption = strName;
                    drColumn = new LANRERIAWebReportConfig_ColumnDetailInfo();
                    drColumn.Name = dcNew.ColumnName;
                    // For the TDS register or Excel output, the group shows the source column's
                    // caption and each column shows the header text (group "Qty", column "Jan").
                    // Otherwise the group shows the source group caption combined with the header,
                    // and each column keeps the source caption.
                    if (m_MenuMaster == LANRERIAMenuMaster.TDSCalculationReportRegisterwise
                        || ViewClientType == LANRERIADataReportViewClientType.ExcelReports)
                    {
                        drColumn.GroupCaption = m_dicColumns[strName].Caption;
                        drColumn.GroupName = m_dicColumns[strName].Caption;
                        drColumn.Caption = dicHeader[strCName];
                    }
                    else
                    {
                        drColumn.GroupCaption = m_dicColumns[strName].GroupCaption + " - " + dicHeader[strCName];
                        drColumn.GroupName = dicHeader[strCName];
                        drColumn.Caption = m_dicColumns[strName].Caption;
                    }

                    drColumn.DataType = m_dicColumns[strName].DataType;
                    drColumn.DecimalPoints = m_dicColumns[strName].DecimalPoints;
                    drColumn.GrandTotal = m_dicColumns[strName].GrandTotal;
                    drColumn.GroupTotal = m_dicColumns[strName].GroupTotal;
                    drColumn.IsAddedByLANRERIACustomize = true;
                    lstColumnInfo.Add(drColumn);
                }
            }

            // Reset the new column info to original variable
            m_dicColumns.Clear();
            // Original settings come first, followed by the generated pivot columns, so the column
            // order follows this list.
            foreach (LANRERIAWebReportConfig_ColumnDetailInfo drNewColumn in lstColumnInfo)
            {
                m_dicColumns.Add(drNewColumn.Name, drNewColumn);
            }

            // Now prepare the convert row into column data.
            // And clear the rows before assing the data.
            DataTable dtTempData = m_dsToModify.Tables[0].Copy();
            // dtSourceData is the same object as Tables[0], so clearing it removes the rows but
            // keeps the pivot columns just added.
            dtSourceData.Clear();

            string strUniqueKey = string.Empty;
            DataRow drData = null;
            Dictionary<string, DataRow> dicUniqueKey = new Dictionary<string, DataRow>();
            bool blnCreateNewRow = false;
            string strColumnKey = string.Empty;

            foreach (DataRow drTempData in dtTempData.Rows)
            {
                strUniqueKey = string.Empty;
                foreach (DataRow dr in drPivotRow)
                {
                    // The key joins the Row-type setting columns with "|", so Party "P1" and
                    // Branch "B1" give "P1|B1|". The first row with a key is copied whole, and
                    // later rows with that key only contribute pivot cells.
                    strUniqueKey += LANRERIAConvert.ToString(drTempData[LANRERIAConvert.ToString(dr["Name"])]) + "|";

                }

                if (!dicUniqueKey.ContainsKey(strUniqueKey))
                {
                    drData = dtSourceData.NewRow();
                    drData.ItemArray = drTempData.ItemArray;
                    dtSourceData.Rows.Add(drData);
                    dicUniqueKey.Add(strUniqueKey, drData);
                    blnCreateNewRow = true;
                }
                else
                {
                    blnCreateNewRow = false;
                }

                foreach (DataRow dr in drPivotSubColumn)
                {
                    string strName = LANRERIAConvert.ToString(dr["Name"]);

                    strColumnKey = string.Empty;
                    // Without a column setting name, no pivot columns were created, and values
                    // merge into the sub-column itself. For example, two "P1|" rows with Qty 3 and
                    // 4 end as one row with Qty 7.
                    if (!string.IsNullOrWhiteSpace(strRowName))
                    {
                        strColumnKey = LANRERIAConvert.ToString(drTempData[strRowName]) + "_" + strName;
                    }
                    else
                    {
                        strColumnKey = strName;
                    }

                    // Numeric cells are set from the first row with the key and then add each
                    // later row's value. For example, two rows for P1 in month 01 with Qty 3 and 2
                    // give 01_Qty 5. Non-numeric cells take the value from the last row with the
                    // key.
                    if (drData.Table.Columns.Contains(strColumnKey))
                    {
                        switch (drData.Table.Columns[strColumnKey].DataType.ToString())
                        {
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Double":
                            case "System.Single":
                            case "System.Byte":
                            case "System.Int16":
                                if (blnCreateNewRow)
                                {
                                    dicUniqueKey[strUniqueKey][strColumnKey] = LANRERIAConvert.ToDouble(drTempData[strName]);
                                }
                                else
                                {
                                    dicUniqueKey[strUniqueKey][strColumnKey] = LANRERIAConvert.ToDouble(dicUniqueKey[strUniqueKey][strColumnKey])
                                        + LANRERIAConvert.ToDouble(drTempData[strName]);
                                }
                                break;
                            default:
                                dicUniqueKey[strUniqueKey][strColumnKey] = drTempData[strName];
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Modify the dataset for consolidated division report
        /// </summary>
        private void CustomizeForConsolidatedDivision()
        {
            // Runs only for the combined division, and only when the data carries a per-row
            // ConsolidatedConvRate.
            if (LANRERIAConvert.ToGuid(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.Division))
                == LANRERIAGuidConstants.DefCombinedDivisionID
                && m_dsToModify.Tables[0].Columns.Contains("ConsolidatedConvRate"))
            {
                List<string> lstDoubleColumns = new List<string>();
                foreach (string strCName in m_dicColumns.Keys)
                {
                    // Only columns of report type Decimal are scaled; Money, Integer and other
                    // numeric types are left as they are.
                    if (m_dicColumns[strCName].DataType
                        == LANRERIADataReportColumnDataType.Decimal)
                    {
                        lstDoubleColumns.Add(m_dicColumns[strCName].Name);
                    }
                }

                if (lstDoubleColumns.Count <= 0)
                {
                    // nothing to do
                    return;
                }

                // multiple those rates from stored consolidated rates
                foreach (DataRow drData in m_dsToModify.Tables[0].Rows)
                {
                    // Each call multiplies again, so calling it twice applies the rate twice. For
                    // example, an amount of 100 with a rate of 1.5 becomes 150.
                    foreach (string strColumn in lstDoubleColumns)
                    {
                        // Just apply the consolidated rate to the original amount
                        drData[strColumn] = LANRERIAConvert.ToDouble(drData[strColumn]) *
                            LANRERIAConvert.ToDouble(drData["ConsolidatedConvRate"]);
                    }
                }
            }

        }

        /// <summary>
        /// Method to Customzie Column For Musterroll Salary Structure.
        /// </summary>
        /// <param name="strErrorInfo"></param>
        private void Customize_PRMusterRollRegister(out string strErrorInfo)
        {
            // Loads the pay salary structure for the division in m_apiData from that request's
            // database. On an error or an invalid data set, the columns stay unchanged.
            DataSet dsPaySalStructure = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPaySalaryStructure, m_apiData.db_name, new object[] { m_apiData.division_id }, true, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                // error
                return;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsPaySalStructure))
            {
                return;
            }
            DataColumn dcNew = null;

            // Index 0 selects addition heads and 1 selects deduction heads, so every addition
            // column is added before any deduction column.
            for (int intReportColIndex = 0; intReportColIndex <= 1; intReportColIndex++)
            {
                DataRow[] drPivotSubColumn = dsPaySalStructure.Tables[0].Select("AddDeduct = " + intReportColIndex);
                if (drPivotSubColumn != null && drPivotSubColumn.Length > 0)
                {
                    foreach (DataRow dr in drPivotSubColumn)
                    {
                        // Add new column.
                        dcNew = m_dsToModify.Tables[0].Columns.Add("Custom_" + LANRERIAConvert.ToInt32(dr["Seq"]), typeof(double));
                        dcNew.Caption = LANRERIAConvert.ToString(dr["Description"]);
                        // Just Removed the Selection column as its Custom Column.
                        if (m_dicColumns.ContainsKey(dcNew.ColumnName))
                        {
                            // Removing any existing setting with the same name lets the Add below
                            // succeed and replaces it with the payroll head's settings.
                            m_dicColumns.Remove(dcNew.ColumnName);
                        }
                        // Add the Column Settings
                        LANRERIAWebReportConfig_ColumnDetailInfo drNewColumn = new LANRERIAWebReportConfig_ColumnDetailInfo();
                        drNewColumn.Caption = LANRERIAConvert.ToString(dr["Description"]);
                        drNewColumn.Name = dcNew.ColumnName;
                        drNewColumn.GroupCaption = intReportColIndex == 0 ? "Earned wage and other allowances" : "Deductions";
                        drNewColumn.GroupName = intReportColIndex == 0 ? "Addition" : "Deduction";
                        drNewColumn.DataType = LANRERIADataReportColumnDataType.Decimal;
                        drNewColumn.DecimalPoints = 2;
                        drNewColumn.GrandTotal = LANRERIADataReportGroupOperation.Sum;
                        drNewColumn.GroupTotal = LANRERIADataReportGroupOperation.Sum;
                        m_dicColumns.Add(drNewColumn.Name, drNewColumn);
                    }
                }
            }
            // check column against the data and set value.
            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {

                // Copies Misc<n> into Custom_<n> for n from 1 to 20, so a head with Seq 3 shows
                // Misc3. A head whose Seq falls outside 1-20 gets a column that is never filled
                // here.
                for (int intMiscColIndex = 1; intMiscColIndex <= 20; intMiscColIndex++)
                {
                    if (dr.Table.Columns.Contains("Custom_" + intMiscColIndex))
                    {
                        dr["Custom_" + intMiscColIndex] = dr["Misc" + intMiscColIndex];
                    }
                }
            }

        }
    }
}
