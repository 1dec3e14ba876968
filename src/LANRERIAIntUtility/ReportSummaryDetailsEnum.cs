using System;

namespace LANRERIAIntUtility
{
    /// <summary>How a ledger report groups its opening rows.</summary>
    public enum ReportSummaryDetailsEnum
    {
        ConsolidateAll,
        SubLedgerWise,
        CurrecnyWise
    }
}
