/*
 * The only member is NA (0), which is also the value of any unset field.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIATelrerexRateCalculateOn
    {
        NA = 0
    }
}
