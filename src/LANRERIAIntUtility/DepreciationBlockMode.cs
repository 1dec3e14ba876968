using System;

namespace LANRERIAIntUtility
{
    /// <summary>Depreciation method of an asset block: written-down value or straight line.</summary>
    public enum DepreciationBlockMode
    {
        WDV,
        SLM
    }
}
