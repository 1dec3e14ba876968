using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>Closing stock value (and rate) as on a date, in total and by valuation key.</summary>
    public class StockValuationInfo
    {
        public double Rate;
        public double Value;
        public Dictionary<string, double> dicStockValuation = new Dictionary<string, double>();
    }
}
