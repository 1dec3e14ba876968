/*
 * Thirteen tender kinds numbered 1 to 13 with no gaps. None is 0, so an unset field matches no
 * tender.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIATenderType
    {
        Card = 1,
        PartPayment_Cheque = 2,
        CashReceiveAC = 3,
        GiftVoucher = 4,
        Advance = 5,
        BajajFinServices = 6,
        Cash = 7,
        MobiKwik = 8,
        BajajFinance = 9,
        Voucher = 10,
        CreditNote = 11,
        LANRERIACredit = 12,
        WalletCredit = 13
    }
}
