using System;

namespace LANRERIAIntUtility
{
    /// <summary>Which law a depreciation schedule follows (Income: the income tax rules).</summary>
    public enum DepreciationScheduleMode
    {
        CompaniesAct,
        Income
    }
}
