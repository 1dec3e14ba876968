namespace LANRERIAIntUtility
{
    /// <summary>
    /// Module-level helpers of the product, imported with "using static" by LANRERIAWebDocumentValidation;
    /// the files in the build read none of its members.
    /// </summary>
    public static partial class LANRERIAModuleImplementation
    {
    }
}
