/*
 * One attendance punch, with its time, place and coordinates all held as strings, so no parsing or
 * range check happens here.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebAttendancePunchInfo
    {
        public string date_time = string.Empty;
        public string latitude = string.Empty;
        public string location = string.Empty;
        public string longitude = string.Empty;
        public string shift_time = string.Empty;
    }
}
