using System;

namespace LANRERIAIntUtility
{
    /// <summary>Level at which stock is costed.</summary>
    public enum FCAConsolidationLevel
    {
        Consolidate,
        Branchwise,
        Warehousewise
    }
}
