using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>When a report grid calculates its running balance.</summary>
    public enum LANRERIADataReportRunningBalanceCalcMode
    {
        Active,
        Manual
    }
}
