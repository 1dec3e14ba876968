/*
 * Counter exchange choice; No is 0, so an unset value means No.
 */
namespace LANRERIAIntUtility
{
    public enum LANRERIACounterExchange
    {
        No = 0,
        Yes = 1,
        AllPOS = 2
    }
}
