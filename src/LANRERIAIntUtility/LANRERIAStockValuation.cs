using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAStockValuation
    {
        FIFO = 1,
        Consumption = 2
    }
}
