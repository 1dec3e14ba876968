/*
 * Lists invoice kinds from None at 0 to ProvisionalInvoice at 26, so a default value is None.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum InvoiceType
    {
        None = 0,
        TaxInvoice = 1,
        Normal = 2,
        WithoutParkingInvoice = 3,
        RegularInvoice = 4,
        GSTInvoice = 5,
        Cr = 6,
        RetailSales = 7,
        TaxablePurchase = 8,
        Automatic = 9,
        AdvanceInvoice = 10,
        RetentionInvoice = 11,
        RetentionInvoice2 = 12,
        RetentionInvoiceOther = 13,
        Retail = 14,
        AddNew = 15,
        Goods = 16,
        Sales = 17,
        Default = 18,
        CompleteBilling = 19,
        AdvanceBilling = 20,
        PartialBilling = 21,
        FinalBilling = 22,
        RetentionBilling = 23,
        TaxableInvoice = 24,
        PartialInvoice = 25,
        ProvisionalInvoice = 26,
        /// <summary>
        /// NORMAL shares the value 2 with Normal. Both names parse to the same value, and ToString
        /// on 2 may return either name.
        /// </summary>
        NORMAL = Normal
    }
}
