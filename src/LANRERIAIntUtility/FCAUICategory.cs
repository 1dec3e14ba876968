using System;

namespace LANRERIAIntUtility
{
    public enum FCAUICategory
    {
        AuthorizationMaster = 1,
        SaveOnMasterUnsecured = 3,
        SaveOnMasterSecured = 4,
        MasterImport = 5,
        Master = 6,
        Setup = 7,
        W_Report_Designer = 8,
        Voucher = 9,
        Reports = 10,
        Transaction = 11,
        InventoryChallan = 12,
        // Inventory vouchers: the challans (GetLinkageVouchers reads the parent documents only challans carry).
        Vouchers = InventoryChallan
    }
}
