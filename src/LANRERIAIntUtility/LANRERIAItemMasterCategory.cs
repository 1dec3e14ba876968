/*
 * Item master categories numbered 1 to 10, with FINISHED_GOODS as a second name for FinishedGoods,
 * value 5.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAItemMasterCategory
    {
        STOCKABLEITEMSQC = 1,
        PetrolDieselGoods = 2,
        PetrolDieselServices = 3,
        WIP = 4,
        FinishedGoods = 5,
        FINISHEDSERVICE = 6,
        Voucher1 = 7,
        Voucher2 = 8,
        Service = 9,
        Asset = 10,
        FINISHED_GOODS = FinishedGoods
    }
}
