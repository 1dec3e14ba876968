/*
 * Leave types CL, EL and SL, numbered 0 to 2.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIALeaveType
    {
        CL = 0,
        EL = 1,
        SL = 2,
    }
}
