/*
 * Debit/credit codes. Credit_Cr and Credit share the value 1, Debit is 0, and DebitMode stands
 * apart at 6.
 */
using System;

namespace FCAIntUtility
{
    public enum FCADebitCreditMode
    {
        Credit_Cr = 1,
        Dr = 2,
        Cr = 3,
        Debit = 0,
        Credit = 1,
        DebitMode = 6
    }
}
