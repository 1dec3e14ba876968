/*
 * Master list subtypes numbered 0 to 4, with None as the default.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAMasterListSubType
    {
        None = 0,
        Invalid_All_Zero = 1,
        LedgerGroup = 2,
        UserGroup = 3,
        ConfDivForSalesman = 4
    }
}
