namespace LANRERIAIntUtility
{
    /// <summary>
    /// Whether a leave line is taken in whole or half days (PayEtLeaveDetail.LeaveIn): the payroll compares the stored
    /// number with LANRERIAWhole_Half (payroll's; Whole = 0), so the numbers are the same.
    /// </summary>
    public enum LeaveIn
    {
        Whole = 0,
        Half = 1
    }
}
