/*
 * Rewrites the report table in m_dsToModify.Tables[0] in place, in one of three ways chosen by
 * report, using the parameters held in m_Filter. The ageing summary folds bill rows into one row
 * per branch and party, totals bills and payments, and spreads the amounts into ageing bucket
 * columns. The pending-statistics method drops the incoming rows and runs one UNION ALL query
 * across the selected menus to count documents and pending documents per branch. The cost analysis
 * rebuilds the table as sections of generic Col columns: style information, a combo by size
 * quantity grid, and a requisition cost breakdown from its own query. Each method clears the rows
 * but keeps the schema, so NewRow produces rows with the report's columns.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        #region CustomizeDataSetAccordingToReportName

        /// <summary>
        /// Groups rows by branch and party, keyed "BranchID|PartyID". The first source row for a
        /// key supplies every other column. Each row's age is the end date minus its BillDate in
        /// whole days. If there is no ageing list, or the age is past the last range's To, the
        /// amounts go to bucket 7. Otherwise they go to the first range that holds the age.
        /// Example: with ranges 0-30 and 31-60, a 45-day bill lands in BillAgeing2/PayAgeing2 and a
        /// 100-day bill in BillAgeing7. Only the last entry's To is checked as the upper end of the
        /// list.
        /// </summary>
        private void Customize_BillCollectionSummary_Ageing()
        {
            DataTable dtMainDataTable = m_dsToModify.Tables[0];
            // The copy is taken before Rows.Clear, because clearing empties the table that is
            // being read.
            DataTable dtOrgDataTable = dtMainDataTable.Copy();

            dtMainDataTable.Rows.Clear();
            DataRow dr_custamount = null;
            Dictionary<string, DataRow> dic_Parties = new Dictionary<string, DataRow>();
            int Ageing_dueDays = 0;

            // Ages are measured against the DlvProcessEndDate parameter, not the current date.
            DateTime aging_ToDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.DlvProcessEndDate));

            foreach (DataRow dr in dtOrgDataTable.Rows)
            {
                string strRowKey = LANRERIAConvert.ToGuid(dr["BranchID"]) + "|" + LANRERIAConvert.ToGuid(dr["PartyID"]);

                // TimeSpan.Days truncates toward zero. A bill dated the 1st against an end date of
                // the 10th is 9 days old, and a bill after the end date gives a negative value.
                Ageing_dueDays = aging_ToDate.Subtract(LANRERIAConvert.ToDateTime(dr["BillDate"])).Days;
                if (!dic_Parties.ContainsKey(strRowKey))
                {
                    dr_custamount = dtMainDataTable.NewRow();
                    // ItemArray copies every column of the first row, including branch and party
                    // details, into the summary row.
                    dr_custamount.ItemArray = dr.ItemArray;
                    dic_Parties.Add(strRowKey, dr_custamount);
                    dr_custamount["BillAmount"] = 0;
                    dr_custamount["Payment"] = 0;

                    // The row is added at once and kept in the dictionary. Later updates through
                    // dic_Parties change the row already in the table.
                    dtMainDataTable.Rows.Add(dr_custamount);
                }
                // Totals take in every row, including bills dated after the end date, before any
                // bucket is chosen.
                dic_Parties[strRowKey]["BillAmount"] = LANRERIAConvert.ToDouble(dic_Parties[strRowKey]["BillAmount"]) + LANRERIAConvert.ToDouble(dr["BillAmount"]);
                dic_Parties[strRowKey]["Payment"] = LANRERIAConvert.ToDouble(dic_Parties[strRowKey]["Payment"]) + LANRERIAConvert.ToDouble(dr["Payment"]);


                // Bills dated after the end date count in the totals but go into no ageing bucket.
                if (Ageing_dueDays < 0)
                {
                    continue;
                }
                else if (m_Filter.AgeingList == null || m_Filter.AgeingList.Count == 0 || Ageing_dueDays > m_Filter.AgeingList[m_Filter.AgeingList.Count - 1].To)
                {
                    // The last bucket, column suffix 7, gathers everything older than the
                    // configured ranges, or every non-negative age when no ranges are set.
                    dic_Parties[strRowKey]["BillAgeing7"] = LANRERIAConvert.ToDouble(dic_Parties[strRowKey]["BillAgeing7"]) + LANRERIAConvert.ToDouble(dr["BillAmount"]);
                    dic_Parties[strRowKey]["PayAgeing7"] = LANRERIAConvert.ToDouble(dic_Parties[strRowKey]["PayAgeing7"]) + LANRERIAConvert.ToDouble(dr["Payment"]);
                }
                else
                {
                    // The counter tracks the position in AgeingList. Position n maps to columns
                    // BillAgeing(n+1) and PayAgeing(n+1).
                    int iAgeingCounter = 0;
                    foreach (LANRERIA_DecimalFromTo ft in m_Filter.AgeingList)
                    {
                        // Both bounds are inclusive and the first matching range wins. An age that
                        // falls in no range, such as 0 when the first range starts at 1, adds to
                        // no bucket.
                        if (Ageing_dueDays >= ft.From && Ageing_dueDays <= ft.To)
                        {
                            dic_Parties[strRowKey]["BillAgeing" + (iAgeingCounter + 1)] = LANRERIAConvert.ToDouble(dic_Parties[strRowKey]["BillAgeing" + (iAgeingCounter + 1)]) + LANRERIAConvert.ToDouble(dr["BillAmount"]);
                            dic_Parties[strRowKey]["PayAgeing" + (iAgeingCounter + 1)] = LANRERIAConvert.ToDouble(dic_Parties[strRowKey]["PayAgeing" + (iAgeingCounter + 1)]) + LANRERIAConvert.ToDouble(dr["Payment"]);
                            break;
                        }
                        iAgeingCounter++;
                    }
                }
            }
        }
        /// <summary>
        /// Builds one SELECT per selected department menu, joins them with UNION ALL, runs them in
        /// a single call and copies Linkage, branch name, TotalCount and PendingCount into the
        /// cleared table. If no menu is selected, the query reports an error or no data comes back,
        /// it returns with the table left empty.
        /// </summary>
        private void Customize_PendingForStatistics(out string strErrorInfo)
        {
            strErrorInfo = "";

            DataTable dtMainDataTable = m_dsToModify.Tables[0];
            // Rows are cleared first so that every early return leaves an empty report rather than
            // the incoming rows.
            dtMainDataTable.Rows.Clear();

            LANRERIADataReportParameterInfo info_Branch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Branch);
            DateTime dte_From = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.DlvProcessBeginDate));
            DateTime dte_To = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.DlvProcessEndDate));
            LANRERIADataReportParameterInfo info_DepartmentMenu = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DepartmentMenu);
            // With no department menu selected there is nothing to query.
            if (string.IsNullOrWhiteSpace(info_DepartmentMenu.Value))
            {
                return;
            }

            // Value and ValueDescription are parallel comma lists. Entry i of the descriptions
            // labels entry i of the menus, so the description list must have at least as many
            // entries.
            String[] arrMenuInfo = info_DepartmentMenu.Value.Split(",".ToCharArray());
            String[] arrMenuInfoDesc = info_DepartmentMenu.ValueDescription.Split(",".ToCharArray());
            String strQuery = string.Empty;
            String strQueryStatistics = string.Empty;
            String strWHERE = string.Empty;
            String[] strParams = null;
            List<String> lstParams = new List<string>();

            Int32 i32Counter = 0;

            // The branch IN filter is added only when the selection count differs from the
            // company's branch count. Selecting every branch adds no branch condition at all.
            // lstParams is passed in here and later handed to GetData with the combined query.
            if (info_Branch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strWHERE = strWHERE + " And HeaderTable.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(info_Branch.Value, ref i32Counter, lstParams) + ") ";
            }

            // i advances once per menu to keep arrMenuInfoDesc in step with arrMenuInfo.
            int i = 0;
            DataSet dsLinkage = null;
            foreach (String strMenu in arrMenuInfo)
            {
                //29|37|1
                String[] arrMenu = strMenu.Split("|".ToCharArray());
                // Each menu entry is pipe-separated. The first part is the VType of the documents
                // counted, the second is the VType whose EtLinkage rows count as processed, and an
                // optional third part is a ServiceMaterial flag.
                LANRERIAMenuMaster iVtypeDept = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(arrMenu[0]);
                LANRERIAMenuMaster iVtype = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(arrMenu[1]);
                // -1 means no third part was given, so no service/material filtering applies.
                Int32 linkageFilterServiceMaterial = -1;
                if (arrMenu.Length > 2)
                {
                    linkageFilterServiceMaterial = LANRERIAConvert.ToInt32(arrMenu[2]);
                }

                // Header, detail, detail order-ID column and detail quantity column names all come
                // from the counted document's VType.
                String strTableName = LANRERIAQueryUtility.GetTableName(iVtypeDept, LANRERIARetrievalInfoType.Master);
                String strTableNameDet = LANRERIAQueryUtility.GetTableName(iVtypeDept, LANRERIARetrievalInfoType.DetailTable);
                String strBrdet = LANRERIAQueryUtility.GetTableName(iVtypeDept, LANRERIARetrievalInfoType.DetOrderId);
                String strBrdet_DocQty = LANRERIAQueryUtility.GetTableName(iVtypeDept, LANRERIARetrievalInfoType.DetDocQty);

                // EtLinkage stores the detail reference in a column that depends on the document
                // table. OrderItemID is used for any table not listed below.
                string strDetaillingItemIdColumn = "OrderItemID";
                if (strTableName == "EtDelivery")
                {
                    strDetaillingItemIdColumn = "DeliveryItemID";
                }
                else if (strTableName == "EtBillFile")
                {
                    strDetaillingItemIdColumn = "BillItemID";
                }
                else if (strTableName == "EtRequisition")
                {
                    strDetaillingItemIdColumn = "ReqItemID";
                }
                else if (strTableName == "EtMaterialReceiptIssue")
                {
                    strDetaillingItemIdColumn = "MRIItemID";
                }

                // A correlated subquery that counts distinct headers of this VType, for the outer
                // row's branch (MstBranch.ID) and date range, that have at least one detail line
                // meeting the pending condition added below. Counting Distinct H.ID counts a
                // header once however many of its lines qualify. The Fin join takes only RawFinish
                // = 1 rows.
                string strSubLinkageQty = " (Select Count(*) From   (Select Distinct H.ID" +
                    "    From " + strTableNameDet + " D" +
                    "    LEFT OUTER JOIN " + strTableName + " H ON H.ID = D." + strBrdet +
                    "    LEFT OUTER JOIN EtOrderFileItemsRMFinishDetail Fin ON (Fin.DetailID = D.ID And Fin.RawFinish = 1)" +//[APR-2017] Condition added to exclude the duplicate records in case of Production Order.
                    "    Where H.VType = " + iVtypeDept.GetHashCode() + "   And H.BranchID = MstBranch.ID" +
                    "    And H.VDate >= LANRERIA_QUERY_FORMATDATE(" + dte_From + ") And H.VDate <= LANRERIA_QUERY_FORMATDATE(" + dte_To + ") ";

                string strSubFilter = string.Empty;
                string strWHEREMain = string.Empty;
                // Quantity already linked for one detail line: the sum of EtLinkage.DocQty for the
                // linkage VType where the item column equals D.ID, or 0 when there are none.
                string strSubLinkageQtyParam = " ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + iVtype.GetHashCode() + " And " + strDetaillingItemIdColumn + " = D.ID),0) ";

                // The pending test depends on the document. Requisitions use ProcessQty, a
                // service/material flag chooses between scheduled and finished quantities, order
                // scheduling uses scheduled quantities, and anything else uses the detail quantity
                // column. Example: DocQty 10 with 4 linked leaves 6 > 0, so the line counts as
                // pending.
                if (strTableName == "EtRequisition")
                {
                    strSubLinkageQty = strSubLinkageQty + " And D.ProcessQty - " + strSubLinkageQtyParam + " > 0 ";
                }
                else if (linkageFilterServiceMaterial != -1)
                {
                    // The flag filters the pending subquery here and the total count through
                    // strWHEREMain, so both counts cover the same documents.
                    strSubLinkageQty = strSubLinkageQty + " And ISNULL(H.ServiceMaterial,0) = " + linkageFilterServiceMaterial;
                    if (linkageFilterServiceMaterial == 0)
                    {
                        // The suffix is appended to the menu description, so service and material
                        // rows for the same menu get separate labels.
                        strSubFilter = " - Service";
                        // Service documents are pending while the scheduled quantity exceeds the
                        // linked quantity.
                        strSubLinkageQty = strSubLinkageQty + " And ISNULL((Select Sum(Qty) From EtOrderScheduling Where DetailID = D.ID),0) - " + strSubLinkageQtyParam + " > 0 ";
                    }
                    else
                    {
                        strSubFilter = " - Material";
                        // Material documents compare the finished-detail quantity with EtLinkage
                        // rows matched by OrderRFID instead of by detail line.
                        strSubLinkageQty = strSubLinkageQty + " And Fin.DocQty - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + iVtype.GetHashCode() + " And OrderRFID = Fin.ID),0) > 0 ";
                    }

                    //[JULY-2017] Condition added to support Linkage Reports based on WorkOrder Entry[LANRERIA W W.O.S] By Service/Material, after based on "Service Material" column in the EtDocument Header Info.
                    strWHEREMain = " And ISNULL(HeaderTable.ServiceMaterial,0) = " + linkageFilterServiceMaterial;
                }
                else if (LANRERIAWebServiceStaticData.GetDocumentSetup(m_apiData, iVtypeDept, out strErrorInfo).OrderScheduling != LANRERIAOrderScheduling.No)
                {
                    // When the document setup uses order scheduling, the scheduled quantity is the
                    // base. This call also overwrites strErrorInfo.
                    strSubLinkageQty = strSubLinkageQty + " And ISNULL((Select Sum(Qty) From EtOrderScheduling Where DetailID = D.ID),0) - " + strSubLinkageQtyParam + " > 0 ";
                }
                else
                {
                    // Without scheduling, the line's own document quantity column minus the linked
                    // quantity decides pending.
                    strSubLinkageQty = strSubLinkageQty + " And D." + strBrdet_DocQty + "  - " + strSubLinkageQtyParam + " > 0 ";
                }

                // Closes the derived table A and the outer Count(*) opened at the start of the
                // subquery.
                strSubLinkageQty = strSubLinkageQty + "  ) as A ) ";

                // Single quotes in the label are doubled so it stays a valid SQL literal.
                // TotalCount counts the headers per branch in the date range under the same branch
                // and service/material filters. PendingCount comes from the subquery.
                strQuery = " (Select '" + (arrMenuInfoDesc[i] + strSubFilter).Replace("'", "''") + "' as Linkage, MstBranch.Name, Count(*) as TotalCount, " + strSubLinkageQty
                    + " as PendingCount "
                    + " From "
                    + strTableName + " HeaderTable "
                    + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = HeaderTable.BranchID "
                    + " Where HeaderTable.VType = " + iVtypeDept.GetHashCode()
                    + " And HeaderTable.VDate >= LANRERIA_QUERY_FORMATDATE(" + dte_From
                    + ") And HeaderTable.VDate <= LANRERIA_QUERY_FORMATDATE(" + dte_To
                    + ") " + strWHERE + strWHEREMain + " Group BY MstBranch.Name, MstBranch.ID) ";

                // Each piece goes through GetQuery on its own before it is joined to the others.
                strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strParams, strQuery);

                // The first piece stands alone and the rest are appended with UNION ALL. This
                // keeps rows from different menus even when they are identical.
                if (strQueryStatistics == string.Empty)
                {
                    strQueryStatistics += strQuery;
                }
                else
                {
                    strQueryStatistics = strQueryStatistics + Environment.NewLine + " UNION ALL " + Environment.NewLine + strQuery;
                }

                i++;
            }

            // All menus and branches come back in one result set from a single call.
            dsLinkage = LANRERIAWebDataUtility.GetData(strQueryStatistics, m_apiData.db_name, lstParams.ToArray(), true, out strErrorInfo, true);

            // A query error leaves the report empty, and strErrorInfo carries the message to the
            // caller.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsLinkage))
            {
                return;
            }

            // Each result row maps to one report row, and the query's Name column goes into
            // BranchName.
            DataRow drTemp = null;
            foreach (DataRow drLinkageQuery in dsLinkage.Tables[0].Rows)
            {
                drTemp = dtMainDataTable.NewRow();
                drTemp["Linkage"] = drLinkageQuery["Linkage"];
                drTemp["BranchName"] = drLinkageQuery["Name"];
                drTemp["TotalCount"] = drLinkageQuery["TotalCount"];
                drTemp["PendingCount"] = drLinkageQuery["PendingCount"];

                dtMainDataTable.Rows.Add(drTemp);
            }
        }


        #region  GarCostAnalysisMaterialBased
        /// <summary>
        /// Replaces the source rows with a sectioned layout. Each row carries a GroupHeading whose
        /// "01.", "02.", "03." prefix orders the sections, and a blank row with the same heading
        /// closes each section. Values go into generic Col1..ColN columns, and header rows are
        /// styled through LANRERIARowStyle and LANRERIARowBackColor. The requisition section comes
        /// from a separate query, and if that query reports an error the method returns with only
        /// the first two sections built.
        /// </summary>
        private void Customize_GarCostAnalysisMaterialBased(out string strErrorInfo)
        {
            strErrorInfo = "";

            // An invalid dataset is left as it is and no format columns are added.
            if (LANRERIAValidateData.IsNotValidDataSet(m_dsToModify))
            {
                return;
            }

            // The extra format columns must exist before any LANRERIARowStyle or
            // LANRERIARowBackColor value is set.
            AddRowFormatColumn();

            // Despite the enum names, the first parameter's value is used as the style ID matched
            // against SubDetAttribID1, and the second as the production order detail ID filter.
            LANRERIADataReportParameterInfo info_POId = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.LANRERIACountryCode); //1. STYLE
            LANRERIADataReportParameterInfo info_PODetID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.LANRERIATaxAppliedByRegN); //2. PO

            // The source rows are copied before the clear, because every section below reads from
            // the copy.
            DataTable dtDataTableOrginal = m_dsToModify.Tables[0].Copy();
            DataTable dtDataTable = m_dsToModify.Tables[0];
            dtDataTable.Rows.Clear();

            DataRow drRecord = null;


            //          START: STYLE HEADER

            string strGroupColumnValue = string.Empty;

            // Style, buyer, destination and dates are taken from the first source row only.
            DataRow drFirst = dtDataTableOrginal.Rows[0];

            // MDName1 holds the size and MDName2 the combo for each source row.
            Int32 strVValue1 = 1;
            Int32 strVValue2 = 2;


            List<String> lstParams = new List<string>();
            String[] strQueryParams = null;
            DataSet dsLinkage = null;
            String strQuery = string.Empty;

            strGroupColumnValue = "01.Style Information (" + drFirst["StyleCode"] + ")";
            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            drRecord["Col1"] = "Style";
            drRecord["Col2"] = drFirst["StyleName"];
            drRecord["Col4"] = "Ref.No.";
            drRecord["Col5"] = drFirst["Description"];
            dtDataTable.Rows.Add(drRecord);

            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            drRecord["Col1"] = "Buyer";
            drRecord["Col2"] = drFirst["BuyerName"];
            dtDataTable.Rows.Add(drRecord);

            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            drRecord["Col1"] = "Destination";
            drRecord["Col2"] = drFirst["Destination"];
            drRecord["Col4"] = "Ex.Plan Date";
            drRecord["Col5"] = drFirst["ExPlanDate"];
            dtDataTable.Rows.Add(drRecord);

            // A row holding only the group heading acts as a blank separator between sections.
            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            dtDataTable.Rows.Add(drRecord);


            strGroupColumnValue = "02.Combo-Size wise Detail";
            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            drRecord["Col1"] = "Combo";


            // Sizes get consecutive columns starting at Col2, in order of first appearance.
            // Example: sizes S, M, L map to Col2, Col3, Col4, and Total goes in Col5.
            Dictionary<String, String> dicSize = new Dictionary<String, String>();
            // Running per-size totals that feed the Total row after all combos.
            Dictionary<string, double> dicLockSizeTotal = new Dictionary<string, double>();
            int iSizeCol = 2;
            int iTotalCol = iSizeCol;
            foreach (DataRow drTemp in dtDataTableOrginal.Rows)
            {
                String strSize = LANRERIAConvert.ToString(drTemp["MDName" + strVValue1]);
                if (dicSize.ContainsKey(strSize))
                {
                    continue;
                }
                dicSize.Add(strSize, "Col" + iSizeCol);
                dicLockSizeTotal.Add(strSize, 0);
                drRecord["Col" + iSizeCol] = strSize;
                iSizeCol++;
            }
            // The Total column sits right after the last size column, so its position depends on
            // how many distinct sizes there are.
            iTotalCol = iSizeCol;
            drRecord["Col" + iTotalCol] = "Total";//iTotalCol

            // The size header row is bold with a light gray background. Storing the values as ints
            // needs the format columns added earlier.
            drRecord["LANRERIARowStyle"] = System.Drawing.FontStyle.Bold.GetHashCode();
            drRecord["LANRERIARowBackColor"] = System.Drawing.Color.LightGray.ToArgb();
            dtDataTable.Rows.Add(drRecord);

            // One report row per combo, created at the combo's first occurrence, so combo order
            // follows the source rows.
            Dictionary<String, DataRow> dicCombos = new Dictionary<string, DataRow>();

            foreach (DataRow drTemp in dtDataTableOrginal.Rows)
            {
                String strSize = LANRERIAConvert.ToString(drTemp["MDName" + strVValue1]);
                String strCombo = LANRERIAConvert.ToString(drTemp["MDName" + strVValue2]);

                if (!dicCombos.ContainsKey(strCombo))
                {
                    drRecord = dtDataTable.NewRow();
                    dicCombos.Add(strCombo, drRecord);
                    dtDataTable.Rows.Add(drRecord);
                }
                else
                {
                    drRecord = dicCombos[strCombo];
                }

                drRecord["GroupHeading"] = strGroupColumnValue;
                drRecord["Col1"] = strCombo;
                // A cell adds up DocQty for its combo and size. Example: Red with S 10 and M 5
                // gives Col2 = 10, Col3 = 5 and Total = 15.
                drRecord[dicSize[strSize]] = LANRERIAConvert.ToDouble(drRecord[dicSize[strSize]]) + LANRERIAConvert.ToDouble(drTemp["DocQty"]);
                dicLockSizeTotal[strSize] = dicLockSizeTotal[strSize] + LANRERIAConvert.ToDouble(drTemp["DocQty"]);
                drRecord["Col" + iTotalCol] = LANRERIAConvert.ToDouble(drRecord["Col" + iTotalCol]) + LANRERIAConvert.ToDouble(drTemp["DocQty"]);
            }

            // The Total row puts each size total under its column, and its grand total is the sum
            // of those size totals.
            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            drRecord["Col1"] = "Total";

            foreach (String key in dicLockSizeTotal.Keys)
            {
                drRecord[dicSize[key]] = dicLockSizeTotal[key];
                drRecord["Col" + iTotalCol] = LANRERIAConvert.ToDouble(drRecord["Col" + iTotalCol]) + LANRERIAConvert.ToDouble(dicLockSizeTotal[key]);
            }

            // The total row is bold but has no background color, unlike the header rows.
            drRecord["LANRERIARowStyle"] = System.Drawing.FontStyle.Bold.GetHashCode();
            dtDataTable.Rows.Add(drRecord);


            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            dtDataTable.Rows.Add(drRecord);

            //          END: STYLE HEADER

            //          START: REQUISITION DETAIL

            strQuery = " Select MstItem.Name as ItemName, ReqDet.StockQty as ReqQty, ReqDet.Rate as ReqRate, ReqDet.ItemValue as ReqAmount, "
                + " (Select Sum(Case When Pur.VType = " + LANRERIAMenuMaster.BillForInwardSupply.GetHashCode() + " then -DocQty Else DocQty End) "
                + "  From EtBillFileItems Pur "
                + "  LEFT OUTER JOIN EtDocumentDetailExtin PurExt ON PurExt.ID = Pur.ID "
                + "  Where Pur.ItemID = ReqDet.ItemID "
                + "  And PurExt.SubDetAttribID1 = DetExt.SubDetAttribID1 "
                + "  And PurExt.SubDetAttribID2 = DetExt.SubDetAttribID2 "
                + "  And Pur.VType IN(" + LANRERIAMenuMaster.BillPurchase.GetHashCode() + ", " + LANRERIAMenuMaster.CashPurchaseNew.GetHashCode() + ", " + LANRERIAMenuMaster.BillForInwardSupply.GetHashCode() + ") "
                + ") as PurchaseQty, "
                + " (Select Sum((Case When Pur.VType = " + LANRERIAMenuMaster.BillForInwardSupply.GetHashCode() + " then -DocQty Else DocQty End) * ISNULL(PurExt.ItemCostPrice,0)) "
                + "  From EtBillFileItems Pur "
                + "  LEFT OUTER JOIN EtDocumentDetailExtin PurExt ON PurExt.ID = Pur.ID "
                + "  Where Pur.ItemID = ReqDet.ItemID "
                + "  And PurExt.SubDetAttribID1 = DetExt.SubDetAttribID1 "
                + "  And PurExt.SubDetAttribID2 = DetExt.SubDetAttribID2 "
                + "  And Pur.VType IN(" + LANRERIAMenuMaster.BillPurchase.GetHashCode() + ", " + LANRERIAMenuMaster.CashPurchaseNew.GetHashCode() + ", " + LANRERIAMenuMaster.BillForInwardSupply.GetHashCode() + ") "
                + ") as PurchaseValue, "

                + " (Select Sum(DocQty) "
                + "  From EtDeliveryDetail RejDet "
                + "  LEFT OUTER JOIN EtDocumentDetailExtin RejExt ON RejExt.ID = RejDet.ID " //[MAY-2017] Left Outer Join added to get a double check for Colorwise values.
                + "  Where RejDet.ItemID = ReqDet.ItemID "
                + "  And RejExt.SubDetAttribID1 = DetExt.SubDetAttribID1"
                + "  And RejExt.SubDetAttribID2 = DetExt.SubDetAttribID2"
                + "  And RejDet.VType IN(" + LANRERIAMenuMaster.InwardQCRejectionDelivery.GetHashCode() + ") "
                + ") as RejectionQty, "

                + " (Select Sum(DocQty * Rate) "
                + "  From EtDeliveryDetail RejDet "
                + "  LEFT OUTER JOIN EtDocumentDetailExtin RejExt ON RejExt.ID = RejDet.ID " //[MAY-2017] Left Outer Join added to get a double check for Colorwise values.
                + "  Where RejDet.ItemID = ReqDet.ItemID "
                + "  And RejExt.SubDetAttribID1 = DetExt.SubDetAttribID1"
                + "  And RejExt.SubDetAttribID2 = DetExt.SubDetAttribID2"
                + "  And RejDet.VType IN(" + LANRERIAMenuMaster.InwardQCRejectionDelivery.GetHashCode() + ") "
                + ") as RejectionValue "
                + " From EtRequisitionDetail ReqDet "
                + " LEFT OUTER JOIN MstItem ON MstItem.ID = ReqDet.ItemID "
                + " LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = ReqDet.SubItemID "
                + " LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = ReqDet.ID "
                + " LEFT OUTER JOIN EtProductionOrder PO ON PO.ID = DetExt.SubDetAttribID2 "
                + " LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = (Select Top 1 ID From EtProductionOrderDetail Where OrderID = PO.ID) "
                + " Where ReqDet.VType IN (" + LANRERIAMenuMaster.OrderRequisitionRaised.GetHashCode() + ", " + LANRERIAMenuMaster.OrderRequisitionApproval.GetHashCode() + ") "
                + " And DetExt.SubDetAttribID1 IS NOT NULL And DetExt.SubDetAttribID2 IS NOT NULL " //Style (1); Production Order (2)
                + " And DetExt.SubDetAttribID1 = '" + LANRERIAConvert.ToGuid(info_POId.Value) + "' ";

            // The requisition query takes detail lines from both requisition VTypes for the
            // selected style. Purchase and rejection figures are matched by item and both detail
            // attributes, and BillForInwardSupply quantities are subtracted. Example: 100
            // purchased with 20 inward supply gives PurchaseQty 80. The production order filter is
            // added only when a non-empty ID is given.
            if (LANRERIAConvert.ToGuid(info_PODetID.Value) != Guid.Empty)
            {
                strQuery = strQuery + " And PODet.ID = '" + LANRERIAConvert.ToGuid(info_PODetID.Value) + "'";
            }

            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strQueryParams, strQuery);
            // A failure here returns after the style and combo sections are already in the table.
            dsLinkage = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lstParams.ToArray(), true, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // The requisition header row lists twelve columns, Col1 to Col12, and is styled like
            // the size header.
            strGroupColumnValue = "03.Requisition Detail";
            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            drRecord["Col1"] = "Req Item";
            drRecord["Col2"] = "Req Qty";
            drRecord["Col3"] = "Req Rate";
            drRecord["Col4"] = "Req Amount";
            drRecord["Col5"] = "Purchase Qty";
            drRecord["Col6"] = "Purchase Rate";
            drRecord["Col7"] = "Purchase Amount";
            drRecord["Col8"] = "Rejection Qty";
            drRecord["Col9"] = "Rejection Rate";
            drRecord["Col10"] = "Rejection Amount";
            drRecord["Col11"] = "Net Cost";
            drRecord["Col12"] = "Short/Excess";
            drRecord["LANRERIARowStyle"] = System.Drawing.FontStyle.Bold.GetHashCode();
            drRecord["LANRERIARowBackColor"] = System.Drawing.Color.LightGray.ToArgb();
            dtDataTable.Rows.Add(drRecord);

            // With no requisition data, only the header and the closing blank row appear for this
            // section.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsLinkage))
            {
                foreach (DataRow drLinkageQuery in dsLinkage.Tables[0].Rows)
                {
                    drRecord = dtDataTable.NewRow();
                    drRecord["GroupHeading"] = strGroupColumnValue;
                    drRecord["Col1"] = drLinkageQuery["ItemName"];
                    drRecord["Col2"] = drLinkageQuery["ReqQty"];
                    drRecord["Col3"] = drLinkageQuery["ReqRate"];
                    drRecord["Col4"] = drLinkageQuery["ReqAmount"];
                    drRecord["Col5"] = drLinkageQuery["PurchaseQty"];
                    // Purchase rate is value divided by quantity, rounded to 3 places, and left
                    // empty when the quantity is zero. Example: 1000 / 80 = 12.5.
                    if (LANRERIAConvert.ToDouble(drLinkageQuery["PurchaseQty"]) != 0)
                    {
                        drRecord["Col6"] = LANRERIAConvert.ToLANRERIARound((LANRERIAConvert.ToDouble(drLinkageQuery["PurchaseValue"]) / LANRERIAConvert.ToDouble(drLinkageQuery["PurchaseQty"])), 3);
                    }
                    drRecord["Col7"] = drLinkageQuery["PurchaseValue"];
                    drRecord["Col8"] = drLinkageQuery["RejectionQty"];
                    // Rejection rate follows the same rule, value over quantity, and is left empty
                    // for zero rejection quantity.
                    if (LANRERIAConvert.ToDouble(drLinkageQuery["RejectionQty"]) != 0)
                    {
                        drRecord["Col9"] = LANRERIAConvert.ToLANRERIARound((LANRERIAConvert.ToDouble(drLinkageQuery["RejectionValue"]) / LANRERIAConvert.ToDouble(drLinkageQuery["RejectionQty"])), 3);
                    }
                    drRecord["Col10"] = drLinkageQuery["RejectionValue"];
                    // Net cost is purchase value minus rejection value. Short/Excess is net cost
                    // minus the requisition amount. Example: purchase 1000, rejection 100 and
                    // requisition 850 give net 900 and +50.
                    drRecord["Col11"] = LANRERIAConvert.ToDouble(drLinkageQuery["PurchaseValue"]) - LANRERIAConvert.ToDouble(drLinkageQuery["RejectionValue"]);
                    drRecord["Col12"] = LANRERIAConvert.ToDouble(drRecord["Col11"]) - LANRERIAConvert.ToDouble(drLinkageQuery["ReqAmount"]);
                    dtDataTable.Rows.Add(drRecord);
                }
            }
            // The closing blank row for the requisition section is added whether or not any detail
            // rows were found.
            drRecord = dtDataTable.NewRow();
            drRecord["GroupHeading"] = strGroupColumnValue;
            dtDataTable.Rows.Add(drRecord);

            //          END: REQUISITION DETAIL
        }
        #endregion

        #endregion


    }


}
