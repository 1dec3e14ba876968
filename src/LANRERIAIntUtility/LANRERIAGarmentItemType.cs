/*
 * Item kinds are numbered from 1, so 0, the value of an unset field, matches none of them.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAGarmentItemType
    {
        Garment = 1,
        Fabric = 2,
        Accessories = 3
    }
}
