using System;

namespace LANRERIAIntUtility
{
    /// <summary>Role of a column in a report pivot configuration.</summary>
    public enum LANRERIAPivotType
    {
        None,
        Row,
        Column,
        SubColumn,
        Data,
        Value,
        ID,
        ColumnCaption
    }
}
