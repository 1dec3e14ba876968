namespace LANRERIAIntUtility
{
    /// <summary>
    /// The client an application menu is asked for. The Desktop/Mobile names are the same clients as
    /// DesktopApplication/MobileApplication.
    /// </summary>
    public enum LANRERIAServiceClientType
    {
        Web = 0,
        DesktopApplication = 1,
        Desktop = DesktopApplication,
        MobileApplication = 2,
        Mobile = MobileApplication
    }
}
