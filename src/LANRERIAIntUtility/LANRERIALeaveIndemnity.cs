/*
 * Leave indemnity options numbered 0 to 3, with IndemnityCalculation as the default 0.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIALeaveIndemnity
    {
        IndemnityCalculation = 0,
        LeaveEncashment = 1,
        No = 2,
        Yes = 3,
    }
}
