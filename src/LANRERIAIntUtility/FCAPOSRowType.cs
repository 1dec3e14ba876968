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

    /// <summary>Whether a POS grid row is a sales return.</summary>
    public enum FCAPOSSalesReturnQuery
    {
        No = 0,
        Yes = 1
    }
}
