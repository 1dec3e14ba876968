namespace LANRERIAIntUtility
{
    /// <summary>
    /// State of a support ticket.
    /// </summary>
    public enum LANRERIASupportStatus
    {
        Open = 0,
        InProgress = 1,
        Closed = 2
    }
}
