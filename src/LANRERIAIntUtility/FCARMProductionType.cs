namespace LANRERIAIntUtility
{
    /// <summary>Stored as its number; the files in the build only convert it from and to that number.</summary>
    public enum FCARMProductionType
    {
    }
}
