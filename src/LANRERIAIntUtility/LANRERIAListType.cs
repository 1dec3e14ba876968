/*
 * List modes, where List and Edit are second names for MasterList (1) and EditList (2).
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAListType
    {
        MasterList = 1,
        EditList = 2,
        List = MasterList,
        Edit = EditList
    }
}
