/*
 * Declares an enum with a single member, NA, which is also its default.
 */
using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// NA is 0, so any FCAINCOTerms field left unset reads as NA.
    /// </summary>
    public enum FCAINCOTerms
    {
        NA = 0
    }
}
