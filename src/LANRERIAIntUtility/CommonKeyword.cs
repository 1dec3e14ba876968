/*
 * Holds one shared message string as a compile-time constant.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public static class CommonKeyword
    {
        /// <summary>
        /// Being const, this text is copied into each calling assembly at build time, so changing
        /// it needs those callers rebuilt.
        /// </summary>
        public const string NoDataFound = "Data Not Exist";
    }
}
