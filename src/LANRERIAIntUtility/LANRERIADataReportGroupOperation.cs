using System;

namespace LANRERIAIntUtility
{
    /// <summary>Summary a report column shows at a group or grand total.</summary>
    public enum LANRERIADataReportGroupOperation
    {
        None,
        Sum,
        Count,
        Average,
        Min,
        Max
    }
}
