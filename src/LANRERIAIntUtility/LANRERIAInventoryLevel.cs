namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a configuration setting (stored by value).
    /// </summary>
    public enum LANRERIAInventoryLevel
    {
        Location = 0,
        InventoryLast_level = 1,
        InventorySecondLast_level = 2
    }
}
