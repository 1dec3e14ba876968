using System;

namespace LANRERIAIntUtility
{
    /// <summary>Date display formats a report can be asked for; SqlFormat is day first, as the database reads it.</summary>
    public enum FCADateTimeType
    {
        SqlFormat,
        DDMMYYYY,
        MMDDYYYY,
        YYYYMMDD
    }

    /// <summary>Separators between the parts of a date.</summary>
    public enum FCADateMaskSeperator
    {
        Slash,
        Dash,
        Dot
    }
}
