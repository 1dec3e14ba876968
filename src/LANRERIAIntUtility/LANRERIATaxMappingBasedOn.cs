/*
 * Tax-code mapping basis. Default is 0, so unset fields use it.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIATaxMappingBasedOn
    {
        Default = 0,
        No_Tax = 1
    }
}
