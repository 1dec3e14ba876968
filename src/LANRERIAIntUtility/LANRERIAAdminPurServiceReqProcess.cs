using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Which requisition lines the purchase administrator sees for approval: branches and regions (comma separated ids),
    /// the requisition date range and the lines' process status.
    /// </summary>
    public class LANRERIAAdminPurServiceReqProcessFilter
    {
        public string BranchIDs { get; set; }
        public string RegionIDs { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public LANRERIAApprovalStatus Status { get; set; }
    }

    /// <summary>
    /// One requisition line with the figures the approver weighs (stock, pending PO, other requisitions, average rate)
    /// and the approval given to it.
    /// </summary>
    public class LANRERIAAdminPurServiceReqProcessInfo
    {
        public string ID { get; set; }
        public string ReqDate { get; set; }
        public string ReqNo { get; set; }
        public string ReqBy { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string Project { get; set; }
        public string SubProject { get; set; }
        public string Site { get; set; }
        public string Attrib4 { get; set; }
        public string Attrib5 { get; set; }
        public string Attrib6 { get; set; }
        public string Attrib7 { get; set; }
        public string Attrib8 { get; set; }
        public string Attrib9 { get; set; }
        public string Attrib10 { get; set; }
        public string Unit { get; set; }
        public double RequiredQty { get; set; }
        public double ReqTillDate { get; set; }
        public double IssueTillDate { get; set; }
        public double Stock { get; set; }
        public double PendingPO { get; set; }
        public double AvgRate { get; set; }
        public double PendingOtherReq { get; set; }
        public string ReqRemark { get; set; }
        public string SuggestedVendor { get; set; }
        public double ApprovedQty { get; set; }
        public string ApprovedRemark { get; set; }
        public LANRERIAApprovalStatus ApprovedStatus { get; set; }
        public string ApprovedDate { get; set; }
        public string ApprovedBy { get; set; }
    }

    /// <summary>
    /// Which raw materials a planning run covers: all of a production (assembling or packaging) or only packaging.
    /// </summary>
    public enum LANRERIARawMaterialType
    {
        AssemblingRawMaterial = 0,
        PackagingRawMaterial = 1
    }

    /// <summary>
    /// Raw-material planning of one production-order item: the branch, stock and reserve warehouses, which lines
    /// (pending or reserved), and the planned lines back in detail.
    /// </summary>
    public class FCARMPlanningInfoHdr
    {
        public string BranchID { get; set; }
        public IDName ProdOrderItem { get; set; }
        public IDName StockWH { get; set; }
        public IDName ReserveWH { get; set; }
        public LANRERIARawMaterialType OperationType { get; set; }
        public LANRERIAPendingClear Status { get; set; }
        public System.Collections.Generic.List<FCARMPlanningInfodetail> detail { get; set; }

        public FCARMPlanningInfoHdr()
        {
            ProdOrderItem = new IDName();
            StockWH = new IDName();
            ReserveWH = new IDName();
            detail = new System.Collections.Generic.List<FCARMPlanningInfodetail>();
        }
    }

    /// <summary>
    /// One raw material of the plan: requirement, stock, pending documents, reservations and the shortage left.
    /// </summary>
    public class FCARMPlanningInfodetail
    {
        public string ID { get; set; }
        public IDName RMItem { get; set; }
        public string RMItemCode { get; set; }
        public IDName RMSubItem { get; set; }
        public IDName RMUnit { get; set; }
        public IDName AlternateFor { get; set; }
        public string MinLevel { get; set; }
        public string LeadTime { get; set; }
        public double StockInHand { get; set; }
        public double BOMQty { get; set; }
        public double MaxAvailableKit { get; set; }
        public double PendingReq { get; set; }
        public double PendingPO { get; set; }
        public IDName OrderNo { get; set; }
        public string OrderDate { get; set; }
        public IDName OrderItem { get; set; }
        public IDName OrderSubItem { get; set; }
        public double QtyReq { get; set; }
        public double TotalReq { get; set; }
        public double AlreadyReserve { get; set; }
        public double InProduction { get; set; }
        public double TotalReserve { get; set; }
        public double PendingReserve { get; set; }
        public double Shortage { get; set; }

        public FCARMPlanningInfodetail()
        {
            RMItem = new IDName();
            RMSubItem = new IDName();
            RMUnit = new IDName();
            AlternateFor = new IDName();
            OrderNo = new IDName();
            OrderItem = new IDName();
            OrderSubItem = new IDName();
        }
    }
}
