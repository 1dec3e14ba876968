/*
 * CASH and CREDIT are aliases of Cash and Credit with the same values, so they compare equal.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPayType
    {
        Undefined = 0,
        Credit = 1,
        Cash = 2,
        CashSale = 3,
        CashPaid = 4,
        CASH = Cash,
        CREDIT = Credit
    }
}
