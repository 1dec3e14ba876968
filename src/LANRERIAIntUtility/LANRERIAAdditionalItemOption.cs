namespace LANRERIAIntUtility
{
    /// <summary>
    /// Whether a user may add items not in the source document.
    /// </summary>
    public enum LANRERIAAdditionalItemOption
    {
        NotAllowed = 0,
        Allowed = 1,
        AllowedWithAuthorization = 2
    }
}
