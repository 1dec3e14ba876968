using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One level at which item balances are shown: the location level, the item level and the
    /// quantity level.
    /// </summary>
    [DataContract]
    public class ItemBalanceDisplayLevel
    {
        [DataMember] public LANRERIAConsolidationLevel Location;
        [DataMember] public LANRERIAStockCheckingItemLevel ItemLevel;
        [DataMember] public LANRERIAQuantityLevel QtyLevel;
    }
}
