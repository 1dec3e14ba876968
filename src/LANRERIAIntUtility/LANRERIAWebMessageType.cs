/*
 * Explicit values 0 and 1 make Email the value of any unset field of this type.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAWebMessageType
    {
        Email = 0,
        SMS = 1
    }
}
