/*
 * Has one member, Item = 1, so the default value 0 is unnamed.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAApplicableForItem
    {
        Item = 1
    }
}
