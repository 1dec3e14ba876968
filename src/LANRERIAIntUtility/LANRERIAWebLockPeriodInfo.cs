using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One locked accounting period of the division: no voucher may be saved with a date from PeriodFrom to PeriodTo.
    /// </summary>
    public class LANRERIAWebLockPeriodInfo
    {
        public string PeriodFrom { get; set; }
        public string PeriodTo { get; set; }

        public LANRERIAWebLockPeriodInfo()
        {
            PeriodFrom = string.Empty;
            PeriodTo = string.Empty;
        }
    }
}
