using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>Data type of a data report column.</summary>
    public enum LANRERIADataReportColumnDataType
    {
        Text,
        Date,
        DateTime,
        Decimal,
        Double,
        Integer,
        Money,
        Number,
        Percentage,
        Time
    }
}
