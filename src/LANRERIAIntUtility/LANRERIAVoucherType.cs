using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The voucher kinds that code compares a document's VType with; VType is a LANRERIAMenuMaster, so these are
    /// the menu entries of those vouchers.
    /// </summary>
    public static class LANRERIAVoucherType
    {
        public const LANRERIAMenuMaster OpeningVoucher = LANRERIAMenuMaster.OpeningVoucher;
        public const LANRERIAMenuMaster SalaryVoucher = LANRERIAMenuMaster.SalaryVoucher;
    }
}
