using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Level at which closing stock is valued for the profit and loss reports (None: the report's menu decides).
    /// </summary>
    public enum StockValuationLevelinProfitLoss
    {
        None,
        Level0,
        Level1,
        Level2,
        Level3,
        Level4,
        Branch,
        BranchZero,
        Brand,
        Level
    }
}
