using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAWebMessageType
    {
        Email = 1,
        SMS = 2
    }
}
