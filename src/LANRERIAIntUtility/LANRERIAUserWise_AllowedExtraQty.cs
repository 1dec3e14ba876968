namespace LANRERIAIntUtility
{
    /// <summary>
    /// Whether a user may take more quantity than the source document, and how the extra is limited.
    /// </summary>
    public enum LANRERIAUserWise_AllowedExtraQty
    {
        NotAllowed = 0,
        Percentage = 1,
        Quantity = 2
    }
}
