namespace LANRERIAIntUtility
{
    /// <summary>
    /// Alignment of a grid or list column, stored by value in the column configuration tables.
    /// </summary>
    public enum LANRERIAColumnAlignment
    {
        Left = 0,
        Right = 1,
        Center = 2
    }
}
