namespace LANRERIAIntUtility
{
    /// <summary>
    /// Whether a user may change a rate away from the price list.
    /// </summary>
    public enum LANRERIARateDeviation
    {
        NotAllowed = 0,
        Allowed = 1,
        AllowedUpward = 2,
        AllowedDownward = 3
    }
}
