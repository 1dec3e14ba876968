using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIADebitCreditMode
    {
        SalesAdvance = 1,
        Debit = 2,
        Credit = 3,
        Auto = 4,
        DebitEntry = 5,
        DebitGiven = 6,
        CreditGiven = 7,
        CREDIT = Credit,
        DEBIT = Debit
    }
}
