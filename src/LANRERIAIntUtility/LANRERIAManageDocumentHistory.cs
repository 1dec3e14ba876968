/*
 * Only No, value 1, is defined, so the default 0 has no name.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAManageDocumentHistory
    {
        No = 1
    }
}
