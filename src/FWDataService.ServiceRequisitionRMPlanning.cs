/*
 * Serves three requisition and raw-material planning calls on the partial FWDataService. The two
 * display methods build one SQL Server query as a string and run it through
 * FWDataFunctions.GetMiscData. They map each returned row into an info object and send the result
 * back as JSON in ret_obj.JsonDataTable. The save method turns each edited requisition process
 * line into one UpdateRequisitionProcess parameter set and sends them all in a single
 * LANRERIAWebDataUtility.SetData call. Every method first resolves APIExtendedData from the return
 * object and returns at once if it is null. The division, database and user fields the queries and
 * updates need come from that object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using LANRERIAIntUtility;
using Integration;
using Newtonsoft.Json;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        /// <summary>
        /// Lists requisition detail lines of the current division for the process screen. Lines are
        /// kept when their requisition VDate lies between filter.FromDate and filter.ToDate and
        /// their ProcessStatus equals filter.Status. Optional branch and region filters narrow them
        /// further. It returns No_Records when the dataset is not valid, and the GetMiscData error
        /// text when one is reported.
        /// </summary>
        public LANRERIAServiceRetObject Display_AdminPurchase_ServiceRequisitionProcess(LANRERIAAdminPurServiceReqProcessFilter filter)
        {
            // ret_obj starts as an error, so any return before ReturnOK reports failure.
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorOccured, "Error");
            APIExtendedData api = APIExtendedData.GetExtendedData(ret_obj);
            if (api == null)
                return (FWUtilityFunction.ReturnWithQuery(ret_obj));

            // db_name is reused as an out parameter by GetDocumentSetup and GetMiscData. Only its
            // value after GetMiscData is tested, as error text.
            string db_name = string.Empty;
            string additional_where = "";
            // Each AddFilter result is concatenated directly after the ProcessStatus condition at
            // the end of the WHERE clause.
            additional_where += LANRERIAWebGenericUtility.AddFilter("Req.BranchID", filter.BranchIDs);
            additional_where += LANRERIAWebGenericUtility.AddFilter("MstBranch.RegionID", filter.RegionIDs);

            string OrderVType = "";
            // Picks the voucher type whose EtLinkage rows count as delivered against purchase
            // orders in PendingPO. If the delivery challan's parent document is PurchaseOrder,
            // challan linkages are used; otherwise POReceipt linkages are used. The enum's
            // GetHashCode result is embedded as the VType number.
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(api, LANRERIAMenuMaster.PurchaseDeliveryChallan, out db_name).ParentDocument == LANRERIAMenuMaster.PurchaseOrder)
                OrderVType = LANRERIAMenuMaster.PurchaseDeliveryChallan.GetHashCode().ToString();
            else
                OrderVType = LANRERIAMenuMaster.POReceipt.GetHashCode().ToString();

            // ReqTillDate sums ProcessQty of other requisitions, on or before this one, for the
            // same item and first three sub-detail attributes. Null attributes are compared as
            // Guid.Empty, so two lines both lacking attribute 1 match. Stock nets RITag 0 rows as
            // positive and others as negative for the item in the division up to the requisition
            // date. PendingPO is ordered quantity on purchase orders not cancelled or
            // short-closed, minus DocQty linked by OrderVType documents. TotalItemValue and
            // TotalItemQty cover every RITag 0 row of the item, with no date or division limit.
            // Dates are parsed with SQL style 103, dd/mm/yyyy.
            string Query = " Select ReqDet.ProcessDate, ReqDet.ProcessBy, U.FullName as ProcessByName, ReqDet.ProcessQty, ReqDet.ProcessStatus, "
                              + " ReqDet.ProcessRemark, ReqDet.ID, Req.VDate as ReqDate, Req.CombinedVNo as ReqVNo, Emp.Name as EmpName, "
                              + " MstItem.Name as ItemName, MstItem.Code as ItemCode, Req.Narration as ReqRemark, MstParty.Name as PartyName, "
                              + " A1.Name Attrib1Name, A2.Name Attrib2Name, A3.Name Attrib3Name, A4.Name Attrib4Name,  A5.Name Attrib5Name, "
                              + " A6.Name Attrib6Name, A7.Name Attrib7Name, A8.Name Attrib8Name, A9.Name Attrib9Name, A10.Name Attrib10Name, "
                              + " MstItemUnit.Name as UnitName, ReqDet.StockQty as ReqdQty, "
                              + " ISNULL((Select Sum(ISNULL(ProcessQty,0)) From EtRequisitionDetail "
                              + " LEFT OUTER JOIN EtRequisition ON EtRequisition.ID = EtRequisitionDetail.VID "
                              + " LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = EtRequisitionDetail.ID "
                              + " Where ItemID = ReqDet.ItemID And ISNULL(SubDetAttribID1,'" + Guid.Empty + "') = ISNULL(Ext.SubDetAttribID1,'" + Guid.Empty + "') "
                              + " And ISNULL(SubDetAttribID2,'" + Guid.Empty + "') = ISNULL(Ext.SubDetAttribID2,'" + Guid.Empty + "') "
                              + " And ISNULL(SubDetAttribID3,'" + Guid.Empty + "') = ISNULL(Ext.SubDetAttribID3,'" + Guid.Empty + "') "
                              + " And EtRequisition.VDate <= Req.VDate And EtRequisition.ID <> Req.ID And EtRequisition.VType = " + (LANRERIAMenuMaster.Requisition).GetHashCode() + "),0) as ReqTillDate, " // Req Qty
                              + " 0 as IssueTillDate, " // Issue Qty
                              + " (Select Sum(Case When RITag = 0 then StockQty Else -StockQty End) From EtStockTransFile Where ItemID = ReqDet.ItemID And VDate <= Req.VDate "
                              + " And DivisionID = Req.DivisionID) as Stock, " // Stock
                              + " (ISNULL((Select Sum(StockQty) From EtOrderFileItems PO LEFT OUTER JOIN EtOrderFile ON EtOrderFile.ID = PO.OrderID Where PO.ItemID = ReqDet.ItemID And PO.VType = " + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() + " And EtOrderFile.Status Not IN(" + (LANRERIADocumentStatus.Cancel).GetHashCode() + ", " + (LANRERIADocumentStatus.Short_Close).GetHashCode() + ")),0) - ISNULL((Select Sum(DocQty) From EtLinkage Where VType IN (" + OrderVType + ") And OrderItemID IN (Select PO.ID From EtOrderFileItems PO LEFT OUTER JOIN EtOrderFile ON EtOrderFile.ID = PO.OrderID Where ItemID = ReqDet.ItemID And PO.VType = " + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() + " And EtOrderFile.Status Not IN(" + (LANRERIADocumentStatus.Cancel).GetHashCode() + ", " + (LANRERIADocumentStatus.Short_Close).GetHashCode() + "))),0)) as PendingPO, " // PendingPO
                              + " (Select Sum(ItemValue) From EtStockTransFile Where RITag = 0 And ItemID = ReqDet.ItemID) as TotalItemValue, " // Total Item Value
                              + " (Select Sum(StockQty) From EtStockTransFile Where RITag = 0 And ItemID = ReqDet.ItemID) as TotalItemQty, " // Total Item Qty
                              + " 0 as PendingOtherReq " // Pending Other Req
                              + " From EtRequisition Req "
                              + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Req.BranchID "
                              + " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = Req.UserID "
                              + " LEFT OUTER JOIN EtRequisitionDetail ReqDet ON ReqDet.VID = Req.ID "
                              + " LEFT OUTER JOIN MstItem ON MstItem.ID = ReqDet.ItemID "
                              + " LEFT OUTER JOIN EtDocumentDetailExtin Ext ON Ext.ID = ReqDet.ID "
                              + " LEFT OUTER JOIN MstItemAttribute A1 ON A1.ID = Ext.SubDetAttribID1 "
                              + " LEFT OUTER JOIN MstItemAttribute A2 ON A2.ID = Ext.SubDetAttribID2 "
                              + " LEFT OUTER JOIN MstItemAttribute A3 ON A3.ID = Ext.SubDetAttribID3 "
                              + " LEFT OUTER JOIN MstItemAttribute A4 ON A4.ID = Ext.SubDetAttribID4 "
                              + " LEFT OUTER JOIN MstItemAttribute A5 ON A5.ID = Ext.SubDetAttribID5 "
                              + " LEFT OUTER JOIN MstItemAttribute A6 ON A6.ID = Ext.SubDetAttribID6 "
                              + " LEFT OUTER JOIN MstItemAttribute A7 ON A7.ID = Ext.SubDetAttribID7 "
                              + " LEFT OUTER JOIN MstItemAttribute A8 ON A8.ID = Ext.SubDetAttribID8 "
                              + " LEFT OUTER JOIN MstItemAttribute A9 ON A9.ID = Ext.SubDetAttribID9 "
                              + " LEFT OUTER JOIN MstItemAttribute A10 ON A10.ID = Ext.SubDetAttribID10 "
                              + " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = ReqDet.UnitID "
                              + " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = Req.PartyID "
                              + " LEFT OUTER JOIN " + LANRERIAWebServerConfiguration.GetCompanyDBName() + "..UserMaster U ON U.ID = ReqDet.ProcessBy "

                              + " Where Req.VType = " + LANRERIAMenuMaster.Requisition.GetHashCode() + " And Req.DivisionID = '" + api.division_id + "' And "
                              + " Req.VDate >= Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFromString(filter.FromDate) + "', 103) And Req.VDate <= Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFromString(filter.ToDate) + "', 103) "
                              + " And ReqDet.ProcessStatus = " + (filter.Status).GetHashCode() + additional_where;

            // The query runs against api.db_name. A non-blank db_name afterwards is returned as
            // the error message.
            DataSet ds = FWDataFunctions.GetMiscData(Query, api.db_name, out db_name, true);
            if (string.IsNullOrWhiteSpace(db_name) == false)
                return (FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorOccured, db_name)));
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return (FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.No_Records, "")));

            List<LANRERIAAdminPurServiceReqProcessInfo> list = new List<LANRERIAAdminPurServiceReqProcessInfo>();
            // Each row becomes one entry. Attributes 1 to 3 are exposed as Project, SubProject and
            // Site, and attributes 4 to 10 under their own names.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                LANRERIAAdminPurServiceReqProcessInfo tmp = new LANRERIAAdminPurServiceReqProcessInfo();
                tmp.ID = LANRERIAConvert.ToString(dr["ID"]);
                tmp.ReqDate = LANRERIAConvert.ToDateTimeString(dr["ReqDate"]);
                tmp.ReqNo = LANRERIAConvert.ToString(dr["ReqVNo"]);
                tmp.ReqBy = LANRERIAConvert.ToString(dr["EmpName"]);
                tmp.ItemName = LANRERIAConvert.ToString(dr["ItemName"]);
                tmp.ItemCode = LANRERIAConvert.ToString(dr["ItemCode"]);
                tmp.Project = LANRERIAConvert.ToString(dr["Attrib1Name"]);
                tmp.SubProject = LANRERIAConvert.ToString(dr["Attrib2Name"]);
                tmp.Site = LANRERIAConvert.ToString(dr["Attrib3Name"]);
                tmp.Unit = LANRERIAConvert.ToString(dr["UnitName"]);
                tmp.RequiredQty = LANRERIAConvert.ToDouble(dr["ReqdQty"]);
                tmp.ReqTillDate = LANRERIAConvert.ToDouble(dr["ReqTillDate"]);
                tmp.IssueTillDate = LANRERIAConvert.ToDouble(dr["IssueTillDate"]);
                tmp.Stock = LANRERIAConvert.ToDouble(dr["Stock"]);
                tmp.PendingPO = LANRERIAConvert.ToDouble(dr["PendingPO"]);
                // AvgRate is set only when the total quantity is non-zero, which avoids a division
                // by zero. Otherwise it keeps its default. Example: value 500 over quantity 20
                // gives 25.
                if (LANRERIAConvert.ToDouble(dr["TotalItemQty"]) != 0)
                    tmp.AvgRate = (LANRERIAConvert.ToDouble(dr["TotalItemValue"]) / LANRERIAConvert.ToDouble(dr["TotalItemQty"]));
                tmp.PendingOtherReq = LANRERIAConvert.ToDouble(dr["PendingOtherReq"]);
                tmp.ReqRemark = LANRERIAConvert.ToString(dr["ReqRemark"]);
                tmp.SuggestedVendor = LANRERIAConvert.ToString(dr["PartyName"]);
                tmp.Attrib4 = LANRERIAConvert.ToString(dr["Attrib4Name"]);
                tmp.Attrib5 = LANRERIAConvert.ToString(dr["Attrib5Name"]);
                tmp.Attrib6 = LANRERIAConvert.ToString(dr["Attrib6Name"]);
                tmp.Attrib7 = LANRERIAConvert.ToString(dr["Attrib7Name"]);
                tmp.Attrib8 = LANRERIAConvert.ToString(dr["Attrib8Name"]);
                tmp.Attrib9 = LANRERIAConvert.ToString(dr["Attrib9Name"]);
                tmp.Attrib10 = LANRERIAConvert.ToString(dr["Attrib10Name"]);
                // A line still in New status has no processed quantity, so the required quantity
                // is offered as the approved quantity. Example: a New line with ReqdQty 10 shows
                // ApprovedQty 10. Any other status shows the stored ProcessQty.
                if (LANRERIAConvert.ToInt32(dr["ProcessStatus"]) == LANRERIAApprovalStatus.New.GetHashCode())
                    tmp.ApprovedQty = LANRERIAConvert.ToDouble(dr["ReqdQty"]);
                else
                    tmp.ApprovedQty = LANRERIAConvert.ToDouble(dr["ProcessQty"]);
                tmp.ApprovedRemark = LANRERIAConvert.ToString(dr["ProcessRemark"]);
                // The stored integer status is cast straight back to LANRERIAApprovalStatus.
                tmp.ApprovedStatus = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(dr["ProcessStatus"]);
                tmp.ApprovedDate = LANRERIAConvert.ToDateTimeString(dr["ProcessDate"]);
                tmp.ApprovedBy = LANRERIAConvert.ToString(dr["ProcessByName"]);

                list.Add(tmp);
            }

            // The whole list is serialised into JsonDataTable before ReturnOK wraps the object.
            ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(list);
            return (LANRERIAWebGenericFunction.ReturnOK(ret_obj));
        }

        /// <summary>
        /// Builds the raw-material plan for one production order item, HdrInfo.ProdOrderItem, in
        /// HdrInfo.BranchID. Finished-goods items are excluded. Rows can be limited to one
        /// operation and then to pending or reserved rows. It computes kit availability and
        /// shortage for each row, refills HdrInfo.detail, and returns the whole header as JSON.
        /// </summary>
        public LANRERIAServiceRetObject Display_RMPlanning(FCARMPlanningInfoHdr HdrInfo)
        {
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorOccured, "Error");
            APIExtendedData api = APIExtendedData.GetExtendedData(ret_obj);
            if (api == null)
                return (FWUtilityFunction.ReturnWithQuery(ret_obj));

            string db_name = string.Empty;
            string additional_where = string.Empty;
            // The minimum-level lookup is scoped by the division setup. Branch uses the header
            // branch, Division uses api.division_id, and Warehouse uses the reserve warehouse. For
            // any other setting no MapMasterID limit is added, so Top 1 may take any matching
            // stock-level row.
            if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(api, out db_name).Inventory.MinimunReorderItemLevel.GetHashCode() == LANRERIAMinimumReOrderLevel.Branch.GetHashCode())
                additional_where = " And MapMasterID = '" + LANRERIAConvert.ToGuid(HdrInfo.BranchID) + "'";
            else if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(api, out db_name).Inventory.MinimunReorderItemLevel.GetHashCode() == LANRERIAMinimumReOrderLevel.Division.GetHashCode())
                additional_where = " And MapMasterID = '" + LANRERIAConvert.ToGuid(api.division_id) + "'";
            else if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(api, out db_name).Inventory.MinimunReorderItemLevel.GetHashCode() == LANRERIAMinimumReOrderLevel.Warehouse.GetHashCode())
                additional_where = " And MapMasterID = '" + LANRERIAConvert.ToGuid(HdrInfo.ReserveWH.id) + "'";

            string condition = string.Empty;
            // This condition is applied to the outer derived table A, which is why OperationID is
            // computed as a column there. Operation types other than assembling and packaging add
            // no filter.
            if (HdrInfo.OperationType == LANRERIARawMaterialType.AssemblingRawMaterial)
                condition += " And OperationID = '" + LANRERIAGuidConstants.DefMobPrdOperation_Assembling + "'";
            else if (HdrInfo.OperationType == LANRERIARawMaterialType.PackagingRawMaterial)
                condition += " And OperationID = '" + LANRERIAGuidConstants.DefMobPrdOperation_Packaging + "'";

            // When the POIssue document setup has UpdateStock equal to 1, POIssue linkages count
            // as fulfilment of order lines in PendingPO. Otherwise POReceipt linkages are used.
            int OrderVType = LANRERIAConvert.ToInt32(LANRERIAWebServiceStaticData.GetDocumentSetup(api, LANRERIAMenuMaster.POIssue, out db_name).UpdateStock) == 1 ? LANRERIAMenuMaster.POIssue.GetHashCode() : LANRERIAMenuMaster.POReceipt.GetHashCode();
            // StockInHand nets stock movements of the item and sub-item in HdrInfo.StockWH.
            // PendingRequisition takes requisition, transfer and consumption lines of the item,
            // minus DocQty already linked by POOrder vouchers. PendingPO takes POOrder lines minus
            // OrderVType linkages. InProduction takes production order DocQty minus
            // ConsumptionOnManufacturing stock issued against each line. TotalReq sums requisition
            // Qty for the same order item and RM item. OperationID is the first matching RM
            // bill-of-material row. All sub-item comparisons treat null as Guid.Empty.
            string Query = " Select * From (Select PORMReq.ID, MstRMItem.ID as RMItemID, MstRMItem.Code as RMItemCode, MstRMItem.Name as RMItemName, MstRMItem.InventoryUnitID as RMUnitID, "
                              + " MstRMSubItem.ID as RMSubItemID, MstRMSubItem.Name as RMSubItemName, (Select Top 1 MinimumLevel From MapItemStockLevel Where ItemID = MstRMItem.ID And "
                              + " ISNULL(SubItemID, '" + Guid.Empty + "') = ISNULL(MstRMSubItem.ID, '" + Guid.Empty + "') " + additional_where + ") as MinimumLevel, "
                              + " MstRMItem.DefaultLeadTime, PORMReq.OrderItemID, PORMReq.OrderID, "
                              + " (Select Sum(Case When RITag = 0 then StockQty Else -StockQty End) From EtStockTransFile Where ItemID = PORMReq.ItemID And ISNULL(SubItemID,'" + Guid.Empty + "') = ISNULL(PORMReq.SubItemID,'" + Guid.Empty + "') "
                              + " And GodownID = '" + LANRERIAConvert.ToGuid(HdrInfo.StockWH.id) + "') as StockInHand,  "
                              + " (Select Sum(A.PendingRequisition) From "
                              + " (Select itemid,subitemid, StockQty -  "
                              + " ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + LANRERIAMenuMaster.POOrder.GetHashCode() + " And ReqItemID = EtRequisitionDetail.ID), 0) as PendingRequisition  "
                              + " From EtRequisitionDetail  "
                              + " Where   "
                              + " VType IN (" + LANRERIAMenuMaster.Requisition.GetHashCode() + "," + LANRERIAMenuMaster.Requistion_AgainstIs_Other_Warehouse.GetHashCode() + "," + LANRERIAMenuMaster.STStockTransfer.GetHashCode() + ", " + LANRERIAMenuMaster.STPhysicalConsumption.GetHashCode() + ", " + LANRERIAMenuMaster.STPhysicalConsumptionRet.GetHashCode() + ")) as A "
                              + " where ItemID = PORMReq.ItemID "
                              + " And ISNULL(SubItemID,'" + Guid.Empty + "') = ISNULL(PORMReq.SubItemID,'" + Guid.Empty + "') "
                              + " ) as PendingRequisition,  "
                              + " (Select Sum(A.PendingPO) From "
                              + " (Select itemid,subitemid, StockQty -  "
                              + " ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + OrderVType + " And OrderItemID = EtOrderFileItems.ID), 0) as PendingPO  "
                              + " From EtOrderFileItems  "
                              + " Where   "
                              + " VType IN (" + LANRERIAMenuMaster.POOrder.GetHashCode() + ")) as A "
                              + " where ItemID = PORMReq.ItemID "
                              + " And ISNULL(SubItemID,'" + Guid.Empty + "') = ISNULL(PORMReq.SubItemID,'" + Guid.Empty + "') "
                              + " ) as PendingPO,  "
                              + " (Select Sum(A.InProduction1) From "
                              + " (Select ItemID,SubItemID, (DocQty -  "
                              + " ISNULL((Select isnull(Sum(StockQty),0) From EtMaterialReceiptIssueDetail Where VType = " + LANRERIAMenuMaster.ConsumptionOnManufacturing.GetHashCode() + " And ProductionItemID = EtProductionOrderDetail.ID), 0)) as InProduction1  "
                              + " From EtProductionOrderDetail  "
                              + " Where  "
                              + " VType IN (" + LANRERIAMenuMaster.PRPOrder.GetHashCode() + ")) as A "
                              + " where A.ItemID = pormreq.ItemID "
                              + " And ISNULL(A.SubItemID,'" + Guid.Empty + "') = ISNULL(PORMReq.SubItemID,'" + Guid.Empty + "') "
                              + " ) as InProduction, "
                              + " PO.CombinedVNo as OrderNo, PO.VDate as OrderDate, OrderItem.Name as OrderItemName, "
                              + " OrderSubItem.Name as OrderSubItemName, PORMReq.Qty as QtyReq, "
                              + " (Select Sum(Qty) From EtProductionOrderDetailRMRequisition Where OrderItemID = PORMReq.OrderItemID And ItemID = PORMReq.ItemID "
                              + " And ISNULL(SubItemID,'" + Guid.Empty + "') = ISNULL(PORMReq.SubItemID,'" + Guid.Empty + "')) as TotalReq, "
                              + " (Select Sum(Case When RITag = 0 then StockQty else -StockQty End) From EtStockTransFile Where ProductionItemID = PODet.ID And ItemID = PORMReq.ItemID "
                              + " And ISNULL(SubItemID,'" + Guid.Empty + "') = ISNULL(PORMReq.SubItemID,'" + Guid.Empty + "') And VType = " + LANRERIAMenuMaster.ReservationOfStockDuringProduction.GetHashCode()
                              + " And GodownID = '" + LANRERIAConvert.ToGuid(HdrInfo.ReserveWH.id) + "') as AlreadyReserve, "
                              + " (Select Sum(Case When RITag = 0 then StockQty else -StockQty End) From EtStockTransFile Where ProductionItemID = PODet.ID And ItemID = PORMReq.ItemID "
                              + " And ISNULL(SubItemID,'" + Guid.Empty + "') = ISNULL(PORMReq.SubItemID,'" + Guid.Empty + "') And VType = " + LANRERIAMenuMaster.ReservationOfStockDuringProduction.GetHashCode()
                              + " And GodownID = '" + LANRERIAConvert.ToGuid(HdrInfo.ReserveWH.id) + "') as TotalReserve, "
                              + " MstAlternateItemFor.Name as AlternateItemForName, PORMReq.AlternateItemForID, "
                              + " (Select Sum(RM.Quantity) "
                              + " From MstItemBillOfMaterial FIN "
                              + " LEFT OUTER JOIN MstItemBillOfMaterial RM ON (RM.MasterItemID = FIN.MasterItemID And RM.Type = " + BOMType.RM.GetHashCode() + ") "
                              + " Where FIN.MasterType = " + LANRERIAMenuMaster.MobProductionPlanning.GetHashCode() + " And FIN.Type = " + BOMType.FIN.GetHashCode() + " And FIN.ItemID = PODet.ItemID "
                              + " And RM.ItemID = MstRMItem.ID "
                              + " And (PODet.BOMID IS NULL OR FIN.MasterItemID = PODet.BOMID)) as BOMQty, "

                              + " (Select Top 1 OperationID "
                              + " From MstItemBillOfMaterial "
                              + " Where Type = " + BOMType.RM.GetHashCode() + " "
                              + " And ItemID = MstRMItem.ID "
                              + " And ISNULL(SubItemID,'" + Guid.Empty + "') = ISNULL(MstRMSubItem.ID,'" + Guid.Empty + "') "
                              + " And (PODet.BOMID IS NULL OR MasterItemID = PODet.BOMID)) as OperationID "

                              + " From EtProductionOrderDetailRMRequisition PORMReq "
                              + " LEFT OUTER JOIN MstItem MstRMItem ON MstRMItem.ID = PORMReq.ItemID "
                              + " LEFT OUTER JOIN MstItemSub MstRMSubItem ON MstRMSubItem.ID = PORMReq.SubItemID "
                              + " LEFT OUTER JOIN MstItem MstAlternateItemFor ON MstAlternateItemFor.ID = PORMReq.AlternateItemForID "
                              + " LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = PORMReq.OrderItemID "
                              + " LEFT OUTER JOIN EtProductionOrder PO ON PO.ID = PORMReq.OrderID "
                              + " LEFT OUTER JOIN MstItem OrderItem ON OrderItem.ID = PODet.ItemID "
                              + " LEFT OUTER JOIN MstItemSub OrderSubItem ON OrderSubItem.ID = PODet.SubItemID "
                              + " Where PORMReq.BranchID = '" + LANRERIAConvert.ToGuid(HdrInfo.BranchID) + "' "
                              + " And PODet.ID = '" + LANRERIAConvert.ToGuid(HdrInfo.ProdOrderItem.id) + "' And ISNULL(MstRMItem.Category,0) <> " + (LANRERIAItemMasterCategory.FinishedGoods).GetHashCode() + " "
                              + " ) as A "
                              + " Where 1=1 " + condition
                              + " Order By RMItemName, RMSubItemName ";

            // As in the first method, a non-blank db_name after this call is error text.
            DataSet ds = FWDataFunctions.GetMiscData(Query, api.db_name, out db_name, true);
            if (string.IsNullOrWhiteSpace(db_name) == false)
                return (FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorOccured, db_name)));
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return (FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.No_Records, "")));

            // MaxAvailableKit holds the running minimum of kits over the rows kept so far. The
            // flag lets the first kept row set it even when that row is above the initial 0.
            double MaxAvailableKit = 0;
            bool MaxAvailableKitCalculated = false;

            // HdrInfo is both input and output. Clearing detail stops a resubmitted header from
            // piling up old rows.
            if (HdrInfo.detail.Count > 0)
                HdrInfo.detail.Clear();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                FCARMPlanningInfodetail detail = new FCARMPlanningInfodetail();
                // Example: QtyReq 100 with AlreadyReserve 60 leaves PendingReserve 40.
                double PendingReserve = LANRERIAConvert.ToDouble(dr["QtyReq"]) - LANRERIAConvert.ToDouble(dr["AlreadyReserve"]); // Pending Reserve

                // Pending keeps only rows with PendingReserve above 0, and Reserved keeps only
                // rows at or below 0. Any other status keeps every row. Skipped rows never reach
                // the kit minimum or the detail list.
                if (HdrInfo.Status == LANRERIAPendingClear.Pending)
                {
                    if (PendingReserve <= 0)
                        continue;
                }
                else if (HdrInfo.Status == LANRERIAPendingClear.Reserved)
                {
                    if (PendingReserve > 0)
                        continue;
                }

                detail.ID = LANRERIAConvert.ToString(dr["ID"]);

                detail.RMItem.id = LANRERIAConvert.ToString(dr["RMItemID"]);
                detail.RMItem.name = LANRERIAConvert.ToString(dr["RMItemName"]);
                detail.RMItemCode = LANRERIAConvert.ToString(dr["RMItemCode"]);
                detail.RMSubItem.id = LANRERIAConvert.ToString(dr["RMSubItemID"]);
                detail.RMSubItem.name = LANRERIAConvert.ToString(dr["RMSubItemName"]);
                detail.RMUnit.id = LANRERIAConvert.ToString(dr["RMUnitID"]);
                detail.AlternateFor.name = LANRERIAConvert.ToString(dr["AlternateItemForName"]);
                detail.AlternateFor.id = LANRERIAConvert.ToString(dr["AlternateItemForID"]);
                // MinLevel and LeadTime are kept as strings. MinLevel is parsed back to a number
                // in the shortage sum.
                detail.MinLevel = LANRERIAConvert.ToString(dr["MinimumLevel"]);
                detail.LeadTime = LANRERIAConvert.ToString(dr["DefaultLeadTime"]);
                detail.StockInHand = LANRERIAConvert.ToDouble(dr["StockInHand"]);
                // BOMQty sums RM quantities in bills of material whose FIN row is the order item's
                // product and whose RM row is this item. They are limited to PODet.BOMID when one
                // is set. The lowercase column name still resolves because DataRow lookup falls
                // back to a case-insensitive match.
                detail.BOMQty = LANRERIAConvert.ToDouble(dr["bomqty"]);
                double mqr = 0;
                // Kits this material can cover are the smaller of PendingReserve and StockInHand,
                // divided by BOMQty. Example: PendingReserve 40, stock 25 and BOMQty 5 give 25 / 5
                // = 5. With BOMQty 0, mqr stays 0 and pulls the minimum to 0.
                if (LANRERIAConvert.ToDouble(dr["bomqty"]) != 0)
                {
                    double stkcal = PendingReserve;
                    if (stkcal > LANRERIAConvert.ToDouble(dr["StockInHand"]))
                        stkcal = LANRERIAConvert.ToDouble(dr["StockInHand"]);
                    mqr = stkcal / LANRERIAConvert.ToDouble(dr["bomqty"]);
                }
                // Each detail receives the minimum reached up to its own row, in RMItemName,
                // RMSubItemName order. An earlier row can therefore show a higher MaxAvailableKit
                // than later rows.
                if (!MaxAvailableKitCalculated || mqr < MaxAvailableKit)
                {
                    MaxAvailableKit = mqr;
                    MaxAvailableKitCalculated = true;
                }
                detail.MaxAvailableKit = MaxAvailableKit;
                // These are the item-wide pending requisition and pending order quantities from
                // the query. They are not limited to this production order.
                detail.PendingReq = LANRERIAConvert.ToDouble(dr["PendingRequisition"]);
                detail.PendingPO = LANRERIAConvert.ToDouble(dr["PendingPO"]);

                detail.OrderNo.name = LANRERIAConvert.ToString(dr["OrderNo"]);
                detail.OrderNo.id = LANRERIAConvert.ToString(dr["OrderID"]);
                detail.OrderDate = LANRERIAConvert.ToDateTimeString(dr["OrderDate"]);
                detail.OrderItem.name = LANRERIAConvert.ToString(dr["OrderItemName"]);
                detail.OrderItem.id = LANRERIAConvert.ToString(dr["OrderItemID"]);
                detail.OrderSubItem.name = LANRERIAConvert.ToString(dr["OrderSubItemName"]);
                detail.QtyReq = LANRERIAConvert.ToDouble(dr["QtyReq"]);
                detail.TotalReq = LANRERIAConvert.ToDouble(dr["TotalReq"]);
                // AlreadyReserve and TotalReserve come from identical subqueries. Each is the net
                // ReservationOfStockDuringProduction movement for this production line, item and
                // sub-item in HdrInfo.ReserveWH.
                detail.AlreadyReserve = LANRERIAConvert.ToDouble(dr["AlreadyReserve"]);
                detail.InProduction = LANRERIAConvert.ToDouble(dr["InProduction"]);
                detail.TotalReserve = LANRERIAConvert.ToDouble(dr["TotalReserve"]);
                detail.PendingReserve = PendingReserve;

                // Shortage is TotalReq plus MinLevel, minus stock, pending requisitions, pending
                // orders, production and reserve. It is floored at 0. Example: 100 + 20 - 30 - 10
                // - 15 - 0 - 25 = 40.
                double newval = LANRERIAConvert.ToDouble(detail.TotalReq) + LANRERIAConvert.ToDouble(detail.MinLevel) - LANRERIAConvert.ToDouble(detail.StockInHand) - LANRERIAConvert.ToDouble(detail.PendingReq)
                                - LANRERIAConvert.ToDouble(detail.PendingPO) - LANRERIAConvert.ToDouble(detail.InProduction) - LANRERIAConvert.ToDouble(detail.TotalReserve);
                if (newval < 0) newval = 0;

                detail.Shortage = newval;
                HdrInfo.detail.Add(detail);
            }

            // The entire header, not just the detail list, is serialised, so the caller gets its
            // own filters back with the rows.
            ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(HdrInfo);
            return (LANRERIAWebGenericFunction.ReturnOK(ret_obj));

        }

        /// <summary>
        /// Writes processing decisions back to requisition detail lines, one
        /// UpdateRequisitionProcess entry per list item. Each entry's six parameters are passed in
        /// the order that query receives them. All entries go to SetData together, and its result
        /// is returned through ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject Save_AdminPurchase_ServiceRequisitionProcess(List<LANRERIAAdminPurServiceReqProcessInfo> info_list)
        {
            // A null list is rejected before the API context is resolved. An empty list still
            // reaches SetData with no entries.
            if (info_list == null)
                return (FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list")));

            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorOccured, "Error");
            try
            {
                APIExtendedData api = APIExtendedData.GetExtendedData(ret_obj);
                if (api == null)
                    return (FWUtilityFunction.ReturnWithQuery(ret_obj));

                List<SetDataInfo> SDIlist = new List<SetDataInfo>();
                foreach (LANRERIAAdminPurServiceReqProcessInfo info in info_list)
                {
                    double ProcessQty = 0;
                    // Only Approved lines keep the entered quantity. Any other status stores 0
                    // whatever quantity was typed.
                    if (info.ApprovedStatus == LANRERIAApprovalStatus.Approved)
                        ProcessQty = info.ApprovedQty;
                    else
                        ProcessQty = 0;

                    // The process date is the server's local time. ProcessBy is api.user_id, which
                    // the display query joins to UserMaster for ProcessByName.
                    SDIlist.Add(new SetDataInfo(DatabaseType.API, FCADBQueries.LANRERIASetQuerySubType.UpdateRequisitionProcess,
                    new QueryParamML(ParamTypeML.Guid_Type, info.ID),      // EtRequisitionDetail.ID
                    new QueryParamML(ParamTypeML.Double_Type, ProcessQty),      // Process Qty
                    new QueryParamML(ParamTypeML.DateTime_Type, System.DateTime.Now),       // Process Date
                    new QueryParamML(ParamTypeML.Int_Type, info.ApprovedStatus.GetHashCode()),       // Process Status
                    new QueryParamML(ParamTypeML.Guid_Type, api.user_id),      // UserMaster.ID
                    new QueryParamML(ParamTypeML.String, info.ApprovedRemark)      // Process Remark
                    ));
                }
                return (FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api, SDIlist)));

            }
            catch (Exception ex)
            {
                // Any exception thrown while building or saving becomes an ErrorOccured result
                // carrying the exception message.
                return (FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorOccured, ex.Message)));
            }
        }
    }
}
