/*
 * The only member is FinishedGoodsWarehouse (1), so an unset field holds 0 and names no type.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAWarehouseType
    {
        FinishedGoodsWarehouse = 1
    }
}
