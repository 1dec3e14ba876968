/*
 * The only member is Resign at 0, which is the default for an unset field.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIAResignTerminateType
    {
        Resign = 0,
    }
}
