/*
 * Adds opening-balance rows to a stock ledger report. It reads the report filter, builds a SQL
 * aggregate that sums every stock movement dated before the From date, and appends one row per
 * result group to the first table of m_dsToModify. InsertOpeningRow_StockLedger reads its settings
 * from m_Filter and the database name from m_apiData, and collects SQL parameters into one list
 * while building the WHERE text before running the query. ReportTypeSL picks one of three
 * groupings: by item (0), by item and sub-item (1), or by jewellery lot and item (2). Each result
 * goes to the received or the issue side by the sign of its net quantity, and UpdateDataset is
 * called once after all rows are added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    partial class FWReportModifyDataSet
    {
        #region "Insert Opening Row "

        /// <summary>
        /// strErrorInfo is first assigned by the division setup call and then reassigned by
        /// GetData; a non-blank value after GetData ends the method with no rows added.
        /// </summary>
        private void InsertOpeningRow_StockLedger(out string strErrorInfo)
        {
            // Opening rows are appended to this table, the first in the dataset being modified,
            // after any rows it already holds.
            DataTable dtToModify = m_dsToModify.Tables[0];

            System.Guid gInitBranch = System.Guid.Empty;

            // Only the parameter descriptors are fetched here; their Value, Visible, ListState and
            // SelectedItemCount are read later, when the filter text is built.
            var objParamBranchID = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.BranchID);
            var objParamDivision = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.DivisionID);
            var objParamGodown = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.GodownID);
            var objParamITGroup = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ItemGroupID);
            var objParamITSubGroup = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ItemSubGroupID);
            var objParamIT = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ItemID);
            var objParamSubIT = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.SubItemID);
            var objParamSubITSubGroup = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.SubItemSubGroupID);
            var objParamJCode = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.JewelleryLotCode);
            var objParamReportTypeSL = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ReportTypeSL);

            // Both dates are converted from the filter's string values; sDate is the cut-off for
            // every opening sum, and eDate is used only by the HAVING clause.
            var sDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.FromDate));
            var eDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ToDate));

            var objParamShowNonZeroInventory = m_Filter.GetParamInfo(LANRERIAIntUtility.LANRERIADataReportParameterNameEnum.ShowNonZeroInventory);

            string sFilterSQL = string.Empty;
            // The same counter and list are passed to every CommaSeperatedIDs call below, and the
            // collected list is what GetData receives as query parameters.
            var lstParamsInfo = new List<string>();
            int intParamIdx = 0;

            // The branch condition is added only when the number of selected branches differs from
            // the company's branch count, so 3 of 3 selected adds no branch filter while 2 of 3
            // adds an IN list.
            if (objParamBranchID.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                sFilterSQL += " And ST.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(objParamBranchID.Value, ref intParamIdx, lstParamsInfo) + ") ";
            }
            // Division is filtered whenever its parameter is visible, whereas the godown check
            // below also needs a non-blank value.
            if(objParamDivision.Visible)
            {
                sFilterSQL += " And ST.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(objParamDivision.Value, ref intParamIdx, lstParamsInfo) + ") ";
            }
            if (objParamGodown.Visible && !string.IsNullOrWhiteSpace(objParamGodown.Value))
            {
                sFilterSQL += " And ST.GodownID IN (" + FCADBQueries.CommaSeperatedIDs(objParamGodown.Value, ref intParamIdx, lstParamsInfo) + ") ";
            }
            // Item, sub-group and group filters are exclusive: only the most specific one whose
            // list is not All is applied, so an item selection overrides any sub-group or group
            // choice. Sub-group and group also need their parameter visible.
            if(objParamIT.ListState != LANRERIAIntUtility.LANRERIADataReportListStateEnum.All)
            {
                sFilterSQL += " And ST.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(objParamIT.Value, ref intParamIdx, lstParamsInfo) + ") ";
            }
            else if (objParamITSubGroup.Visible && objParamITSubGroup.ListState != LANRERIAIntUtility.LANRERIADataReportListStateEnum.All)
            {
                // Sub-group and group filter on the joined master tables rather than on ST, so
                // they depend on the MstItem and MstItemSubGroup joins present in all three
                // queries.
                sFilterSQL += " And MstItem.SubGroupID IN (" + FCADBQueries.CommaSeperatedIDs(objParamITSubGroup.Value, ref intParamIdx, lstParamsInfo) + ") ";
            }
            else if(objParamITGroup.Visible && objParamITGroup.ListState != LANRERIAIntUtility.LANRERIADataReportListStateEnum.All)
            {
                sFilterSQL += " And MstItemSubGroup.GroupID IN (" + FCADBQueries.CommaSeperatedIDs(objParamITGroup.Value, ref intParamIdx, lstParamsInfo) + ") ";
            }
            // The sub-item filter is applied apart from the item chain and for every report type,
            // though only type 1 groups by sub-item.
            if (objParamSubIT.ListState != LANRERIAIntUtility.LANRERIADataReportListStateEnum.All)
            {
                sFilterSQL += " And ST.SubItemID IN (" + FCADBQueries.CommaSeperatedIDs(objParamSubIT.Value, ref intParamIdx, lstParamsInfo) + ") ";
            }
            // The lot-code filter is used only for report type 2, the only query that selects and
            // groups by JweleryLotCode.
            if (objParamJCode.ListState != LANRERIAIntUtility.LANRERIADataReportListStateEnum.All)
            {
                if (LANRERIAIntUtility.LANRERIAConvert.ToInt32(objParamReportTypeSL.Value) == 2)
                {
                    sFilterSQL += " And ST.JweleryLotCode IN (" + FCADBQueries.CommaSeperatedIDs(objParamJCode.Value, ref intParamIdx, lstParamsInfo) + ") ";
                }
            }

            string[] arrParams = null;
            
            string strQuery = string.Empty;

            // Each sum counts only rows dated before sDate, adding them when RITag is 0 and
            // subtracting otherwise. For example, a receipt of 10 and an issue of 3 before sDate
            // give StockQty 7. Rows on or after sDate add 0 but still form a group.
            if (LANRERIAIntUtility.LANRERIAConvert.ToInt32(objParamReportTypeSL.Value) == 0)
            {
                strQuery = " Select MstItemSubGroup.Name as ItemSGName, ST.ItemID, (MstItem.Code + '-' + MstItem.Name) as ItemCodeName, MstItem.Name as ItemName, MstItem.Code as ItemCode, " +
                    " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + sDate + ") then (Case When RITag = 0 then StockQty else -StockQty End) Else 0 End) as StockQty, " +
                    " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + sDate + ") then (Case When RITag = 0 then ItemValue else -ItemValue End) Else 0 End) as ItemValue " +
                    " From EtStockTransFile ST " +
                    " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                    " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                    " Where ISNULL(ST.Exclude,0) = 0 " + sFilterSQL +
                    " Group By MstItemSubGroup.Name ,ST.ItemID, (MstItem.Code + '-' + MstItem.Name), MstItem.Name, MstItem.Code ";
            }
            else if (LANRERIAIntUtility.LANRERIAConvert.ToInt32(objParamReportTypeSL.Value) == 1)
            {
                // Adding sub-item to the grouping yields one opening row per item and sub-item
                // pair.
                strQuery = " Select MstItemSubGroup.Name as ItemSGName,ST.ItemID, (MstItem.Code + '-' + MstItem.Name) as ItemCodeName, MstItem.Name as ItemName, MstItem.Code as ItemCode, ST.SubItemID, MstItemSub.Name as SubItemName, " +
                    " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + sDate + ") then (Case When RITag = 0 then StockQty else -StockQty End) Else 0 End) as StockQty, " +
                    " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + sDate + ") then (Case When RITag = 0 then ItemValue else -ItemValue End) Else 0 End) as ItemValue " +
                    " From EtStockTransFile ST " +
                    " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                    " LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = ST.SubItemID " +
                    " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                    " Where ISNULL(ST.Exclude,0) = 0 " + sFilterSQL +
                    " Group By MstItemSubGroup.Name , ST.ItemID, (MstItem.Code + '-' + MstItem.Name), MstItem.Name, MstItem.Code, ST.SubItemID, MstItemSub.Name ";
            }
            else if (LANRERIAIntUtility.LANRERIAConvert.ToInt32(objParamReportTypeSL.Value) == 2)
            {
                // Only rows with a non-blank lot code are summed; pack quantity is returned as Nos
                // and stock quantity as Carat instead of StockQty.
                strQuery = " Select MstItemSubGroup.Name as ItemSGName,ST.JweleryLotCode, ST.ItemID, MstItem.Name as ItemName, (MstItem.Code + '-' + MstItem.Name) as ItemCodeName, MstItem.Code as ItemCode, " +
                    " Sum(Case When ST.VDate < LANRERIA_QUERY_FORMATDATE(" + sDate + ") then (Case When ST.RITag = 0 then ST.PackQty else -ST.PackQty End) Else 0 End) as Nos, " +
                    " Sum(Case When ST.VDate < LANRERIA_QUERY_FORMATDATE(" + sDate + ") then (Case When ST.RITag = 0 then ST.StockQty else -ST.StockQty End) Else 0 End) as Carat, " +
                    " Sum(Case When ST.VDate < LANRERIA_QUERY_FORMATDATE(" + sDate + ") then (Case When ST.RITag = 0 then ST.ItemValue else -ST.ItemValue End) Else 0 End) as ItemValue " +
                    " From EtStockTransFile ST " +
                    " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                    " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                    " Where ISNULL(ST.Exclude,0) = 0 And ISNULL(ST.JweleryLotCode,'') <> '' " + sFilterSQL +
                    " Group By MstItemSubGroup.Name,ST.JweleryLotCode, ST.ItemID, MstItem.Name, (MstItem.Code + '-' + MstItem.Name), MstItem.Code ";
            }

            // The HAVING clause drops a group only when its opening quantity is 0 and the group
            // has no row between sDate and eDate. It is appended after the Group By of whichever
            // type was built.
            if (objParamShowNonZeroInventory.Value == "True")
            {
                // Only the quantity sum is tested, so a group whose quantity nets to 0 before
                // sDate is dropped even when its value sum is not 0, unless it has a movement in
                // the period. The parameter must equal the exact string True.
                strQuery += " Having Not(Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + sDate + ") then (Case When RITag = 0 then StockQty else -StockQty End) Else 0 End) = 0 " +
                    " And Sum(Case When ST.VDate >= LANRERIA_QUERY_FORMATDATE(" + sDate + ") And ST.VDate <= LANRERIA_QUERY_FORMATDATE(" + eDate + ") then 1 Else 0 End) = 0) ";
            }

            // GetData runs the text returned here, not the raw string built above.
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out arrParams, strQuery);

            // The parameter list gathered while building sFilterSQL is passed as an array, in the
            // order the filters were added.
            var dsBalance = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lstParamsInfo.ToArray(), true, out strErrorInfo, true);
            // Either early return happens before UpdateDataset, leaving dtToModify without opening
            // rows.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(dsBalance))
            {
                return;
            }

            // These working values are reassigned for every result row, and dblRate is set
            // explicitly to 0 when the quantity is 0.
            var newRow = default(DataRow);
            double dblStockQty = 0;
            double dblItemValue = 0;
            double dblRate = 0;
            double secQty = 0;

            // Type 2 also carries pack quantity and lot code; types 0 and 1 share the second loop.
            if (LANRERIAIntUtility.LANRERIAConvert.ToInt32(objParamReportTypeSL.Value) == 2)
            {
                foreach (DataRow rowBalance in dsBalance.Tables[0].Rows)
                {
                    secQty = LANRERIAIntUtility.LANRERIAConvert.ToDouble(rowBalance["Nos"]);
                    dblStockQty = LANRERIAIntUtility.LANRERIAConvert.ToDouble(rowBalance["Carat"]);
                    dblItemValue = LANRERIAIntUtility.LANRERIAConvert.ToDouble(rowBalance["ItemValue"]);

                    newRow = dtToModify.NewRow();
                    UpdateColumn(newRow, "FItemID", rowBalance["ItemID"]);
                    UpdateColumn(newRow, "ItemName", rowBalance["ItemName"]);
                    UpdateColumn(newRow, "ItemCode", rowBalance["ItemCode"]);
                    UpdateColumn(newRow, "ItemCodeName", rowBalance["ItemCodeName"]);
                    UpdateColumn(newRow, "JweleryLotCode", rowBalance["JweleryLotCode"]);
                    UpdateColumn(newRow, "VDate", sDate);
                    UpdateColumn(newRow, "PartyName", "   Opening");
                    UpdateColumn(newRow, "ItemSGName", rowBalance["ItemSGName"]);
                    // The net quantity and value are stored in this row's running balance columns,
                    // and the row is dated at sDate.
                    UpdateColumn(newRow, "LANRERIARunningBalance", dblStockQty);
                    UpdateColumn(newRow, "LANRERIARunningBalanceFC", dblItemValue);
                    // The rate is the absolute value divided by the signed quantity, rounded to 2
                    // places, so it takes the quantity's sign. Value 500 over 10 gives 50, and
                    // value -200 over -4 gives -50. A zero quantity gives 0 instead of a division.
                    if (dblStockQty != 0)
                    {
                        dblRate = Math.Round(Math.Abs(dblItemValue) / dblStockQty, 2);
                    }
                    else
                    {
                        dblRate = 0;
                    }

                    // A zero or positive quantity goes to the received columns. A negative one
                    // goes to the issue columns with quantity and pack count negated, while the
                    // amount keeps its sign. For example, quantity -4, pack -2 and value -200 give
                    // IssueStockQuantity 4, IssuePackQty 2 and IssueAmount -200.
                    if (dblStockQty >= 0)
                    {
                        UpdateColumn(newRow, "RecdPackQty", secQty);
                        UpdateColumn(newRow, "RecdStockQuantity", dblStockQty);
                        UpdateColumn(newRow, "RecdAmount", dblItemValue);
                        UpdateColumn(newRow, "RecdRate", dblRate);
                    }
                    else
                    {
                        UpdateColumn(newRow, "IssuePackQty", -secQty);
                        UpdateColumn(newRow, "IssueStockQuantity", -dblStockQty);
                        UpdateColumn(newRow, "IssueAmount", dblItemValue);
                        UpdateColumn(newRow, "IssueRate", dblRate);
                    }

                    dtToModify.Rows.Add(newRow);
                }
            }
            else
            {
                foreach (DataRow rowBalance in dsBalance.Tables[0].Rows)
                {
                    dblStockQty = LANRERIAIntUtility.LANRERIAConvert.ToDouble(rowBalance["StockQty"]);
                    dblItemValue = LANRERIAIntUtility.LANRERIAConvert.ToDouble(rowBalance["ItemValue"]);

                    newRow = dtToModify.NewRow();
                    UpdateColumn(newRow, "FItemID", rowBalance["ItemID"]);
                    UpdateColumn(newRow, "ItemName", rowBalance["ItemName"]);
                    UpdateColumn(newRow, "ItemCode", rowBalance["ItemCode"]);
                    UpdateColumn(newRow, "ItemCodeName", rowBalance["ItemCodeName"]);
                    UpdateColumn(newRow, "VDate", sDate);
                    UpdateColumn(newRow, "PartyName", "   Opening");
                    UpdateColumn(newRow, "LANRERIARunningBalance", dblStockQty);
                    UpdateColumn(newRow, "ItemSGName", rowBalance["ItemSGName"]);
                    UpdateColumn(newRow, "LANRERIARunningBalanceFC", dblItemValue);


                    // The same rate rule as the type 2 loop: the absolute value over the signed
                    // quantity, with 0 when the quantity is 0.
                    if (dblStockQty != 0)
                    {
                        dblRate = Math.Round(Math.Abs(dblItemValue) / dblStockQty, 2);
                    }
                    else
                    {
                        dblRate = 0;
                    }

                    // The side is chosen by sign as in the type 2 loop, but with no pack quantity
                    // columns.
                    if (dblStockQty >= 0)
                    {
                        UpdateColumn(newRow, "RecdStockQuantity", dblStockQty);
                        UpdateColumn(newRow, "RecdAmount", dblItemValue);
                        UpdateColumn(newRow, "RecdRate", dblRate);
                    }
                    else
                    {
                        UpdateColumn(newRow, "IssueStockQuantity", -dblStockQty);
                        UpdateColumn(newRow, "IssueAmount", dblItemValue);
                        UpdateColumn(newRow, "IssueRate", dblRate);
                    }

                    // Only the type 1 query returns SubItemID and SubItemName, so these columns
                    // are read just for that type.
                    if (LANRERIAIntUtility.LANRERIAConvert.ToInt32(objParamReportTypeSL.Value) == 1)
                    {
                        UpdateColumn(newRow, "FSubItemID", rowBalance["SubItemID"]);
                        UpdateColumn(newRow, "ItemSubName", rowBalance["SubItemName"]);
                    }
                    dtToModify.Rows.Add(newRow);
                }
            }

            // This is reached only when the query succeeded and returned a valid dataset, and it
            // runs once after every opening row has been added.
            UpdateDataset(dtToModify, "");

        }
        #endregion
    }
}
