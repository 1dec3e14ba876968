using System;

namespace FCAIntUtility
{
    /// <summary>
    /// What an item is mapped to in MstItemPartyMapping.PartyType, as the item display reads it: 1 a customer
    /// (3 a vendor, 4 both), any other number a project.
    /// </summary>
    public enum FCAItemMapping
    {
        Customer = 1,
        Project = 2
    }
}
