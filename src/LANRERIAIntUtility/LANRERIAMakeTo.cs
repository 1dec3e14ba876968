/*
 * MakeTo options numbered 0 to 5, with None as the default.
 */
namespace LANRERIAIntUtility
{
    public enum LANRERIAMakeTo
    {
        None = 0,
        Nothing = 1,
        Default = 2,
        DoNotMake = 3,
        Ignore = 4,
        Cancellation = 5
    }
}
