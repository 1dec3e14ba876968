namespace LANRERIAIntUtility
{
    /// <summary>
    /// Type of an ObjectMaster row in the application menu.
    /// </summary>
    public enum LANRERIAMenuType
    {
        Menu = 1,
        LineSeperator = 2
    }
}
