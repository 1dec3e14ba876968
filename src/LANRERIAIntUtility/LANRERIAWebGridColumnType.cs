namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of a grid column (stored by value as ColumnType / ColType).
    /// </summary>
    public enum LANRERIAWebGridColumnType
    {
        Lookup = 0,
        Calculate = 1,
        Date = 2,
        LargeText = 3,
        ControlButton = 4
    }
}
