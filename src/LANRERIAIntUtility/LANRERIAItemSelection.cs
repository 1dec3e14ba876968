namespace LANRERIAIntUtility
{
    /// <summary>
    /// How items are picked in a document: directly, or down the item group hierarchy.
    /// </summary>
    public enum LANRERIAItemSelection
    {
        None = 0,
        ItemGroup = 1,
        ItemSubGroup = 2
    }
}
