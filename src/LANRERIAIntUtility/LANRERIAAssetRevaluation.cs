using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Header of a fixed-asset revaluation: from when it applies, the branch it is posted in and the revaluation ledger.
    /// </summary>
    public class LANRERIAAssetRevaluationFilter
    {
        public string EffectiveFrom { get; set; }
        public string PostingBranchID { get; set; }
        public string RevaluationGLID { get; set; }
        public string RevaluationSLID { get; set; }
    }

    /// <summary>
    /// One asset revalued: its book value and remaining months now, the new value and months, and its inventory ledger.
    /// </summary>
    public class LANRERIAAssetRevaluationInfo
    {
        public IDName AssetNo { get; set; }
        public double NetValue { get; set; }
        public double PendingMonth { get; set; }
        public double NewValue { get; set; }
        public double NewPendingMonth { get; set; }
        public string InventoryGLID { get; set; }
        public string InventorySLID { get; set; }

        public LANRERIAAssetRevaluationInfo()
        {
            AssetNo = new IDName();
        }
    }
}
