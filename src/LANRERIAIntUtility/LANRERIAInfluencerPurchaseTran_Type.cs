namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of an Inf_Influencer_Purchase row (Tran_Type): a purchase, which earns points, or a redemption of points.
    /// </summary>
    public enum LANRERIAInfluencerPurchaseTran_Type
    {
        PURCHASE = 1,
        Earn = PURCHASE,
        Redeem = 2
    }
}
