using System;

namespace LANRERIAIntUtility
{
    /// <summary>Kind of a POS grid row.</summary>
    public enum FCAPOSRowType
    {
        Normal = 0,
        MisCharges = 1,
        POINT = 2
    }
}
