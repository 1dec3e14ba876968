/*
 * Credit days checking basis: None is 0 and FIFO is 1.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPartyCreditDaysCheckingBasedOn
    {
        None = 0,
        FIFO = 1
    }
}
