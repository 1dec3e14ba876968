using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The master kinds that code compares a master's CommonInfo.MasterType with; MasterType is a LANRERIAMenuMaster,
    /// so these are the menu entries of those masters.
    /// </summary>
    public static class LANRERIAMasterType
    {
        public const LANRERIAMenuMaster Branch = LANRERIAMenuMaster.Branch;
        public const LANRERIAMenuMaster ptItemLedGroup = LANRERIAMenuMaster.ItemLedgerGroup;
        public const LANRERIAMenuMaster ptInvItem = LANRERIAMenuMaster.InventoryItem;
    }
}
