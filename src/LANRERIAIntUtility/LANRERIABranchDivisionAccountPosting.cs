/*
 * Sets where branch and division entries are booked. The values start at 1, so zero is unnamed.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABranchDivisionAccountPosting
    {
        Book_Keeping_At_Other_Branch_Division = 1,
        Both = 2,
        Book_Keeping_At_Other_Branch = 3
    }
}
