namespace LANRERIAIntUtility
{
    /// <summary>Result of one check of a fabric shrinkage test or a spreading check.</summary>
    public enum GarFabricShrinkageStatus
    {
        None = 0,
        Pass = 1,
        Fail = 2
    }
}
