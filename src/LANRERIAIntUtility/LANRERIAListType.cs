using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAListType
    {
        EditList = 1,
        MasterList = 2,
        List = 3,
        Edit = 4
    }
}
