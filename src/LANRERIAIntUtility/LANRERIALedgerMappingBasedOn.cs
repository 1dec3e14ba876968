namespace LANRERIAIntUtility
{
    /// <summary>
    /// Where a document's sales/purchase/inventory GL comes from: the company division setup
    /// (Inventory) or, item-wise, the item's group or the item itself.
    /// </summary>
    public enum LANRERIALedgerMappingBasedOn
    {
        None = 0,
        Inventory = 1,
        ItemGroup = 2,
        Item = 3
    }
}
