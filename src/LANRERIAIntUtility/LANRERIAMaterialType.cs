/*
 * Material types, with only Raw, value 0, defined as the default.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAMaterialType
    {
        Raw = 0
    }
}
