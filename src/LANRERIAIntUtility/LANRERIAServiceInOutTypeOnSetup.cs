namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a company/division setup value (stored by value).
    /// </summary>
    public enum LANRERIAServiceInOutTypeOnSetup
    {
        SubType = 0
    }
}
