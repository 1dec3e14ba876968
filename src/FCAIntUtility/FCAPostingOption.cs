/*
 * P_N is 1 and normal is 2; the value 0 matches neither.
 */
using System;

namespace FCAIntUtility
{
    public enum FCAPostingOption
    {
        P_N = 1,
        normal = 2
    }
}
