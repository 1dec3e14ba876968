/*
 * Has a single member, DocLevel, valued 1, so an unset field holds an unnamed zero.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABranchWarehouseLevel
    {
        DocLevel = 1
    }
}
