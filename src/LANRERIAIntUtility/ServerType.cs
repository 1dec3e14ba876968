namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of communication server.
    /// </summary>
    public enum ServerType
    {
        SMTP = 0,
        SMS = 1
    }
}
