/*
 * No (0) or Yes (1); an unset field reads as No.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAReduceRate
    {
        No = 0,
        Yes = 1
    }
}
