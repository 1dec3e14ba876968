/*
 * One slab row that pairs an integer LateUpto with the Points it maps to; both are zero when
 * unset.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLateInEarlyOutDetail
    {
        public int LateUpto;
        public int Points;
    }
}
