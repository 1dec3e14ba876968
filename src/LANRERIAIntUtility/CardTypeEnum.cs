namespace LANRERIAIntUtility
{
    /// <summary>Which of a tender's card kinds a tender row was paid with (stored in CardType).</summary>
    public enum CardTypeEnum
    {
        None = 0,
        Card1 = 1,
        Card2 = 2,
        Card3 = 3
    }
}
