namespace LANRERIAIntUtility
{
    /// <summary>
    /// Root web helpers of the product, imported with "using static" by FWSaveDisplayMasterFunction;
    /// the files in the build read none of its members.
    /// </summary>
    public static partial class LANRERIAWebRootFunctions
    {
    }
}
