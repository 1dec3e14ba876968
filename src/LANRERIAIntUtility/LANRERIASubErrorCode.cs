/*
 * Sub-error codes. NONE is 0 and is the default, while Ok is 2, not 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIASubErrorCode
    {
        NONE = 0,
        BlankMultiDetail = 1,
        Ok = 2,
        DuplicateEntry = 3
    }
}
