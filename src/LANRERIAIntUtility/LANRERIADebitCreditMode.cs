using System;

namespace LANRERIAIntUtility
{
    // Stored as a number (EtTransactionMaster.DebitCredit and the detail tables): 0 is debit and 1 credit,
    // as the report SQL reads it.
    public enum LANRERIADebitCreditMode
    {
        Debit = 0,
        Credit = 1,
        SalesAdvance = 2,
        DebitEntry = 4,
        DebitGiven = 5,
        CreditGiven = 6,
        CREDIT = Credit,
        DEBIT = Debit,
        DebitMode = Debit,
        Auto = Debit
    }
}
