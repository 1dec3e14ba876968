using System;

namespace FCAIntUtility
{
    public enum FCADebitCreditMode
    {
        Credit_Cr = 1,
        Dr = 2,
        Cr = 3,
        Debit = 4,
        Credit = 5,
        DebitMode = 6
    }
}
