/*
 * Has one member, Metro, valued zero, which is also the default of any unset field.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum LANRERIACityType
    {
        Metro = 0,
    }
}
