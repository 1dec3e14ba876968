using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Input of GetBOMSerialDetailOnMobPrdExecutionOrder: the execution-order line whose BOM is exploded and whose
    /// unit serial numbers are generated (quantity plus the extra label percentage).
    /// </summary>
    public class LANRERIAWebInputBOMSerialDetail_MobPrdExecutionOrder
    {
        public LANRERIAMenuMaster VType { get; set; }
        public string VoucherID { get; set; }
        public string VDate { get; set; }
        public string BranchID { get; set; }
        public string WarehouseID { get; set; }
        public string ItemID { get; set; }
        public string PODetailID { get; set; }
        public string LineID { get; set; }
        public double Qty { get; set; }
        public double ExtraLabelPer { get; set; }
        public string TargetStartDate { get; set; }
    }
}
