using System;

namespace LANRERIAIntUtility
{
    /// <summary>How the digits of a currency amount are grouped.</summary>
    public enum LANRERIACurrencyStyle
    {
        Thousand,
        Million
    }
}
