using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One incentive slab of a trading promotion: up to this quantity or amount, this incentive.
    /// </summary>
    public class LANRERIAWebTradingPromotionDetailInfo
    {
        public double UptoAmount { get; set; }
        public double Incentive { get; set; }
    }
}
