/*
 * Six charge slots numbered 1 to 6; none has the value 0.
 */
using System;

namespace FCAIntUtility
{
    public enum FCAMiscCharges
    {
        GSTRate = 1,
        MiscCharges1 = 2,
        MiscCharges10 = 3,
        Discount1 = 4,
        Discount2 = 5,
        TCS = 6
    }
}
