/*
 * Marks a promotion detail row as the promoted item or the free one; Promoted is 0, so an unset
 * field already reads as Promoted.
 */
namespace LANRERIAIntUtility
{
    public enum LANRERIAFreeBeePromotionDetailType
    {
        Promoted = 0,
        Free = 1
    }
}
