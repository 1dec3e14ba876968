namespace LANRERIAIntUtility
{
    /// <summary>
    /// Top-level menu groups (stored by value as ObjectID of a group).
    /// </summary>
    public enum LANRERIAMenuGroupMaster
    {
        MenuGroupNone = 0
    }
}
