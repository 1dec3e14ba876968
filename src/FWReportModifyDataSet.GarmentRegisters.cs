/*
 * Reshapes report datasets in place so they fit their report layouts, working on
 * m_dsToModify.Tables[0], which all of these methods share. Several methods first copy that table
 * and clear it, then read from the copy and append newly built rows. Others fill computed columns
 * on the existing rows. The stock valuation, credit limit and style status methods also build SQL
 * from m_Filter parameters, fetch extra data through m_apiData, and match it to report rows with
 * DataTable.Select filter strings. Running totals, groupings and FIFO consumption all depend on
 * the order in which rows arrive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    partial class FWReportModifyDataSet
    {
        /// <summary>
        /// Customize GarIssueToCutterRegister Dataset To Suit Report Requirement
        /// </summary>
        void Customize_GarIssueToCutterRegister()
        {

            // Copy keeps both the schema and the rows, so the loop below can still read the
            // original data after Tables[0] is emptied and refilled; Clear removes only rows, not
            // columns.
            DataTable dt = m_dsToModify.Tables[0].Copy();              //Copy Existing Data Table Structure
            m_dsToModify.Tables[0].Clear();                           //Clear Data From Table



            // PID and LID hold the last ID and LayerCardDetailID seen. Only a change from the
            // previous row starts a new output row, so the grouping depends on the input order.
            Guid PID = Guid.Empty;
            Guid LID = Guid.Empty;
            DataRow dr = null;

            foreach (DataRow iTempRow in dt.Rows)
            {
                // A new issue ID adds a heading row that copies the source row, blanks
                // LayerIssueQty and carries the size names.
                if (LANRERIAConvert.ToGuid(iTempRow["ID"]) != PID)
                {
                    PID = LANRERIAConvert.ToGuid(iTempRow["ID"]);

                    dr = m_dsToModify.Tables[0].NewRow();           //Add New Row
                    dr.ItemArray = iTempRow.ItemArray;
                    dr["LayerIssueQty"] = DBNull.Value;             //Make Layer Issue Qty Value To Null

                    // Copies SizeName1..SizeName20 into SizeCol1..SizeCol20, so the table must
                    // have all twenty columns of each kind.
                    for (int i = 1; i <= 20; i++)
                    {
                        dr["SizeCol" + i] = iTempRow["SizeName" + i];    //Make Size Name For Particular Row
                    }



                    m_dsToModify.Tables[0].Rows.Add(dr);            //Add Row To Data Table
                }

                // Each new layer card detail adds its own row, and dr then points at that row, so
                // the quantities below land on it.
                if (LANRERIAConvert.ToGuid(iTempRow["LayerCardDetailID"]) != LID)
                {
                    LID = LANRERIAConvert.ToGuid(iTempRow["LayerCardDetailID"]);

                    dr = m_dsToModify.Tables[0].NewRow();                           //Add New Row
                    dr.ItemArray = iTempRow.ItemArray;

                    m_dsToModify.Tables[0].Rows.Add(dr);                            //Add Row To Data Table
                }


                // Puts Qty under the size column whose SizeID matches the row's size. For example,
                // if SizeID equals SizeID3, Qty goes to SizeCol3. Later input rows for the same
                // layer card fill other size columns on the same output row.
                for (int i = 1; i <= 20; i++)
                {
                    if (LANRERIAConvert.ToGuid(iTempRow["SizeID"]) == LANRERIAConvert.ToGuid(iTempRow["SizeID" + i]))
                    {
                        dr["SizeCol" + i] = iTempRow["Qty"];                            //SizeCol1,2.. Value Update In Respective Size
                    }
                }
            }
        }
        /// <summary>
        /// Customize StockValuationDetail Dataset To Suit Report Requirement
        /// </summary>
        void Customize_StockValuationDetail(out string strErrorInfo)
        {
            // EffectiveFrom is the cutoff date. Transactions after it are excluded, and it is also
            // part of each valuation key.
            DateTime vEffectiveFrom = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.EffectiveFrom));
            LANRERIADataReportParameterInfo vParam_ItemGroup = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemGroup);
            LANRERIADataReportParameterInfo vParam_ItemSubGroup = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemSubGroup);
            LANRERIADataReportParameterInfo vParam_Item = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemName);
            LANRERIADataReportParameterInfo vParam_Division = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Division);
            LANRERIADataReportParameterInfo vParam_Branch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Branch);
            LANRERIADataReportParameterInfo vParam_Godown = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.GodownWarehouse);

            // The copy holds the original item rows to value. The cleared table receives one or
            // more rows per valued key.
            DataTable dtValuation = m_dsToModify.Tables[0].Copy();    //Copy Existing Data Table Structure
            m_dsToModify.Tables[0].Clear();                         //Clear Data From Table

            string[] _dbTableNames = null;
            List<String> lstDBParams = new List<String>();
            // pStockValuation is set to FIFOBILL here, so the newest-first sort branches are the
            // ones taken.
            LANRERIAStockValuation pStockValuation = LANRERIAStockValuation.FIFOBILL;
            // Maps each valuation key already handled to its balance, so later rows with the same
            // key are skipped and not valued twice.
            Dictionary<string, double> vDictItemRateMaintained = new Dictionary<string, double>();
            string strItemParam = string.Empty;
            // iCounter and lstDBParams go to every CommaSeperatedIDs call and then, with the
            // query, to GetData, so all filter IDs share one parameter list.
            int iCounter = 0;

            #region Query Condition

            // Only one of the group, subgroup or item filters applies, checked in that order. A
            // list left in the SelectedWithoutAll state adds no condition.
            if (vParam_ItemGroup.Visible && vParam_ItemGroup.ListState != LANRERIADataReportListStateEnum.SelectedWithoutAll)
            {
                strItemParam += " And MstItemSubGroup.GroupID IN (" + FCADBQueries.CommaSeperatedIDs(vParam_ItemGroup.Value, ref iCounter, lstDBParams) + ") ";
            }
            else if (vParam_ItemSubGroup.Visible && vParam_ItemSubGroup.ListState != LANRERIADataReportListStateEnum.SelectedWithoutAll)
            {
                strItemParam += " And MstItem.SubGroupID IN (" + FCADBQueries.CommaSeperatedIDs(vParam_ItemSubGroup.Value, ref iCounter, lstDBParams) + ") ";
            }
            else if (vParam_Item.ListState != LANRERIADataReportListStateEnum.SelectedWithoutAll)
            {
                strItemParam += " And ST.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(vParam_Item.Value, ref iCounter, lstDBParams) + ") ";
            }

            // The division filter is added whenever the parameter is visible, whatever its
            // selection state.
            if (vParam_Division.Visible)
            {
                strItemParam += " And ST.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(vParam_Division.Value, ref iCounter, lstDBParams) + ") ";
            }

            // The branch filter is added only when the number of selected branches differs from
            // the company's branch count. Selecting every branch adds no condition.
            if (vParam_Branch.Visible && vParam_Branch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strItemParam += " And ST.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(vParam_Branch.Value, ref iCounter, lstDBParams) + ") ";
            }

            if (vParam_Godown.Visible && vParam_Godown.ListState != LANRERIADataReportListStateEnum.SelectedWithoutAll)
            {
                strItemParam += " And ST.GodownID IN (" + FCADBQueries.CommaSeperatedIDs(vParam_Godown.Value, ref iCounter, lstDBParams) + ") ";
            }

            // Drops voucher types listed by GetExcludeVTypeForValuation, and godowns flagged
            // SkipForValuation. Treating a null flag as 0 keeps godowns without the flag.
            strItemParam += " And ST.Vtype not in (" + GetExcludeVTypeForValuation(out strErrorInfo) + ")";
            strItemParam += " And ISNULL(MstGodown.SkipForValuation,0) = 0 "; //Skip falg from MstBranchWarehouse

            #endregion

            // Correlated subquery for extra cost: DebitCredit 0 adds and any other value
            // subtracts. The outer ISNULL turns "no rows" into 0.
            string strExtraCost = " ISNULL( (Select Sum(Case When DebitCredit = 0 then ExtraCost Else -ExtraCost End) From EtStockTransFileExtraCost Where 1=1 ";

            // When goods receipts update stock, extra cost is taken from purchase invoice lines
            // linked to the receipt line through EtLinkage. Otherwise it is matched directly to
            // the stock line's detail ID.
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(m_apiData, LANRERIAMenuMaster.GoodReceipt, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
            {
                strExtraCost += " And DocumentDetailID in (Select DetailID From EtLinkage Where VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + " And DeliveryItemID = ST.VDetailID) ";
            }
            else
            {
                strExtraCost += " And DocumentDetailID = ST.VDetailID ";
            }
            strExtraCost += " ), 0) ";

            // Pulls stock lines up to the cutoff, skipping rows with RITag set, excluded rows, and
            // every line of a voucher that has any cancelled line. For goods receipts,
            // PurchaseDetail joins the first linked invoice's number, dd/MM/yyyy date, reference
            // number, optional reference date and party name with " | "; Right('0'+…,2) pads day 5
            // to "05". The cutoff is embedded as text and parsed with style 103.
            string strQuery = @" Select ST.ItemID, ST.BranchID, ST.GodownID, ST.DivisionID, ST.SubItemID, ST.CombinedVNo, ST.VDate, ST.StockQty, ST.ItemValue, " + strExtraCost + @" as ExtraCost, 
(Case When ST.VType = " + LANRERIAMenuMaster.GoodReceipt.GetHashCode() + @" then 
 (Select Top 1 Inv.CombinedVNo + ' | ' +
               Right('0'+Cast(Day(Inv.VDate) as nVarchar(2)),2) + '/' + Right('0'+Cast(Month(Inv.VDate) as nVarchar(2)),2) + '/' + Cast(Year(Inv.VDate) as nVarchar(4)) + ' | ' +
               ISNULL(Inv.RefDocNo, '') + (Case When Inv.RefDate IS NOT NULL then ' | ' + Right('0'+Cast(Day(Inv.RefDate) as nVarchar(2)),2) + '/' + Right('0'+Cast(Month(Inv.RefDate) as nVarchar(2)),2) + '/' + Cast(Year(Inv.RefDate) as nVarchar(4)) End) + ' | ' +
               MstParty.Name 
 From EtLinkage GRNVsInv 
 LEFT OUTER JOIN EtBillFile Inv ON Inv.ID = GRNVsInv.VoucherID 
 LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = Inv.PartyID 
 Where GRNVsInv.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + @" And GRNVsInv.DeliveryItemID = ST.VDetailID) 
 else '' End) as PurchaseDetail 
 From EtStockTransFile ST 
 LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID 
 LEFT OUTER JOIN MstBranchWarehouse mstGodown ON mstGodown.ID = ST.GodownID 
 LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID 
 LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID 
 Where 1=1 " + strItemParam + @" And ST.RITag = 0 
 And ISNULL(ST.Exclude,0) = 0 
 And ST.VID Not IN (Select Distinct VID From EtStockTransFile Where ISNULL(CancelFlag, 0) = 1) 
 And ST.VDate <= Convert(DateTime, '" + vEffectiveFrom + @"', 103) ";

            // Newest first, so the quantity still in hand is matched against the most recent
            // transactions before older ones.
            if (pStockValuation == LANRERIAStockValuation.FIFOBILL)
            {
                strQuery += " Order By VDate Desc, CombinedVNo Desc, ST.RowVersion Desc ";
            }
            else
            {
                strQuery += " Order By VDate, CombinedVNo, ST.RowVersion ";
            }
            // If the fetch reports an error or returns no valid data, the method returns with
            // Tables[0] already cleared, so the report comes out empty.
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out _dbTableNames, strQuery);
            DataSet dsTransactionData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lstDBParams.ToArray(), true, out strErrorInfo, true);
            if (!String.IsNullOrWhiteSpace(strErrorInfo))
                return;
            if (LANRERIAValidateData.IsNotValidDataSet(dsTransactionData))
                return;

            // Per item: index 0 sums ItemValue plus ExtraCost and index 1 sums Qty. The key is
            // ItemID alone, so totals combine every branch, godown and division of that item.
            Dictionary<Guid, List<double>> pDictPartyWiseTotal = new Dictionary<Guid, List<double>>();

            foreach (DataRow r in dtValuation.Rows)
            {
                Guid pItemID = LANRERIAConvert.ToGuid(r["ItemID"]);

                FCAItemRateValuationInput pValuationKey = new FCAItemRateValuationInput();
                pValuationKey.BranchID = LANRERIAConvert.ToGuid(r["BranchID"]);
                pValuationKey.CurrencyID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BaseCurrencyID);
                pValuationKey.DivisionID = LANRERIAConvert.ToGuid(r["DivisionID"]);
                pValuationKey.EffectiveFrom = vEffectiveFrom;
                pValuationKey.GodownID = LANRERIAConvert.ToGuid(r["GodownID"]);
                pValuationKey.ItemID = pItemID;
                pValuationKey.SubItemID = LANRERIAConvert.ToGuid(r["SubItemID"]);
                pValuationKey.UPCID = LANRERIAConvert.ToGuid(r["UPCID"]);
                // The key string serves as the dictionary key and also as the DataTable.Select
                // filter at the sort below, so it must be a valid filter expression.
                string strValuationKey = FWReportFunction.GetStockValuationKey(m_apiData, pValuationKey, out strErrorInfo);

                if (!vDictItemRateMaintained.ContainsKey(strValuationKey))                                  //if that key is not maintained
                {                                                                                           //then only calculate else skip item

                    // dBalance is the quantity to value for this key. Transactions are consumed
                    // against it until it runs out.
                    double dBalance = FWReportFunction.GetStockValuationBalance(dtValuation, strValuationKey);          //Stock Qty

                    vDictItemRateMaintained.Add(strValuationKey, dBalance);

                    // The first output row for the key is a copy of the source row. Its VNo
                    // decides below whether the first transaction reuses it.
                    DataRow drToAdd = m_dsToModify.Tables[0].NewRow();                                      //Add one row From Before Datatable Having Item
                    drToAdd.ItemArray = r.ItemArray;
                    m_dsToModify.Tables[0].Rows.Add(drToAdd);

                    DataRow[] _rowsToConsume = null;
                    if (pStockValuation == LANRERIAStockValuation.FIFOBILL)
                    {
                        _rowsToConsume = dsTransactionData.Tables[0].Select(strValuationKey, "VDate DESC, CombinedVNo DESC ");    //Transaction Data Attached To Key
                    }
                    else
                    {
                        _rowsToConsume = dsTransactionData.Tables[0].Select(strValuationKey, "VDate, CombinedVNo ");        //Transaction Data Attached To Key
                    }

                    // With no matching transactions, the key keeps just its copied row and adds
                    // nothing to the item totals.
                    if (_rowsToConsume == null || _rowsToConsume.Length == 0)
                    {
                        continue;
                    }

                    DataRow drTransaction = null;

                    // If the copied row has no VNo, the first transaction fills it. Every other
                    // transaction adds a fresh copy of the source row, because VNo is set further
                    // down.
                    foreach (DataRow dataRow in _rowsToConsume)
                    {
                        if (string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(drToAdd["VNo"])))
                        {
                            drTransaction = drToAdd;
                        }
                        else
                        {
                            drTransaction = m_dsToModify.Tables[0].NewRow();

                            drTransaction.ItemArray = r.ItemArray;

                            m_dsToModify.Tables[0].Rows.Add(drTransaction);
                        }

                        double dTransactionQty = LANRERIAConvert.ToDouble(dataRow["StockQty"]);
                        // A transaction that fits the balance is taken whole. Otherwise value and
                        // extra cost are prorated: with balance 30 and transactions of 20 then 15,
                        // the first row gets Qty 20 at full value, and the second gets Qty 10 with
                        // 10/15 of its value and extra cost.
                        if (dBalance >= dTransactionQty)
                        {
                            drTransaction["Qty"] = dTransactionQty;
                            drTransaction["ItemValue"] = LANRERIAConvert.ToDouble(dataRow["ItemValue"]);
                            drTransaction["ExtraCost"] = LANRERIAConvert.ToDouble(dataRow["ExtraCost"]);
                        }
                        else
                        {
                            drTransaction["Qty"] = dBalance;
                            drTransaction["ItemValue"] = (dBalance / dTransactionQty) * LANRERIAConvert.ToDouble(dataRow["ItemValue"]);
                            drTransaction["ExtraCost"] = (dBalance / dTransactionQty) * LANRERIAConvert.ToDouble(dataRow["ExtraCost"]);
                        }
                        drTransaction["VNo"] = dataRow["CombinedVNo"];
                        drTransaction["VDate"] = dataRow["VDate"];
                        drTransaction["PurchaseDetail"] = dataRow["PurchaseDetail"];

                        if (!pDictPartyWiseTotal.ContainsKey(pItemID))
                        {
                            //Value and Qty
                            pDictPartyWiseTotal.Add(pItemID, new List<double>() { 0, 0 });
                        }

                        // Adds the row's written value and quantity, so prorated amounts count
                        // only their used share.
                        pDictPartyWiseTotal[pItemID][0] += LANRERIAConvert.ToDouble(drTransaction["ItemValue"]) + LANRERIAConvert.ToDouble(drTransaction["ExtraCost"]);
                        pDictPartyWiseTotal[pItemID][1] += LANRERIAConvert.ToDouble(drTransaction["Qty"]);

                        // The full transaction quantity is subtracted, so the balance can go
                        // negative. In the example, 10 − 15 = −5 ends the loop.
                        dBalance -= dTransactionQty;

                        if (dBalance <= 0)
                        {
                            break;
                        }
                    }
                }
            }

            // Writes item-level totals onto every output row of that item. For example, value 900
            // over qty 30 gives EffectiveRate 30; with zero quantity the rate is left as it was.
            foreach (DataRow pdr in m_dsToModify.Tables[0].Rows)
            {
                Guid pItemID = LANRERIAConvert.ToGuid(pdr["ItemID"]);

                if (pDictPartyWiseTotal.ContainsKey(pItemID))
                {
                    pdr["TotalValue"] = pDictPartyWiseTotal[pItemID][0];
                    if (pDictPartyWiseTotal[pItemID][1] != 0)
                    {
                        pdr["EffectiveRate"] = (pDictPartyWiseTotal[pItemID][0] / pDictPartyWiseTotal[pItemID][1]);
                    }
                }
            }
        }
        /// <summary>
        /// Customize GarProductionRegister Dataset To Suit Report Requirement
        /// </summary>
        void Customize_GarProductionRegister()
        {
            // The copy keeps the original rows for reading. Its rows also serve as accumulators
            // before being copied back into the cleared table.
            DataTable dtProdReg = m_dsToModify.Tables[0].Copy();                 //Copy Existing Data Table Structure
            m_dsToModify.Tables[0].Clear();                                      //Clear Data From Table

            // Keyed "orderID|colorID". Holds the first source row of each order and colour pair,
            // and size quantities are summed into that row in place.
            Dictionary<string, DataRow> pDictRelCat = new Dictionary<string, DataRow>();
            // Per order, two detached rows made with NewRow and never added to a table: index 0 is
            // the heading carrying size names, index 1 is the order total.
            Dictionary<string, List<DataRow>> pDictOrderWiseTotal = new Dictionary<string, List<DataRow>>();

            foreach (DataRow r in dtProdReg.Rows)
            {
                string strProdOrderID = LANRERIAConvert.ToString(r["ID"]);
                string strKey = strProdOrderID + "|" + LANRERIAConvert.ToString(r["ColorID"]);

                if (!pDictRelCat.ContainsKey(strKey))
                {
                    pDictRelCat.Add(strKey, r);
                }

                if (!pDictOrderWiseTotal.ContainsKey(strProdOrderID))
                {
                    pDictOrderWiseTotal.Add(strProdOrderID, new List<DataRow>());

                    // Both start as copies of the order's first source row, so the heading and
                    // total inherit its non-size columns.
                    DataRow dr1 = dtProdReg.NewRow();
                    DataRow dr2 = dtProdReg.NewRow();

                    dr1.ItemArray = r.ItemArray;
                    dr2.ItemArray = r.ItemArray;

                    pDictOrderWiseTotal[strProdOrderID].Add(dr1);
                    pDictOrderWiseTotal[strProdOrderID].Add(dr2);
                }

                // Only sequences 1 to 12 map to columns S1 to S12. Rows with any other sequence
                // add nothing to the sums.
                int iSizeSeq = LANRERIAConvert.ToInt32(r["Sequence"]);

                if (iSizeSeq >= 1 && iSizeSeq <= 12)
                {
                    //Color wise
                    pDictOrderWiseTotal[strProdOrderID][0]["S" + iSizeSeq] = r["SizeName"];
                    // Adds the day's quantity into the size column and the colour total. Two Red
                    // rows at sequence 2 with ForTheDay 5 and 7 add 12 to S2.
                    pDictRelCat[strKey]["S" + iSizeSeq] = LANRERIAConvert.ToDouble(pDictRelCat[strKey]["S" + iSizeSeq]) + LANRERIAConvert.ToDouble(r["ForTheDay"]);
                    pDictRelCat[strKey]["ColorTotal"] = LANRERIAConvert.ToDouble(pDictRelCat[strKey]["ColorTotal"]) + LANRERIAConvert.ToDouble(r["ForTheDay"]);

                    //Total
                    pDictOrderWiseTotal[strProdOrderID][1]["S" + iSizeSeq] = LANRERIAConvert.ToDouble(pDictOrderWiseTotal[strProdOrderID][1]["S" + iSizeSeq]) + LANRERIAConvert.ToDouble(r["ForTheDay"]);
                    pDictOrderWiseTotal[strProdOrderID][1]["ColorTotal"] = LANRERIAConvert.ToDouble(pDictOrderWiseTotal[strProdOrderID][1]["ColorTotal"]) + LANRERIAConvert.ToDouble(r["ForTheDay"]);
                }
            }

            string strPrevID = string.Empty;
            DataRow dr = null;
            // A new heading is written whenever a key's order ID differs from the previous key's.
            // The previous order's total comes first.
            foreach (String strKey in pDictRelCat.Keys)
            {
                string strProdOrderID = LANRERIAConvert.ToString(pDictRelCat[strKey]["ID"]);
                if (strProdOrderID != strPrevID)
                {
                    //Whenever Production Order is change, total row will be added.
                    if (strPrevID != "")
                    {
                        // The total row copies the order's summed scratch row and is labelled
                        // "Total".
                        dr = m_dsToModify.Tables[0].NewRow();
                        dr.ItemArray = pDictOrderWiseTotal[strPrevID][1].ItemArray;
                        dr["ColorName"] = "Total";      //Adding Total Row -- Color Name
                        m_dsToModify.Tables[0].Rows.Add(dr);
                    }

                    //Adding heading row and label row
                    dr = m_dsToModify.Tables[0].NewRow();
                    dr.ItemArray = pDictOrderWiseTotal[strProdOrderID][0].ItemArray;
                    dr["ColorName"] = "";      //For Add Empty Row -- Color Name
                    m_dsToModify.Tables[0].Rows.Add(dr);
                }

                //Adding data row
                dr = m_dsToModify.Tables[0].NewRow();
                dr.ItemArray = pDictRelCat[strKey].ItemArray;
                m_dsToModify.Tables[0].Rows.Add(dr);

                strPrevID = strProdOrderID;
            }

            // The loop writes an order's total only when the next order starts, so the last
            // order's total is added here. An empty input adds nothing.
            if (strPrevID != "")
            {
                dr = m_dsToModify.Tables[0].NewRow();
                dr.ItemArray = pDictOrderWiseTotal[strPrevID][1].ItemArray;
                dr["ColorName"] = "Total";      //Adding Total Row -- Color Name
                m_dsToModify.Tables[0].Rows.Add(dr);
            }
        }
        /// <summary>
        /// Customize CartonInStock Dataset To Suit Report Requirement
        /// </summary>
        void Customize_CartonInStock()
        {
            // Counts distinct carton numbers for each division, branch and godown, then writes
            // that count onto every row of the location.
            string strKey = string.Empty;
            string strCartonNo = string.Empty;
            Dictionary<string, List<string>> pDictCartonCount = new Dictionary<string, List<string>>();

            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                // Division, branch and godown are converted to Guids before joining, so the key
                // has a fixed form even when cells are empty.
                strKey = LANRERIAConvert.ToGuid(dr["DivisionID"]) + "|" + LANRERIAConvert.ToGuid(dr["BranchID"]) + "|" + LANRERIAConvert.ToGuid(dr["GodownID"]);
                strCartonNo = LANRERIAConvert.ToString(dr["CartonNo"]);
                
                if (!pDictCartonCount.ContainsKey(strKey))
                {
                    pDictCartonCount.Add(strKey, new List<string>());
                }

                // Each carton number is stored once per location. Two rows for carton "C1" in the
                // same godown count as one.
                if (!pDictCartonCount[strKey].Contains(strCartonNo))
                {
                    pDictCartonCount[strKey].Add(strCartonNo);
                }
            }

            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                strKey = LANRERIAConvert.ToGuid(dr["DivisionID"]) + "|" + LANRERIAConvert.ToGuid(dr["BranchID"]) + "|" + LANRERIAConvert.ToGuid(dr["GodownID"]);
                // Every row's key was added in the first pass, so this check always holds here.
                if (pDictCartonCount.ContainsKey(strKey))
                {
                    dr["CartonCount"] = pDictCartonCount[strKey].Count;
                }
            }
        }
        /// <summary>
        /// Customize CustomerPartyExceedingCreditLimit Dataset To Suit Report Requirement
        /// </summary>
        void Customize_CustomerPartyExceedingCreditLimit(out string strErrorInfo)
        {
            // Cleared first so the early return on missing columns still assigns the out
            // parameter.
            strErrorInfo = "";

            // Without DaysExceedCredit or CreditLimit columns there is nothing to compute, so the
            // rows stay unchanged.
            if (!m_dsToModify.Tables[0].Columns.Contains("DaysExceedCredit") || !m_dsToModify.Tables[0].Columns.Contains("CreditLimit"))
                return;

            List<String> lstDBParams = new List<String>();
            string strItemParam = string.Empty;
            int iCounter = 0;
            LANRERIADataReportParameterInfo vParam_Party = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PartyName);
            DateTime vAsOnDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.EffectiveFrom));

            // Party IDs are filtered only when the list is not in the SelectedWithoutAll state.
            if (vParam_Party.ListState != LANRERIADataReportListStateEnum.SelectedWithoutAll)
            {
                strItemParam += " And EtTransactionMaster.PartyID IN (" + FCADBQueries.CommaSeperatedIDs(vParam_Party.Value, ref iCounter, lstDBParams) + ") ";
            }

            // Only transactions up to the as-on date count toward the balance.
            string strQuery = @" Select DebitCredit, Amount, VDate, PartyID, SubPartyID 
 From EtTransactionMaster 
 Where 1=1 " + strItemParam + @" 
 And VDate <= Convert(DateTime, '" + vAsOnDate + @"', 103) 
 Order By DebitCredit, VDate ";

            String[] _dbTableName = null;
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out _dbTableName, strQuery);
            DataSet dsTransactionData = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lstDBParams.ToArray(), true, out strErrorInfo, true);
            if (!String.IsNullOrWhiteSpace(strErrorInfo))
                return;
            if (LANRERIAValidateData.IsNotValidDataSet(dsTransactionData))
                return;

            foreach (DataRow r in m_dsToModify.Tables[0].Rows)
            {
                DataRow[] _rowsToConsume = null;

                // Rows with a sub-party match transactions by sub-party. A null SubPartyID is
                // compared as the empty Guid. Other rows match by party.
                if (LANRERIAConvert.ToGuid(r["SubPartyID"]) != Guid.Empty)
                {
                    strItemParam = "ISNULL(SubPartyID, '" + Guid.Empty + "') = '" + LANRERIAConvert.ToGuid(r["SubPartyID"]) + "'";
                }
                else
                {
                    strItemParam = "PartyID = '" + LANRERIAConvert.ToGuid(r["PartyID"]) + "'";
                }

                // Credit entries (DebitCredit 1) add to the headroom.
                _rowsToConsume = dsTransactionData.Tables[0].Select(strItemParam + " And DebitCredit = 1 ");

                // Headroom starts at the credit limit plus every credit up to the as-on date.
                double dNetCrLmt = LANRERIAConvert.ToDouble(r["CreditLimit"]);

                if (_rowsToConsume != null && _rowsToConsume.Length > 0)
                {
                    foreach (DataRow dataRow in _rowsToConsume)
                    {
                        dNetCrLmt += LANRERIAConvert.ToDouble(dataRow["Amount"]);
                    }
                }

                // Rows with no debit entries are left without DaysExceedCredit.
                _rowsToConsume = dsTransactionData.Tables[0].Select(strItemParam + " And DebitCredit = 0 ");
                if (_rowsToConsume == null || _rowsToConsume.Length == 0)
                {
                    continue;
                }

                // Debits are subtracted in turn. The first one that pushes headroom below zero
                // sets the days. With limit 1000, credits 500, and debits of 800 then 900 dated 20
                // days before the as-on date, 1500 − 800 = 700, 700 − 900 = −200, so
                // DaysExceedCredit = 20. If the headroom never goes negative, the column is left
                // as it was.
                foreach (DataRow dataRow in _rowsToConsume)
                {
                    dNetCrLmt -= LANRERIAConvert.ToDouble(dataRow["Amount"]);

                    if (dNetCrLmt < 0)
                    {
                        r["DaysExceedCredit"] = vAsOnDate.Subtract(LANRERIAConvert.ToDateTime(dataRow["VDate"])).Days;
                        break;
                    }
                }
            }
            
        }
        /// <summary>
        /// Customize GarStyleKNPStatusReport Dataset To Suit Report Requirement
        /// </summary>
        void Customize_GarStyleKNPStatusReport(out string strErrorInfo)
        {
            strErrorInfo = "";
            // An empty report dataset needs no lookups, so the method returns before querying.
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
            {
                return;
            }

            #region Query

            LANRERIADataReportParameterInfo pBP = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.StyleName);

            string strBPIDs = string.Empty;
            List<String> lstDBParams = new List<String>();
            int iCounter = 0;
            String[] _dbTableNames = null;

            // The same style condition is used in both halves of the union, where SD is aliased to
            // a different table each time.
            if (pBP.ListState != LANRERIADataReportListStateEnum.SelectedWithoutAll)
            {
                strBPIDs = strBPIDs + " And SD.StyleID IN (" + FCADBQueries.CommaSeperatedIDs(pBP.Value, ref iCounter, lstDBParams) + ") ";
            }

            // Type 1 rows carry shade names per element detail and combo. Type 2 rows carry fabric
            // percentages cast to text per element detail. Both go into Name.
            string strProdQuery = @" (Select 1 as Type, ElementDetailID, Shade.Name, SD.ComboID 
 From GarMstFabricShadeDetail SD 
  LEFT OUTER JOIN MstCommon Shade ON Shade.ID = SD.YarnShadeID 
 Where 1=1 " + strBPIDs + @") 
       UNION ALL 
       (Select 2 as Type, SD.ID as ElementDetailID, Cast(F.Percentage as nvarchar) as Name,Null as ComboID 
 From GarMstStyleElementFabricDetail F 
 LEFT OUTER JOIN GarMstStyleElementDetail SD ON SD.ID = F.DetailID 
 Where 1=1 " + strBPIDs + @") ";

            strProdQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out _dbTableNames, strProdQuery);
            DataSet dsProduction = LANRERIAWebDataUtility.GetData(strProdQuery, m_apiData.db_name, lstDBParams.ToArray(), true, out strErrorInfo, true);
            if (!String.IsNullOrWhiteSpace(strErrorInfo))
                return;
            if (LANRERIAValidateData.IsNotValidDataSet(dsProduction))
                return;

            #endregion

            foreach (DataRow dr in m_dsToModify.Tables[0].Rows)
            {
                DataRow[] _mRows = null;
                string strPerc = string.Empty;

                #region Percentage

                // Percentages are joined with ", " and the trailing two characters removed, so 60
                // and 40 become "60, 40". With no match the column gets an empty string.
                _mRows = dsProduction.Tables[0].Select("Type = 2 And ElementDetailID = '" + dr["ElementDetID"] + "'");
                if (_mRows != null && _mRows.Length != 0)
                {
                    foreach (DataRow dataRow in _mRows)
                    {
                        strPerc = strPerc + LANRERIAConvert.ToString(dataRow["Name"]) + ", ";
                    }
                }

                if (!String.IsNullOrWhiteSpace(strPerc))
                {
                    strPerc = strPerc.Remove(strPerc.Length - 2);
                }
                dr["Percentage"] = strPerc;

                #endregion

                #region Shade Name

                string strShade = string.Empty;
                // Shades must match both the element detail and the combo. They are joined with "
                // / " and the trailing three characters removed.
                _mRows = dsProduction.Tables[0].Select("Type = 1 And ElementDetailID = '" + dr["ElementDetID"] + "' and ComboID = '" + dr["ComboID"] + "'");
                if (_mRows != null && _mRows.Length != 0)
                {
                    foreach (DataRow dataRow in _mRows)
                    {
                        strShade = strShade + LANRERIAConvert.ToString(dataRow["Name"]) + " / ";
                    }
                }

                if (!String.IsNullOrWhiteSpace(strShade))
                {
                    strShade = strShade.Remove(strShade.Length - 3);
                }
                dr["Shade"] = strShade;

                #endregion
            }
        }
        /// <summary>
        /// Customize ServiceTaxServiceTaxRegister Dataset To Suit Report Requirement
        /// </summary>
        void Customize_ServiceTaxServiceTaxRegister()
        {
            // Needs at least one row, because the opening balances are read from the first row.
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
                return;

            double dServiceTax_Opening = 0, dEduCess_Opening = 0, dSheCess_Opening = 0;
            double dServiceTax_Balance = 0, dEduCess_Balance = 0, dSheCess_Balance = 0;

            // Only the first row's openings are used. Every later row's opening is overwritten
            // with the previous row's closing, so row order sets the running balance.
            dServiceTax_Opening = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["ServiceTax_Opening"]);
            dEduCess_Opening = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["EduCess_Opening"]);
            dSheCess_Opening = LANRERIAConvert.ToDouble(m_dsToModify.Tables[0].Rows[0]["SheCess_Opening"]);

            foreach (DataRow r in m_dsToModify.Tables[0].Rows)
            {
                r["ServiceTax_Opening"] = dServiceTax_Opening;
                r["EduCess_Opening"] = dEduCess_Opening;
                r["SheCess_Opening"] = dSheCess_Opening;

                // Closing = opening + credit − debit, and available credit = opening + credit.
                // With opening 100, credit 50 and debit 30, available is 150, closing is 120, and
                // the next row opens at 120.
                dServiceTax_Balance = dServiceTax_Opening + LANRERIAConvert.ToDouble(r["ServiceTax_Credit"]) - LANRERIAConvert.ToDouble(r["ServiceTax_Debit"]);
                dEduCess_Balance = dEduCess_Opening + LANRERIAConvert.ToDouble(r["EduCess_Credit"]) - LANRERIAConvert.ToDouble(r["EduCess_Debit"]);
                dSheCess_Balance = dSheCess_Opening + LANRERIAConvert.ToDouble(r["SheCess_Credit"]) - LANRERIAConvert.ToDouble(r["SheCess_Debit"]);

                r["ServiceTax_AvailableCredit"] = dServiceTax_Opening + LANRERIAConvert.ToDouble(r["ServiceTax_Credit"]);
                r["EduCess_AvailableCredit"] = dEduCess_Opening + LANRERIAConvert.ToDouble(r["EduCess_Credit"]);
                r["SheCess_AvailableCredit"] = dSheCess_Opening + LANRERIAConvert.ToDouble(r["SheCess_Credit"]);

                r["ServiceTax_Closing"] = dServiceTax_Balance;
                r["EduCess_Closing"] = dEduCess_Balance;
                r["SheCess_Closing"] = dSheCess_Balance;

                dServiceTax_Opening = dServiceTax_Balance;
                dEduCess_Opening = dEduCess_Balance;
                dSheCess_Opening = dSheCess_Balance;
            }
        }
        /// <summary>
        /// Customize UserMasterAndPrivileges Dataset To Suit Report Requirement
        /// </summary>
        void Customize_UserMasterAndPrivileges()
        {
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
                return;

            foreach (DataRow r in m_dsToModify.Tables[0].Rows)
            {
                // AuthoritySetup is a "|"-separated list whose positions map to the columns below.
                // Split returns at least one element, so position 0 is always written, and columns
                // past the last present value are left unchanged.
                string[] _arrSpl = LANRERIAConvert.ToString(r["AuthoritySetup"]).Split("|".ToCharArray());

                if (_arrSpl.Length > 0)
                { r["AllowBackDate"] = _arrSpl[0]; }
                if (_arrSpl.Length > 1)
                { r["AllowPostDate"] = _arrSpl[1]; }
                if (_arrSpl.Length > 2)
                { r["CreditLimit"] = _arrSpl[2]; }
                if (_arrSpl.Length > 3)
                { r["CreditDays"] = _arrSpl[3]; }
                // Positions 4 to 11 are turned into display text. Any value matching none of the
                // listed options falls to the last choice: "No", "Don't Allow" or "Machine".
                if (_arrSpl.Length > 4)
                { r["AllowRecuringPosting"] = LANRERIAConvert.ToInt32(_arrSpl[4]) == (int)LANRERIAYesNo.Yes ? "Yes" : "No"; }
                if (_arrSpl.Length > 5)
                { r["PendingActivityAlert"] = LANRERIAConvert.ToInt32(_arrSpl[5]) == (int)LANRERIAYesNo.Yes ? "Yes" : "No"; }
                if (_arrSpl.Length > 6)
                { r["NegStock"] = LANRERIAConvert.ToInt32(_arrSpl[6]) == (int)FCANegativeHandling.AllowWithMessage ? "Allow With Message" : LANRERIAConvert.ToInt32(_arrSpl[6]) == (int)FCANegativeHandling.Allow ? "Allow" : "Don't Allow"; }
                if (_arrSpl.Length > 7)
                { r["NegCashBalance"] = LANRERIAConvert.ToInt32(_arrSpl[7]) == (int)FCANegativeHandling.AllowWithMessage ? "Allow With Message" : LANRERIAConvert.ToInt32(_arrSpl[7]) == (int)FCANegativeHandling.Allow ? "Allow" : "Don't Allow"; }
                if (_arrSpl.Length > 8)
                { r["NegBankBalance"] = LANRERIAConvert.ToInt32(_arrSpl[8]) == (int)FCANegativeBankBalncHandling.OverLimit ? "Beyond OD Limit" : LANRERIAConvert.ToInt32(_arrSpl[8]) == (int)FCANegativeBankBalncHandling.WithinLimit ? "Upto OD Limit" : "Don't Allow"; }
                if (_arrSpl.Length > 9)
                { r["BudgetExceed"] = LANRERIAConvert.ToInt32(_arrSpl[9]) == (int)FCANegativeHandling.AllowWithMessage ? "Allow With Message" : LANRERIAConvert.ToInt32(_arrSpl[9]) == (int)FCANegativeHandling.Allow ? "Allow" : "Don't Allow"; }
                if (_arrSpl.Length > 10)
                { r["AllowAutoReqBasedOnLevel"] = LANRERIAConvert.ToInt32(_arrSpl[10]) == (int)LANRERIAYesNo.Yes ? "Yes" : "No"; }
                if (_arrSpl.Length > 11)
                { r["POSCounter"] = LANRERIAConvert.ToInt32(_arrSpl[11]) == (int)FCACounterType.Store ? "Store" : "Machine"; }
            }
        }
    }
}
