namespace LANRERIAIntUtility
{
    /// <summary>How an order line's delivery schedule is made: MANUAL when entered by hand (0, the default, is by the setup).</summary>
    public enum LANRERIAScheduleType
    {
        MANUAL = 1
    }
}
