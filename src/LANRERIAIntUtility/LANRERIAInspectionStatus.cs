namespace LANRERIAIntUtility
{
    /// <summary>Outcome of inspecting a roll or a size of received goods.</summary>
    public enum LANRERIAInspectionStatus
    {
        Pending = 0,
        Accepted = 1,
        Rejected = 2
    }
}
