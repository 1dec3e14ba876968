namespace LANRERIAIntUtility
{
    /// <summary>
    /// Approval state of an influencer or of an influencer's purchase (Approve_Status: 0 pending, 1 approved, 2 rejected);
    /// ALL asks a list for every state.
    /// </summary>
    public enum LANRERIAInfluencerStatus
    {
        ALL = -1,
        Pending = 0,
        Approved = 1,
        Rejected = 2
    }
}
