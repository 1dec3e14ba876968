using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebHolidayInfo
    {
        public string DateFrom = string.Empty;
        public string DateTo = string.Empty;
        public string Description = string.Empty;
        public LANRERIAHolidaysType HolidaysType;
        /// <summary>
        /// Replaces missing strings and lists with empty ones before the save reads them.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            PayrollInfoHelper.CleanData(this);
        }
    }
}
