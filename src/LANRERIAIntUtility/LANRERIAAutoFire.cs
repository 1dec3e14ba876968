namespace LANRERIAIntUtility
{
    /// <summary>
    /// When a message template is sent (stored by value as IsAuto).
    /// </summary>
    public enum LANRERIAAutoFire
    {
        Manual = 0,
        Auto = 1
    }
}
