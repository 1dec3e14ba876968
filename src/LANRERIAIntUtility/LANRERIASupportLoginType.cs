namespace LANRERIAIntUtility
{
    /// <summary>
    /// Who wrote a support ticket line: the customer or the support desk.
    /// </summary>
    public enum LANRERIASupportLoginType
    {
        Customer = 0,
        Support = 1
    }
}
