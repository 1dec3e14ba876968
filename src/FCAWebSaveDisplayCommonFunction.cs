/*
 * Turns web document payloads into queued database writes: each method appends SetDataInfo entries
 * to a caller-supplied lstSetData and does not execute any of them itself. Each entry carries a
 * query subtype and an ordered parameter list for the TEMPC database. The first method adds
 * raw-material requisition rows for a production order and, depending on document setup, matching
 * stock-issue rows priced through item valuation and child-part production rows. The second adds
 * order-scheduling rows, and the third adds raw-material and finished-goods detail rows, their
 * multi-detail rows and a closing delete entry per list. Setup is read through
 * LANRERIAWebServiceStaticData and errors come back through strErrorInfo, and because parameters
 * are positional, each QueryParamML list must stay aligned with the query its subtype selects.
 */
using static SyreZa.FCADBQueries;
using FCAIntUtility; using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        #region Save function
        /// <summary>
        /// Queues up to three rows per raw-material line of a production order once the setup's
        /// AutoRawMaterialDetailBasedOn is not NONE. A requisition row is always queued, a
        /// stock-issue row is added when auto-issue is set to 1, and a child-part production row is
        /// added when that setup flag is 1 and the item is procured in-house. Rows are appended in
        /// that order per line, so each line's rows follow all rows of the line before it.
        /// </summary>
        internal static void SaveRMRequisitionONProductionOrder(APIExtendedData apiData, LANRERIAWebProductionOrderInfo Info, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            // An out parameter must be assigned before any return; the setup call on the next line
            // reassigns it straight away.
            strErrorInfo = string.Empty;

            // The setup value is converted to an int and cast to the enum, and only NONE is tested
            // here, so every other value takes the same path below.
            LANRERIASaveRawMaterialReqBasedOn AutoRawMaterialDetailBasedOn = (LANRERIASaveRawMaterialReqBasedOn)LANRERIAConvert.ToInt32(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, Info.CommonInfo.VType, out strErrorInfo).AutoRawMaterialDetailBasedOn);
            // With NONE nothing is queued and strErrorInfo keeps whatever the setup lookup
            // returned.
            if (AutoRawMaterialDetailBasedOn == LANRERIASaveRawMaterialReqBasedOn.NONE)
                return;
            // Converted once outside the loop; the same godown feeds both the valuation input and
            // every stock-issue row.
            Guid GodownID = LANRERIAConvert.ToGuid(Info.Godown.id);

            // An empty RMDetail list queues nothing; every pass reuses the same header values
            // (voucher ID, branch, division) from Info.CommonInfo.
            foreach (var item in Info.RMDetail)
            {
                // Each requisition row gets a fresh Guid as its own key, while Info.CommonInfo.ID
                // appears twice, in the second and the 27th parameter, tying the row to this
                // production order. The constant zeros fill the remaining positions with fixed
                // values.
                lstSetData.Add(new SetDataInfo(DatabaseType.TEMPC, LANRERIASetQuerySubType.SaveProductionOrderDetailRMRequisition
                        , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.ID, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.OrderItemID, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.Item.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubItem.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.UPCID.id, 0)
                        , new QueryParamML(ParamTypeML.Dec, item.Qty, 0)
                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.Branch.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.Division.id, 0)
                        , new QueryParamML(ParamTypeML.Int32, Info.CommonInfo.VType.GetHashCode(), 0)
                        , new QueryParamML(ParamTypeML.Guid, item.UnitID.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.FinItemID.id, 0)
                        , new QueryParamML(ParamTypeML.Dec, item.ParentQty, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.AlternateItemFor, 0)
                        , new QueryParamML(ParamTypeML.Int32, 0, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr1, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr2, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr3, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr4, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr5, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr6, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr7, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr8, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr9, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr10, 0)
                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.ID, 0)
                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                        , new QueryParamML(ParamTypeML.Int32, 0, 0)));

                // Checked per line, so the setup is fetched again for every RMDetail item; only
                // the exact value 1 turns on the stock-issue row.
                if (LANRERIAConvert.ToInt32(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, Info.CommonInfo.VType, out strErrorInfo).AutoIssueRawMaterialInProductionOrder) == 1)
                {
                    // The valuation input pins the rate lookup to this item, sub-item and UPC, to
                    // the branch, division and godown, to this voucher and its date, with the
                    // currency taken from the company-division setup's base currency.
                    LANRERIAItemRateValuationInput fCAItemRateValuationInput = new LANRERIAItemRateValuationInput()
                    {
                        ItemID = LANRERIAConvert.ToGuid(item.Item.id),
                        SubItemID = LANRERIAConvert.ToGuid(item.SubItem.id),
                        UPCID = LANRERIAConvert.ToGuid(item.UPCID.id),
                        BranchID = LANRERIAConvert.ToGuid(Info.CommonInfo.Branch.id),
                        VoucherID = LANRERIAConvert.ToGuid(Info.CommonInfo.ID),
                        DivisionID = LANRERIAConvert.ToGuid(Info.CommonInfo.Division.id),
                        GodownID = GodownID,
                        EffectiveFrom = LANRERIAConvert.ToDateTimeFromString(Info.CommonInfo.VDate),
                        CurrencyID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo).General.BaseCurrencyID),
                    };
                    // A lookup that reports an error through strErrorInfo ends the method with
                    // that error, so no issue row is queued at a wrong rate.
                    double Rate = LANRERIAWebGetItemInfo.GetItemRateAsPerValuation(apiData, fCAItemRateValuationInput, out strErrorInfo);
                    // Rows queued for earlier lines, and this line's requisition row, stay in
                    // lstSetData when this return is taken, so a caller that sees strErrorInfo set
                    // is holding a partly filled list.
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return;

                    // The issue row is dated at the voucher date plus the line's LeadDays, so
                    // LeadDays 3 gives three days after VDate. Its value is Qty times Rate, so Qty
                    // 4 at Rate 2.5 gives 10. ISSUE is passed in two positions and the posting
                    // type is POSITIVE, while empty strings and nulls fill the Guid positions that
                    // carry no link here.
                    lstSetData.Add(new SetDataInfo(DatabaseType.TEMPC, LANRERIASetQuerySubType.SaveEtStockTrans
                                                        , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.ID, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.OrderItemID, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.Branch.id, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.Division.id, 0)
                                                        , new QueryParamML(ParamTypeML.String, Info.CommonInfo.VNo.Prefix, 0)
                                                        , new QueryParamML(ParamTypeML.Int32, Info.CommonInfo.VNo.Num, 0)
                                                        , new QueryParamML(ParamTypeML.String, Info.CommonInfo.VNo.Suffix, 0)
                                                        , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(Info.CommonInfo.VDate).AddDays(LANRERIAConvert.ToInt32(item.LeadDays)), 0)
                                                        , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                                                        , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate, 0)
                                                        , new QueryParamML(ParamTypeML.Int32, Info.CommonInfo.VType, 0)
                                                        , new QueryParamML(ParamTypeML.Int32, (int)LANRERIAReceiptIssue.ISSUE, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.Item.id, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.UnitID.id, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubItem.id, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.UPCID.id, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, item.Qty, 0)
                                                        , new QueryParamML(ParamTypeML.Int32, (int)LANRERIAReceiptIssue.ISSUE, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, Rate, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, item.Qty * Rate, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, GodownID, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, Info.Party.id, 0)
                                                        , new QueryParamML(ParamTypeML.String, Info.CommonInfo.Narration, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr1, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr2, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr3, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr4, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr5, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr6, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr7, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr8, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr9, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.SubDetAttr10, 0)
                                                        , new QueryParamML(ParamTypeML.String, Info.CommonInfo.VNo.CombineVoucherNumber, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, item.Qty, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, Rate, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, item.UnitID.id, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, string.Empty, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, string.Empty, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, string.Empty, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, string.Empty, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, string.Empty, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, null, 0)
                                                        , new QueryParamML(ParamTypeML.Guid, null, 0)
                                                        , new QueryParamML(ParamTypeML.Int32, (int)LANRERIAStockPostingType.POSITIVE, 0)));
                }
                // Because && short-circuits, the item master is read only when the setup flag is
                // exactly 1, and the item's procurement type must then be INHOUSE for a child-part
                // production row to be queued.
                if (LANRERIAConvert.ToInt32(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, Info.CommonInfo.VType, out strErrorInfo).GenerateChildPartProductionReq) == 1 &&
                    LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, LANRERIAConvert.ToString(item.Item.id), out strErrorInfo).Properties.ProcurementType == LANRERIAItemProcurementType.INHOUSE)
                {
                    // Links the child-part row to the originating sales order line and to this
                    // production order line. The finished item and parent quantity come from
                    // FinItemID and ParentQty, the child item quantity from Qty, and parent and
                    // child units are passed separately.
                    lstSetData.Add(new SetDataInfo(DatabaseType.TEMPC, LANRERIASetQuerySubType.SaveChildPartProductionProcess
                        , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.ID, 0)
                        , new QueryParamML(ParamTypeML.Int32, Info.CommonInfo.VType.GetHashCode(), 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SaleOrderID, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SaleOrderItemID, 0)
                        , new QueryParamML(ParamTypeML.String, item.SaleOrderNo, 0)
                        , new QueryParamML(ParamTypeML.Date, item.SaleOrderDate, 0)
                        , new QueryParamML(ParamTypeML.Guid, Info.CommonInfo.ID, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.OrderItemID, 0)
                        , new QueryParamML(ParamTypeML.String, Info.CommonInfo.VNo.CombineVoucherNumber, 0)
                        , new QueryParamML(ParamTypeML.Date, Info.CommonInfo.VDate, 0)
                        , new QueryParamML(ParamTypeML.Guid, Info.Party.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.FinItemID.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, Guid.Empty, 0)
                        , new QueryParamML(ParamTypeML.Dec, item.ParentQty, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.Item.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.SubItem.id, 0)
                        , new QueryParamML(ParamTypeML.Dec, item.Qty, 0)
                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.ParentItemUnit.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.UnitID.id, 0)
                        , new QueryParamML(ParamTypeML.Dec, 0, 0)
                        , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                        , new QueryParamML(ParamTypeML.Guid, null, 0)
                        , new QueryParamML(ParamTypeML.Guid, null, 0)));
                }
            }
        }

        /// <summary>
        /// Queues order-scheduling rows for the one document detail line identified by DetailID.
        /// Either one row is written per SchedulingDetail entry, with dates chosen by the setup's
        /// scheduling mode, or a single row covers rowQuantity on the voucher date; some modes
        /// write nothing at all.
        /// </summary>
        internal static void SaveOrderScheduling(APIExtendedData apiData, LANRERIAInputFor_SaveOrderScheduling CommonInfo, List<LANRERIAWebOrderScheduling> SchedulingDetail, string DetailID, LANRERIAScheduleType OrderScheduleType, double rowQuantity, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            // Assigned up front because the condition below can skip the setup lookup by
            // short-circuiting, and an out parameter must be set on every path.
            strErrorInfo = "";
            // Sales and purchase orders always pass this check, even when their setup says NONE;
            // other document types stop here when scheduling is NONE. The && order means the setup
            // is only fetched here for those other types.
            if (CommonInfo.VType != LANRERIAMenuMaster.SalesOrder && CommonInfo.VType != LANRERIAMenuMaster.PurchaseOrder && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, CommonInfo.VType, out strErrorInfo).OrderScheduling == LANRERIAOrderScheduling.NONE)
                return;

            // Fetched for every type, so a sales or purchase order whose setup is NONE reaches the
            // branches below with OrderScheduling equal to NONE.
            LANRERIAOrderScheduling OrderScheduling = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, CommonInfo.VType, out strErrorInfo).OrderScheduling;
            // Indent scheduling queues nothing from this method.
            if (OrderScheduling == LANRERIAOrderScheduling.USE_INDENT_SCHEDULING) return;
            // Per-entry rows are written for any mode other than document-date and indent-branch,
            // provided SchedulingDetail holds entries. A null list makes ?.Count null and the
            // comparison false, which falls through to the single-row branch.
            if (OrderScheduling != LANRERIAOrderScheduling.USE_DOCUMENT_DATE && OrderScheduling != LANRERIAOrderScheduling.USE_INDENT_BRANCH && SchedulingDetail?.Count > 0)
            {
                foreach (var item in SchedulingDetail)
                {
                    // Both dates default to the voucher date, which stays in effect for modes the
                    // switch does not name, such as NONE or USE_BRANCH_GODOWN.
                    DateTime fromDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate), toDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
                    switch (OrderScheduling)
                    {
                        // A dated schedule uses the entry's own ScheduleDate as a one-day range.
                        case LANRERIAOrderScheduling.USE_SCHEDULING:
                            fromDate = LANRERIAConvert.ToDateTimeFromString(item.ScheduleDate);
                            toDate = LANRERIAConvert.ToDateTimeFromString(item.ScheduleDate);
                            break;
                        case LANRERIAOrderScheduling.USE_MONTHWISE:
                            // Monthwise entries span the whole month, because the first of the
                            // next month minus one day is the last day, so month 2 of a leap year
                            // gives day 1 to day 29. A Month outside 1 to 12 makes the DateTime
                            // constructor throw ArgumentOutOfRangeException.
                            fromDate = new DateTime(item.Year, item.Month, 1);
                            toDate = fromDate.AddMonths(1).AddDays(-1);
                            break;
                    }
                    // Each entry gets a fresh key. The branch comes from the entry only in
                    // USE_BRANCH_GODOWN mode and otherwise from the document header, while godown,
                    // quantity and cancel flag always come from the entry.
                    lstSetData.Add(new SetDataInfo(DatabaseType.TEMPC, LANRERIASetQuerySubType.SaveEtOrderScheduling
                        , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                        , new QueryParamML(ParamTypeML.Guid, CommonInfo.VID, 0)
                        , new QueryParamML(ParamTypeML.Date, CommonInfo.VDate, 0)
                        , new QueryParamML(ParamTypeML.Int32, CommonInfo.VType.GetHashCode(), 0)
                        , new QueryParamML(ParamTypeML.Guid, DetailID, 0)
                        , new QueryParamML(ParamTypeML.Date, fromDate, 0)
                        , new QueryParamML(ParamTypeML.Guid, OrderScheduling == LANRERIAOrderScheduling.USE_BRANCH_GODOWN ? item.Branch.id : CommonInfo.BranchID, 0)
                        , new QueryParamML(ParamTypeML.Guid, item.Godown.id, 0)
                        , new QueryParamML(ParamTypeML.Guid, CommonInfo.DivisionID, 0)
                        , new QueryParamML(ParamTypeML.Dec, item.Qty, 0)
                        , new QueryParamML(ParamTypeML.Int32, item.CancelFlag, 0)
                        , new QueryParamML(ParamTypeML.Date, toDate, 0)));
                }
            }
            else if (OrderScheduleType != LANRERIAScheduleType.MANUAL)
            {
                // Reached for a non-manual schedule type when the mode is document-date or
                // indent-branch, or when no schedule entries were supplied. One row books the
                // whole rowQuantity on the voucher date with an empty godown and cancel flag 0. In
                // indent-branch mode with a non-empty ToBranchID the row goes to that branch,
                // otherwise to the header branch.
                lstSetData.Add(new SetDataInfo(DatabaseType.TEMPC, LANRERIASetQuerySubType.SaveEtOrderScheduling
                               , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                               , new QueryParamML(ParamTypeML.Guid, CommonInfo.VID, 0)
                               , new QueryParamML(ParamTypeML.Date, CommonInfo.VDate, 0)
                               , new QueryParamML(ParamTypeML.Int32, CommonInfo.VType.GetHashCode(), 0)
                               , new QueryParamML(ParamTypeML.Guid, DetailID, 0)
                               , new QueryParamML(ParamTypeML.Date, CommonInfo.VDate, 0)
                               , new QueryParamML(ParamTypeML.Guid, (OrderScheduling == LANRERIAOrderScheduling.USE_INDENT_BRANCH && (LANRERIAConvert.ToGuid(CommonInfo.ToBranchID) != Guid.Empty)) ? CommonInfo.ToBranchID : CommonInfo.BranchID, 0)
                               , new QueryParamML(ParamTypeML.Guid, Guid.Empty, 0)
                               , new QueryParamML(ParamTypeML.Guid, CommonInfo.DivisionID, 0)
                               , new QueryParamML(ParamTypeML.Dec, rowQuantity, 0)
                               , new QueryParamML(ParamTypeML.Int32, 0, 0)
                               , new QueryParamML(ParamTypeML.Date, CommonInfo.VDate, 0)));
            }
        }

        /// <summary>
        /// Queues detail rows for the raw-material and finished-goods lists attached to each
        /// document line, plus their multi-detail rows. After each non-empty list it adds one
        /// delete entry carrying the IDs just queued.
        /// </summary>
        internal static void SaveRawFinishDetail(APIExtendedData apiData, LANRERIAInputFor_SaveInRawFinish Info, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            strErrorInfo = "";
            // The company-division setup is needed only for the serial-number flag; an error from
            // it ends the method before anything is queued.
            FCANCompanyDivisionSetup CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;
            // Read once and applied to every multi-detail row below.
            LANRERIAYesNo UseMultiDetailAsSerialNumber = CompanyDivisionSetup.Inventory.UseMultiDetailAsSerialNumber;
            foreach (var item in Info.Detail)
            {
                // Lines without raw/finish information queue nothing.
                if (item.RawFinInfo == null)
                    continue;
                // Makes two passes per line: ind 0 handles RawMaterialDetails and ind 1
                // FinishDetails. The same ind is written into each detail row and into the delete
                // entry, which keeps the two lists apart.
                for (int ind = 0; ind <= 1; ind++)
                {
                    List<LANRERIAWebDocItemMaterialDetail> RawFinDetail = ind == 0 ? item.RawFinInfo.RawMaterialDetails : item.RawFinInfo.FinishDetails;

                    // A null or empty list skips both its rows and its delete entry.
                    if (RawFinDetail == null || RawFinDetail.Count <= 0) continue;
                    // Serial numbers restart at 1 for each list, so the raw and finish rows of one
                    // line are numbered independently.
                    int serialNo = 1;
                    // Collects this list's IDs as a quoted, comma-separated string for the delete
                    // entry.
                    string DetailId = string.Empty;
                    foreach (var rawrow in RawFinDetail)
                    {
                        // For IDs A and B this builds 'A','B', with a trailing comma that is
                        // trimmed after the loop.
                        DetailId += "'" + rawrow.ID + "',";
                        // Unlike the other rows in this file, the detail row keeps the incoming
                        // rawrow.ID as its key, so the same ID appears in the delete entry's list
                        // and in the multi-detail rows as their parent.
                        lstSetData.Add(new SetDataInfo(DatabaseType.TEMPC, LANRERIASetQuerySubType.SaveEtRawFinishDetail
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ID, 0)
                                        , new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                        , new QueryParamML(ParamTypeML.Guid, item.ID, 0)
                                        , new QueryParamML(ParamTypeML.Guid, Info.DivisionID, 0)
                                        , new QueryParamML(ParamTypeML.Guid, Info.BranchID, 0)
                                        , new QueryParamML(ParamTypeML.Int32, serialNo, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.Item.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.SubItem.id, 0)
                                        , new QueryParamML(ParamTypeML.Dec, rawrow.GPackQty, 0)
                                        , new QueryParamML(ParamTypeML.Dec, rawrow.PackQty, 0)
                                        , new QueryParamML(ParamTypeML.Dec, rawrow.Rate, 0)
                                        , new QueryParamML(ParamTypeML.Dec, rawrow.Amount, 0)
                                        , new QueryParamML(ParamTypeML.Int32, ind, 0)
                                        , new QueryParamML(ParamTypeML.Dec, rawrow.DocQty, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.GPackUnit.id, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF1, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF2, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF3, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF4, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF5, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF6, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF7, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF8, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF9, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.ItemExtin.UDF10, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.PackUnit.id, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.PrintName, 0)
                                        , new QueryParamML(ParamTypeML.String, rawrow.Remark, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute1.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute2.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute3.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute4.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute5.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute6.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute7.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute8.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute9.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.ItemSDAttributes.Attribute10.id, 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.DocUnit.id, 0)
                                        , new QueryParamML(ParamTypeML.Int32, Info.VType.GetHashCode(), 0)
                                        , new QueryParamML(ParamTypeML.Guid, rawrow.LinkageInfo.ParentRFID, 0)
                                        , new QueryParamML(ParamTypeML.String, "", 0)
                                        , new QueryParamML(ParamTypeML.Int32, 0, 0)));
                        // Each multi-detail row points back to its raw/finish row through
                        // rawrow.ID and to the document line through item.ID.
                        foreach (LANRERIAWebDocMultiDetail multirow in rawrow.MultiDetail)
                        {
                            // When multi-detail rows act as serial numbers, a zero DocQty becomes
                            // 1 so that each serial counts as one unit. This changes the caller's
                            // object as well as the queued value.
                            if (multirow.DocQty == 0 && UseMultiDetailAsSerialNumber == LANRERIAYesNo.YES)
                                multirow.DocQty = 1;
                            // Multi-detail rows get a new key on every call, unlike their parent
                            // detail rows.
                            Guid MultiDetailId = Guid.NewGuid();
                            lstSetData.Add(new SetDataInfo(DatabaseType.TEMPC, LANRERIASetQuerySubType.SaveEtMultiDetail
                                            , new QueryParamML(ParamTypeML.Guid, MultiDetailId, 0)
                                            , new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                            , new QueryParamML(ParamTypeML.Guid, rawrow.ID, 0)
                                            , new QueryParamML(ParamTypeML.String, multirow.Attibute1.name, 0)
                                            , new QueryParamML(ParamTypeML.String, multirow.Attibute2.name, 0)
                                            , new QueryParamML(ParamTypeML.String, multirow.Attibute3.name, 0)
                                            , new QueryParamML(ParamTypeML.String, multirow.Attibute4.name, 0)
                                            , new QueryParamML(ParamTypeML.String, multirow.Attibute5.name, 0)
                                            , new QueryParamML(ParamTypeML.Guid, multirow.Attibute1.id, 0)
                                            , new QueryParamML(ParamTypeML.Guid, multirow.Attibute2.id, 0)
                                            , new QueryParamML(ParamTypeML.Guid, multirow.Attibute3.id, 0)
                                            , new QueryParamML(ParamTypeML.Guid, multirow.Attibute4.id, 0)
                                            , new QueryParamML(ParamTypeML.Guid, multirow.Attibute5.id, 0)
                                            , new QueryParamML(ParamTypeML.Dec, multirow.DocQty, 0)
                                            , new QueryParamML(ParamTypeML.Dec, multirow.StkQty, 0)
                                            , new QueryParamML(ParamTypeML.Dec, multirow.GPackQty, 0)
                                            , new QueryParamML(ParamTypeML.Dec, multirow.PackQty, 0)
                                            , new QueryParamML(ParamTypeML.Int32, Info.VType.GetHashCode(), 0)
                                            , new QueryParamML(ParamTypeML.Guid, Info.BranchID, 0)
                                            , new QueryParamML(ParamTypeML.Guid, Info.DivisionID, 0)
                                            , new QueryParamML(ParamTypeML.String, Info.VNo.Prefix, 0)
                                            , new QueryParamML(ParamTypeML.Int32, Info.VNo.Num, 0)
                                            , new QueryParamML(ParamTypeML.Guid, rawrow.Item.id, 0)
                                            , new QueryParamML(ParamTypeML.Guid, rawrow.SubItem.id, 0)
                                            , new QueryParamML(ParamTypeML.Guid, null, 0)
                                            , new QueryParamML(ParamTypeML.String, Info.VNo.CombineVoucherNumber, 0)
                                            , new QueryParamML(ParamTypeML.Date, Info.VDate, 0)
                                            , new QueryParamML(ParamTypeML.Dec, multirow.GrossWt, 0)
                                            , new QueryParamML(ParamTypeML.Dec, multirow.TareWt, 0)
                                            , new QueryParamML(ParamTypeML.Dec, multirow.NetWt, 0)
                                            , new QueryParamML(ParamTypeML.Guid, "", 0)
                                            , new QueryParamML(ParamTypeML.Guid, item.ID, 0)));
                        }
                        // Incremented after the multi-detail rows, so the next raw/finish row of
                        // this list gets the next number.
                        serialNo++;
                    }
                    // Runs after all rows of the list are queued, so the delete entry follows them
                    // in lstSetData.
                    if (!string.IsNullOrWhiteSpace(DetailId))
                    {
                        // Drops the trailing comma, turning 'A','B', into 'A','B'.
                        DetailId = DetailId.Remove(DetailId.Length - 1);
                        // The delete entry takes the document line ID, the ID list as a StringList
                        // parameter, and ind; an int's GetHashCode is the int itself, so this
                        // passes 0 or 1.
                        lstSetData.Add(new SetDataInfo(DatabaseType.TEMPC, LANRERIASetQuerySubType.DeleteEtRawFinishDetail
                                            , new QueryParamML(ParamTypeML.Guid, item.ID, 0)
                                            , new QueryParamML(ParamTypeML.StringList, DetailId, 0)
                                            , new QueryParamML(ParamTypeML.Int32, ind.GetHashCode(), 0)));
                    }
                }
            }
        }

        #endregion
    }
}
