/*
 * Two bill-setup rate mappings, numbered from 1; no member has the value 0.
 */
using System;

namespace FCAIntUtility
{
    public enum FCABillSetupRateMapping
    {
        OtherChargesDetail = 1,
        DiscountExpenseDetail = 2
    }
}
