using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A line's role in a bill of material: the finished good or a child (raw material, by-product ...).
    /// </summary>
    public enum BOMType
    {
        Finish = 0,
        Child = 1,
        RawMaterial = 2,
        ByProduct = 3,
        AlternateBOM = 4,
        BillOfMaterial = 5,
        MainInformation = Finish,
        PartOf = 7,
        FinishGood = Finish,
        FIN = Finish,
        eFinishGoods = Finish,
        RM = RawMaterial,
        eRaw = RawMaterial
    }

    /// <summary>
    /// What a BOM explosion is asked for: the finished item (with its sub-item, UPC and ten sub-detail attributes),
    /// the quantity to make, the document and production order line it is for, and whether child BOMs are exploded
    /// too.
    /// </summary>
    public class LANRERIAWebInputForBillOfMaterial
    {
        public string BOMID { get; set; }
        public BOMType Type { get; set; }
        public LANRERIAMenuMaster EntryType { get; set; }
        public string VoucherID { get; set; }
        public string VoucherDate { get; set; }
        public string BranchID { get; set; }
        public string DivisionID { get; set; }
        public string WarehouseID { get; set; }
        public string ProdOrderDetailID { get; set; }
        public string ItemID { get; set; }
        public string SubItemID { get; set; }
        public string UPCID { get; set; }
        public string TaxCodeID { get; set; }
        public string SubDet1ID { get; set; }
        public string SubDet2ID { get; set; }
        public string SubDet3ID { get; set; }
        public string SubDet4ID { get; set; }
        public string SubDet5ID { get; set; }
        public string SubDet6ID { get; set; }
        public string SubDet7ID { get; set; }
        public string SubDet8ID { get; set; }
        public string SubDet9ID { get; set; }
        public string SubDet10ID { get; set; }
        public double FinishQty { get; set; }
        public bool Recursive { get; set; }
        public LANRERIAMobileIssueMode IssueToWIPMode { get; set; }
    }

    /// <summary>
    /// One raw material a finished quantity needs: the item, its unit, the quantity for the finished quantity asked
    /// (Qty) and per BOM (ParentQty), and the production order line it is for.
    /// </summary>
    public class LANRERIAWebBillOfMaterial
    {
        public string BOMID { get; set; }
        public IDName Item { get; set; }
        public IDName SubItem { get; set; }
        public IDName Unit { get; set; }
        public BOMType Type { get; set; }
        public double Qty { get; set; }
        public double ParentQty { get; set; }
        public string PODetailID { get; set; }
        public int Level { get; set; }

        public LANRERIAWebBillOfMaterial()
        {
            Item = new IDName();
            SubItem = new IDName();
            Unit = new IDName();
        }
    }

    /// <summary>
    /// The BOM of an execution-order line and the unit serial numbers generated for it.
    /// </summary>
    public class LANRERIAWebBOMSerialDetail_MobPrdExecutionOrder
    {
        public List<LANRERIAWebBillOfMaterial> lstBOM { get; set; }
        public List<LANRERIAWebSerialDetail_MobPrdExecutionOrder> lstSerialDetail { get; set; }

        public LANRERIAWebBOMSerialDetail_MobPrdExecutionOrder()
        {
            lstBOM = new List<LANRERIAWebBillOfMaterial>();
            lstSerialDetail = new List<LANRERIAWebSerialDetail_MobPrdExecutionOrder>();
        }
    }

    /// <summary>
    /// One generated unit serial number: line code + date prefix + running number.
    /// </summary>
    public class LANRERIAWebSerialDetail_MobPrdExecutionOrder
    {
        public string Prefix { get; set; }
        public string SerialNoDate { get; set; }
        public int SerialNo { get; set; }
        public string CombinedSerialNo { get; set; }
    }
}
