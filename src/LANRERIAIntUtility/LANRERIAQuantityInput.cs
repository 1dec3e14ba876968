namespace LANRERIAIntUtility
{
    /// <summary>
    /// How a quantity is entered on a mobile device.
    /// </summary>
    public enum LANRERIAQuantityInput
    {
        Manual = 0,
        Scan = 1
    }
}
