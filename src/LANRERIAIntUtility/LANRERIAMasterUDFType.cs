namespace LANRERIAIntUtility
{
    /// <summary>
    /// Master user-defined field groups that are not a LANRERIAMasterListType.
    /// </summary>
    public enum LANRERIAMasterUDFType
    {
        Attendance = 1
    }
}
