/*
 * Rules for when a leave applies, numbered 1 to 10, so the default 0 has no name.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIALeaveApplicable
    {
        Monthly = 1,
        Optional = 2,
        OnCompletionOfYear = 3,
        OnCompletionOfMonth = 4,
        AsPayableIn = 5,
        ProRata = 6,
        Casual = 7,
        Levelwise = 8,
        Sick = 9,
        Combination = 10
    }
}
