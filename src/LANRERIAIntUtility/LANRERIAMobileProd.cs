using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What a mobile-phone production station learns when a unit's serial (PCB) number is scanned: the execution
    /// order it belongs to, its item, the step reached, and the order's target and scanned counts.
    /// </summary>
    public class LANRERIAMobileProdSerialNoValidationOnTesting
    {
        public string ExecutionOrderID { get; set; }
        public string POItemID { get; set; }
        public string PCBNo { get; set; }
        public IDName Item { get; set; }
        public string ItemCode { get; set; }
        public int Sequence { get; set; }
        public int LastSequence { get; set; }
        public int TargetQty { get; set; }
        public int TargetOrderQty { get; set; }
        public int TotalPassScaned { get; set; }
        public int TotalFailScaned { get; set; }

        public LANRERIAMobileProdSerialNoValidationOnTesting()
        {
            Item = new IDName();
        }
    }

    /// <summary>
    /// The same for the serial-burning station.
    /// </summary>
    public class LANRERIAMobileProdSerialNoValidationOnSerialBurning
    {
        public string ExecutionOrderID { get; set; }
        public string POItemID { get; set; }
        public string PCBNo { get; set; }
        public IDName Item { get; set; }
        public string ItemCode { get; set; }
        public int Sequence { get; set; }
        public int LastSequence { get; set; }
        public int TargetQty { get; set; }
        public int TargetOrderQty { get; set; }
        public int TotalPassScaned { get; set; }
        public int TotalFailScaned { get; set; }

        public LANRERIAMobileProdSerialNoValidationOnSerialBurning()
        {
            Item = new IDName();
        }
    }

    /// <summary>
    /// A unit's serial number at finishing and packing: its execution order and line, the last job-card step, and
    /// the child parts already scanned into it.
    /// </summary>
    public class LANRERIAMobileProdSerialNoInfo
    {
        public string SerialNo { get; set; }
        public string ExecutionOrderID { get; set; }
        public string POItemID { get; set; }
        public int JobCardMaxStep { get; set; }
        public List<LANRERIAMobileProdChildPartDetail> lstChildPartAlreadyScanned { get; set; }

        public LANRERIAMobileProdSerialNoInfo()
        {
            lstChildPartAlreadyScanned = new List<LANRERIAMobileProdChildPartDetail>();
        }
    }

    /// <summary>
    /// A child part scanned into a unit, at its step.
    /// </summary>
    public class LANRERIAMobileProdChildPartDetail
    {
        public int Seq { get; set; }
        public IDName Item { get; set; }
        public IDName SubItem { get; set; }
        public string ChildPartSerialNo { get; set; }

        public LANRERIAMobileProdChildPartDetail()
        {
            Item = new IDName();
            SubItem = new IDName();
        }
    }
}
