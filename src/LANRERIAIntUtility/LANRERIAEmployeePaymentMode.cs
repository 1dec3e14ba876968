/*
 * How an employee is paid, numbered 1 to 8 with no zero member, so a default value matches no
 * name.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAEmployeePaymentMode
    {
        PayMoneyWithBenefitCalcFromPosting = 1,
        NoPay = 2,
        NonKIT = 3,
        Contract = 4,
        Store = 5,
        CashPayment = 6,
        Stipend = 7,
        Contractor = 8
    }
}
