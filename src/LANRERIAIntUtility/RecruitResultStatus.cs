/*
 * Two recruitment result codes; Selected = 1 matches the Result 1 'Selected' label in the
 * recruitment evaluation list.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum RecruitResultStatus
    {
        PendingLevel1 = 0,
        Selected = 1,
    }
}
