using System;
using System.Globalization;

namespace LANRERIAIntUtility
{
    // Data part's forms of the day start/end: a date given as text comes back as text (dd/MM/yyyy HH:mm:ss), as
    // FWDataService.GetUserTracking keeps its from/to dates for the query.
    public static partial class LANRERIAConvert
    {
        public static string ToDateTime_DayStart(string value)
        {
            return ToDateTime_DayStart((object)value).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }

        public static string ToDateTime_DayEnd(string value)
        {
            return ToDateTime_DayEnd((object)value).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
