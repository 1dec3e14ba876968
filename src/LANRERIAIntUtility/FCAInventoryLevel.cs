using System;

namespace LANRERIAIntUtility
{
    /// <summary>Level at which stock is kept; the order matters (levels at or above Division compare as smaller).</summary>
    public enum FCAInventoryLevel
    {
        None,
        Company,
        Branch,
        Division,
        Warehouse
    }
}
