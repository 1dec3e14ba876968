/*
 * Names the business vertical the program runs for. DEFAULT is zero, so a field of this type that
 * was never set selects it.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABusinessVertical
    {
        DEFAULT = 0,
        Distribution = 1,
        DATACENTER = 2,
        HOTEL = 3,
        MASTERACCOUNTING = 4,
        Gem = 5,
        Altaza = 6,
        SERVICE = 7,
        Import = 8,
        Apparel = 9,
        Manufacturing = 10,
        Garment = 11,
        Liquor = 12
    }
}
