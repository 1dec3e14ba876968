using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>State of a list parameter of a data report filter.</summary>
    public enum LANRERIADataReportListStateEnum
    {
        None,
        ALL,
        All,
        AllExceptText,
        AllSelected,
        HasSelectedList,
        Include,
        ListDisabled,
        ListState_SelectedIDs,
        List_Select_ID,
        LowerLimit,
        Required,
        SelectAll,
        SelectedWithoutAll,
        SpecifyRecord,
        eNone
    }
}
