namespace LANRERIAIntUtility
{
    /// <summary>The kind of user of the Masion brand integration.</summary>
    public enum LANRERIAMasionUserType
    {
        Admin = 0,
        ORG = 1,
        INFLUENCER = 2
    }
}
