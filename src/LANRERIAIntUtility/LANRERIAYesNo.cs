/*
 * Three values (No 0, Yes 1, NoValue 2) plus aliases, so Enum.Parse also accepts NO, None, Y, YES
 * and yes.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAYesNo
    {
        No = 0,
        Yes = 1,
        NoValue = 2,
        NO = No,
        None = NoValue,
        Y = Yes,
        YES = Yes,
        yes = Yes
    }
}
