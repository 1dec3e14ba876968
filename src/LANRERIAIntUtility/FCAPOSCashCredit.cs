/*
 * Marks a POS sale as credit or cash; 0 matches neither member.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum FCAPOSCashCredit
    {
        Credit = 1,
        Cash = 2
    }
}
