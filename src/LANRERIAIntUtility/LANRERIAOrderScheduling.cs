using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAOrderScheduling
    {
        None = 0,
        No = 1,
        Daywise = 2,
        Monthwise = 3
    }
}
