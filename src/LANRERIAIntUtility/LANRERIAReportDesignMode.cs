/*
 * Report design modes from Custom (1) to AlwaysFromXtraReportClass (4); 0 matches none of them.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAReportDesignMode
    {
        Custom = 1,
        AdHoc = 2,
        AlwaysFromdesigner = 3,
        AlwaysFromXtraReportClass = 4
    }
}
