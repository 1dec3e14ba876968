namespace LANRERIAIntUtility
{
    /// <summary>
    /// The registration kinds the business-partner validation compares a partner's Type (a LANRERIABusinessPartnerType)
    /// with: one thing, so these are LANRERIABusinessPartnerType values. Player is the kind past the enum's named members
    /// (None .. prospective_customer = 0 .. 5).
    /// </summary>
    public static class BusinessPartnerRegistrationType
    {
        public const LANRERIABusinessPartnerType None = LANRERIABusinessPartnerType.None;
        public const LANRERIABusinessPartnerType Player = (LANRERIABusinessPartnerType)6;
    }
}
