using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>Level at which closing stock is valued for the profit and loss reports.</summary>
    public enum StockValuationLevelinProfitLoss
    {
        Level,
        Branch,
        BranchZero,
        Brand,
        Level0,
        Level1,
        Level2,
        Level3,
        Level4
    }
}
