using System;

namespace LANRERIAIntUtility
{
    /// <summary>What the setup does when a balance or stock goes negative.</summary>
    public enum FCANegativeHandling
    {
        DontAllow,
        Allow,
        AllowWithMessage
    }
}
