using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAMasterType
    {
        Branch = 1,
        ptItemLedGroup = 2,
        ptInvItem = 3
    }
}
