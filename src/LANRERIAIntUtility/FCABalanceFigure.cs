using System;

namespace LANRERIAIntUtility
{
    /// <summary>How a credit balance is shown in the reports.</summary>
    public enum FCABalanceFigure
    {
        Normal,
        Reverse,
        InParantheses
    }
}
