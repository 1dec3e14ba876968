/*
 * Four business verticals numbered 1 to 4; none has the value 0.
 */
using System;

namespace FCAIntUtility
{
    public enum FCABusinessVertical
    {
        Apparel = 1,
        Manufacturing = 2,
        Garment = 3,
        Liquor = 4
    }
}
