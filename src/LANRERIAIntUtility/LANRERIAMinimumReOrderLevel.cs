/*
 * Levels at which a minimum reorder level is kept, numbered 1 to 8, with Godown as a second name
 * for Warehouse, value 4.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAMinimumReOrderLevel
    {
        Location = 1,
        Branch = 2,
        Division = 3,
        Warehouse = 4,
        BranchLevel = 5,
        WarehouseLevel = 6,
        SubItemLevel = 7,
        CompanyLevel = 8,
        Godown = Warehouse
    }
}
