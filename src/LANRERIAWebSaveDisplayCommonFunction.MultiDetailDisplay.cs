/*
 * Loads stored multi-detail attribute rows and order-scheduling rows for one document and attaches
 * them to that document's detail lines. Both methods first check setup and return early when the
 * feature is off. They then fetch a dataset by document id and filter its first table by each
 * line's ID. Each matching line gets a freshly built list that replaces its collection. Query and
 * setup errors come back through the out string, but a null or silent return also happens when
 * there is simply nothing to show.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// ListDetail is dynamic, so each element must expose ID, Godown.id and a settable
        /// MultiDetail at run time. The method returns the first table only after lines are filled.
        /// It returns null in copy mode, on a setup or query error, when the attribute level is
        /// None, or when the dataset is not valid.
        /// </summary>
        internal static DataTable DisplayMultiDetail(APIExtendedData apiData, string Id, LANRERIAMenuMaster VType, bool CopyDocumentMode, dynamic ListDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Copy mode returns before any lookup, so the caller gets null with an empty error
            // string.
            if (CopyDocumentMode) return null;

            FCANCompanyDivisionSetup oSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;
            if (oSetup.Inventory.SetItemMultiDetailAttributeAtLevel == LANRERIAItemPropertyAtLevel.None) return null;

            DataSet dsMultiDetail = null;
            // Production orders use the secondary query with only the id. Their rows are never
            // read for weights further down.
            if (VType == LANRERIAMenuMaster.APProductionOrder)
            {
                dsMultiDetail = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplaySecondaryMultiDetailInfo, apiData.db_name, new object[] { Id }, true, out strErrorInfo, true);
            }
            else
            {
                string strOperation = string.Empty;
                // For stock processes with rolling-mill production, three correlated subqueries
                // are passed as extra select columns. Each takes the first coil transaction whose
                // detail id and coil number match the row's DocDetailID and MultiDetValue1. The
                // UPCID step below reads NextOperationID under this same condition, so the two
                // checks must stay in step.
                if (VType == LANRERIAMenuMaster.APStockProcess && oSetup.Documents.UseRollingMillProduction == LANRERIAYesNo.Yes)
                {
                    strOperation = " ,(Select Top 1 NextOperationID From RMPEtCoilTransaction Where VDetailID = MD.DocDetailID And CoilNo = MD.MultiDetValue1) as NextOperationID " +
                        " ,(Select Top 1 OrderItemID From RMPEtCoilTransaction Where VDetailID = MD.DocDetailID And CoilNo = MD.MultiDetValue1) as OrderItemID " +
                        " ,(Select Top 1 ProcessID From RMPEtCoilTransaction Where VDetailID = MD.DocDetailID And CoilNo = MD.MultiDetValue1) as ProcessID ";
                }
                dsMultiDetail = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMultiDetailInfo, apiData.db_name, new object[] { Id, strOperation }, true, out strErrorInfo, true);
            }

            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;
            if (LANRERIAValidateData.IsNotValidDataSet(dsMultiDetail)) return null;

            List<LANRERIAWebDocMultiDetail> oListMultiDetail = new List<LANRERIAWebDocMultiDetail>();
            // Collects every built row across all lines in one flat list. The per-line list is
            // rebuilt for each line.
            List<LANRERIAWebDocMultiDetail> oListMultiDetailFM = new List<LANRERIAWebDocMultiDetail>();
            LANRERIAWebDocMultiDetail oMultiDetail = null;
            DataRow[] drDetail = null;
            foreach (var itemDetail in ListDetail)
            {
                // The filter compares DocDetailID with the line's ID as a quoted string literal.
                // Lines with no matching rows are skipped and keep whatever MultiDetail they
                // already held.
                drDetail = dsMultiDetail.Tables[0].Select("DocDetailID = '" + itemDetail.ID + "'");
                if (drDetail.Length == 0) continue;

                // A new list per line keeps lines from sharing one collection.
                oListMultiDetail = new List<LANRERIAWebDocMultiDetail>();
                foreach (DataRow item in drDetail)
                {
                    oMultiDetail = new LANRERIAWebDocMultiDetail();
                    oMultiDetail.ID = itemDetail.ID;
                    oMultiDetail.Attibute1.SetValue(LANRERIAConvert.ToString(item["MultiDetID1"]), LANRERIAConvert.ToString(item["MultiDetValue1"]));
                    oMultiDetail.Attibute2.SetValue(LANRERIAConvert.ToString(item["MultiDetID2"]), LANRERIAConvert.ToString(item["MultiDetValue2"]));
                    oMultiDetail.Attibute3.SetValue(LANRERIAConvert.ToString(item["MultiDetID3"]), LANRERIAConvert.ToString(item["MultiDetValue3"]));
                    oMultiDetail.Attibute4.SetValue(LANRERIAConvert.ToString(item["MultiDetID4"]), LANRERIAConvert.ToString(item["MultiDetValue4"]));
                    oMultiDetail.Attibute5.SetValue(LANRERIAConvert.ToString(item["MultiDetID5"]), LANRERIAConvert.ToString(item["MultiDetValue5"]));
                    oMultiDetail.DocQty = LANRERIAConvert.ToDouble(item["DocQty"]);

                    oMultiDetail.StkQty = LANRERIAConvert.ToDouble(item["StkQty"]);
                    // A stock quantity of 0 is replaced by 1, so StkQty is never zero afterwards.
                    if (oMultiDetail.StkQty == 0) oMultiDetail.StkQty = 1;

                    oMultiDetail.GPackQty = LANRERIAConvert.ToDouble(item["GPackQty"]);
                    oMultiDetail.PackQty = LANRERIAConvert.ToDouble(item["PackQty"]);

                    oMultiDetail.branchID = LANRERIAConvert.ToString(item["BranchID"]);
                    oMultiDetail.itemID = LANRERIAConvert.ToString(item["ItemID"]);
                    oMultiDetail.subItemID = LANRERIAConvert.ToString(item["SubItemID"]);

                    // In rolling-mill stock processes, UPCID carries the next operation id from
                    // the subquery. Otherwise it takes the row's own UPCID column.
                    if (VType == LANRERIAMenuMaster.APStockProcess && oSetup.Documents.UseRollingMillProduction == LANRERIAYesNo.Yes)
                        oMultiDetail.UPCID = LANRERIAConvert.ToString(item["NextOperationID"]);
                    else
                        oMultiDetail.UPCID = LANRERIAConvert.ToString(item["UPCID"]);

                    // The godown comes from the parent line, not from the multi-detail row.
                    oMultiDetail.godownID = itemDetail.Godown.id;

                    if (VType != LANRERIAMenuMaster.APProductionOrder)
                    {
                        oMultiDetail.GrossWt = LANRERIAConvert.ToDouble(item["GrossWt"]);
                        oMultiDetail.TareWt = LANRERIAConvert.ToDouble(item["TareWt"]);
                        oMultiDetail.NetWt = LANRERIAConvert.ToDouble(item["NetWt"]);
                    }

                    if (FWDataFunctions.IsBodyCareCartonPanelApplicable(apiData, VType, out strErrorInfo))
                    {
                    }

                    oListMultiDetail.Add(oMultiDetail);
                    oListMultiDetailFM.Add(oMultiDetail);
                }
                itemDetail.MultiDetail = oListMultiDetail;
            }

            if (FWDataFunctions.IsBodyCareCartonPanelApplicable(apiData, VType, out strErrorInfo))
            {
            }

            // The returned table holds every fetched row, including rows whose DocDetailID matched
            // no line in ListDetail.
            return dsMultiDetail.Tables[0];
        }

        /// <summary>
        /// Fills SchedulingDetail on each listed line from stored schedule rows, shaped by the
        /// document's OrderScheduling setting. It returns without changes when scheduling is None
        /// or No, on a query error, or when the dataset is not valid.
        /// </summary>
        internal static void DisplayEtOrderScheduling(APIExtendedData apiData, LANRERIAMenuMaster VType, string ID, List<LANRERIAWebDocItemDetail> ListDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAOrderScheduling eScheduling = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).OrderScheduling;
            if (eScheduling == LANRERIAOrderScheduling.None || eScheduling == LANRERIAOrderScheduling.No) return;

            DataSet dsScheduling = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayEtOrderScheduling, apiData.db_name, new object[] { ID }, true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
            if (LANRERIAValidateData.IsNotValidDataSet(dsScheduling)) return;

            LANRERIAWebOrderScheduling lstScheduling = null;
            DataRow[] drDetail = null;
            foreach (LANRERIAWebDocItemDetail itemDetail in ListDetail)
            {
                // Rows are matched on DetailID, a different column name from the multi-detail
                // query. Lines without rows keep their existing SchedulingDetail.
                drDetail = dsScheduling.Tables[0].Select("DetailID = '" + itemDetail.ID + "'");
                if (drDetail == null || drDetail.Length == 0) continue;

                List<LANRERIAWebOrderScheduling> lstSchedDetail = new List<LANRERIAWebOrderScheduling>();
                foreach (DataRow item in drDetail)
                {
                    lstScheduling = new LANRERIAWebOrderScheduling();
                    DateTime dtValue = LANRERIAConvert.ToDateTime(item["Date"]);
                    // Daywise keeps the full date as a string. Monthwise keeps only month and
                    // year, so a row dated on any day of month 3 yields Month 3. Any other setting
                    // leaves all date fields unset.
                    switch (eScheduling)
                    {
                        case LANRERIAOrderScheduling.Daywise:
                            lstScheduling.ScheduleDate = LANRERIAConvert.ToDateTimeString(dtValue);
                            break;
                        case LANRERIAOrderScheduling.Monthwise:
                            lstScheduling.Month = dtValue.Month;
                            lstScheduling.Year = dtValue.Year;
                            break;
                    }

                    // Branch and godown each get their id and display name from paired columns.
                    lstScheduling.Branch.SetValue(LANRERIAConvert.ToString(item["Branch"]), LANRERIAConvert.ToString(item["BranchName"]));
                    lstScheduling.Godown.SetValue(LANRERIAConvert.ToString(item["Godown"]), LANRERIAConvert.ToString(item["GodownName"]));
                    lstScheduling.Qty = LANRERIAConvert.ToDouble(item["Qty"]);
                    lstScheduling.CancelFlag = LANRERIAConvert.ToInt32(item["CancelFlag"]);
                    lstSchedDetail.Add(lstScheduling);
                }
                // Each line's list is replaced wholesale, not merged with earlier entries.
                itemDetail.SchedulingDetail = lstSchedDetail;
            }
        }
    }
}
