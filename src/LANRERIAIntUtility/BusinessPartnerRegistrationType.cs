namespace LANRERIAIntUtility
{
    public enum BusinessPartnerRegistrationType
    {
        None = 0,
        Player = 1
    }
}
