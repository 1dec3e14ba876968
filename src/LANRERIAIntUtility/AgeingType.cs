using System;

namespace LANRERIAIntUtility
{
    /// <summary>Kind of an ageing row: an outstanding bill or an adjustment against one.</summary>
    public enum AgeingType
    {
        OutStanding,
        Adjusted
    }
}
