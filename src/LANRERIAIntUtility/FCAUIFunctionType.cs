namespace LANRERIAIntUtility
{
    /// <summary>What a document does for the user: posts an accounting voucher, or sends a notification.</summary>
    public enum FCAUIFunctionType
    {
        Voucher = 1,
        Notification = 2
    }
}
