namespace LANRERIAIntUtility
{
    /// <summary>
    /// Whether a leave line is taken in whole or half days (PayEtLeaveDetail.LeaveIn): the payroll compares the stored
    /// number with LANRERIAWhole_Half, so the numbers are the same.
    /// </summary>
    public enum LeaveIn
    {
        Whole = LANRERIAWhole_Half.Whole,
        Half = Whole + 1
    }
}
