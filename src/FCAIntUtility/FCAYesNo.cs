/*
 * No is 0 and Yes is 1, and YES is an alias for the same value 1.
 */
using System;

namespace FCAIntUtility
{
    public enum FCAYesNo
    {
        No = 0,
        Yes = 1,
        YES = Yes
    }
}
