using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAVoucherType
    {
        OpeningVoucher = 1,
        SalaryVoucher = 2
    }
}
