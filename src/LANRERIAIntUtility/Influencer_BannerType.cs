namespace LANRERIAIntUtility
{
    /// <summary>Where the influencer app shows a banner of Inf_MstBanner (BannerType).</summary>
    public enum Influencer_BannerType
    {
        HOMESCREEN = 1,
        COMPANYPROFILE = 2,
        PROMOTIONS = 3
    }
}
