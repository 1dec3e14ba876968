using System;

namespace LANRERIAIntUtility
{
    /// <summary>How a report filter control selects its ids.</summary>
    public enum LANRERIAReportFilterSelectionOption
    {
        None,
        IdSingleSelect,
        IdMultiSelect
    }
}
