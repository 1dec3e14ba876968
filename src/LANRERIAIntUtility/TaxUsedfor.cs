using System;

namespace LANRERIAIntUtility
{
    /// <summary>What a tax code is used for in the VAT returns.</summary>
    public enum TaxUsedfor
    {
        Sales,
        InterStateSales,
        StockTransfer,
        Export,
        Exempted
    }
}
