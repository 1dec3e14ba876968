/*
 * Uniqueness basis: item name (1) or item code (2).
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAUniqueCreationBasedOn
    {
        ItemName = 1,
        ItemCode = 2
    }
}
