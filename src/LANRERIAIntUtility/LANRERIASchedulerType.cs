using System;

namespace LANRERIAIntUtility
{
    /// <summary>Kind of a scheduled report (stored as a number in ConSchedulerMaster.SchedulerType).</summary>
    public enum LANRERIASchedulerType
    {
        None
    }
}
