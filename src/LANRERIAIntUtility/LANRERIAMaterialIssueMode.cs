/*
 * Material issue modes, with only MIN, value 0, defined as the default.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAMaterialIssueMode
    {
        MIN = 0
    }
}
