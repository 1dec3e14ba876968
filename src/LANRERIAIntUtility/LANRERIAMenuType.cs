namespace LANRERIAIntUtility
{
    /// <summary>
    /// Type of an ObjectMaster row in the application menu.
    /// </summary>
    public enum LANRERIAMenuType
    {
        Menu = 0,
        LineSeperator = 1
    }
}
