using System;

namespace LANRERIAIntUtility
{
    /// <summary>Which part of a voucher number a manual prefix/suffix row is (stored as its number).</summary>
    public enum LANRERIAPrefixSuffixType
    {
        Prefix = 0,
        Suffix = 1
    }
}
