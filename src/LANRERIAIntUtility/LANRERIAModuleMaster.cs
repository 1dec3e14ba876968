namespace LANRERIAIntUtility
{
    /// <summary>
    /// Licensed modules a menu belongs to.
    /// </summary>
    public enum LANRERIAModuleMaster
    {
        None = 0
    }
}
