/*
 * Lists attendance sources, SHIFT_IN_OUT and BIO, numbered 1 and 2.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAAttendance
    {
        SHIFT_IN_OUT = 1,
        BIO = 2
    }
}
