using System;

namespace LANRERIAIntUtility
{
    /// <summary>Whether a POS counter is a store or a single machine.</summary>
    public enum FCACounterType
    {
        Store,
        Machine
    }
}
