/*
 * Chooses flat-rate or slab card points. FlatRate is zero and is therefore the default.
 */
namespace LANRERIAIntUtility
{
    public enum LANRERIACardPointSystem
    {
        FlatRate = 0,
        Slab = 1
    }
}
