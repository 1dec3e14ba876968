/*
 * Two sale kinds. SALE is an alias that shares Sale's value 2.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIASalePurchaseType
    {
        TaxInvoice = 1,
        Sale = 2,
        SALE = Sale
    }
}
