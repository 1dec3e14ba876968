namespace LANRERIAIntUtility
{
    /// <summary>
    /// Position of each value in the '|'-separated password policy row.
    /// </summary>
    public enum LANRERIACompanyPasswordInfo
    {
        MinimumPasswordLength = 0,
        MinimumUcaseChar = 1,
        MinimumLcaseChar = 2,
        MinimumNoOfDigits = 3,
        MaxLoginAttempts = 4
    }
}
