namespace LANRERIAIntUtility
{
    /// <summary>
    /// What a report format restriction row names: a division or a user.
    /// </summary>
    public enum LANRERIAUserReportFormatRestrictionType
    {
        Division = 1,
        USer = 2
    }
}
