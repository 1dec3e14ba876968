/*
 * Numbers each external integration with a fixed value from 1 to 9, so zero names none of them.
 */
using System;

namespace Integration
{
    public enum AbIntegrationType
    {
        Amazon = 1,
        Indiamart = 2,
        SHOPIFY = 3,
        Axis_Payment = 4,
        ExpressTDS = 5,
        HDFC = 6,
        HSBC = 7,
        PayTM = 8,
        RazorPay = 9
    }
}
