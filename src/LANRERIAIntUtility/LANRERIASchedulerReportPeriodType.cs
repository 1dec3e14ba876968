using System;

namespace LANRERIAIntUtility
{
    /// <summary>Period a scheduled report is run for (stored as a number in ConSchedulerMaster.ReportPeriodType).</summary>
    public enum LANRERIASchedulerReportPeriodType
    {
        None
    }
}
