using System;

namespace LANRERIAIntUtility
{
    /// <summary>Date the days of an outstanding bill are counted from.</summary>
    public enum FCADaysCalculationON
    {
        BillDate,
        DueDate,
        PartyDate
    }
}
