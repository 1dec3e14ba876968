/*
 * Two rounding choices. None is 0, so an unset field means None.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIARoundOFF
    {
        None = 0,
        TwoDigits = 1
    }
}
