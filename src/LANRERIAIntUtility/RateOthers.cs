namespace LANRERIAIntUtility
{
    /// <summary>Which rate rows a rate master row is: the plain rate (0), the other rates (1), or both.</summary>
    public enum RateOthers
    {
        None = 0,
        Others = 1,
        Both = 2
    }
}
