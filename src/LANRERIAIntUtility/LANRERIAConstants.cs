namespace LANRERIAIntUtility
{
    /// <summary>
    /// Constants of the product (imported with "using static" by LANRERIAWebDashboard and
    /// LANRERIAWebSaveDisplayCommonFunction); each part adds the members its files read.
    /// </summary>
    public static partial class LANRERIAConstants
    {
    }
}
