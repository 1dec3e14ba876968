namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of a company configuration row (ConfigMaster). PasswordAdministration and PassWordPolicy name the password policy row.
    /// </summary>
    public enum LANRERIACompanyConfigType
    {
        PasswordPolicy = 1,
        PasswordAdministration = PasswordPolicy,
        PassWordPolicy = PasswordPolicy
    }
}
