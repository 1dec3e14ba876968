/*
 * Name styles, with only NameCharacter, value 1, defined.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIANameStyle
    {
        NameCharacter = 1
    }
}
