namespace LANRERIAIntUtility
{
    /// <summary>What a die's obtained size is measured for: a flat section (width and thickness) or a round one (radius).</summary>
    public enum LANRERIADieSizeFor
    {
        None = 0,
        Flat = 1,
        Round = 2
    }
}
