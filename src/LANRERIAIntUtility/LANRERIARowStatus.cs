/*
 * Row-state codes 1 to 15, several with near-duplicate names, plus two aliases.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIARowStatus
    {
        Active = 1,
        Modify = 2,
        Delete = 3,
        Deleted = 4,
        Normal = 5,
        Edited = 6,
        New = 7,
        Neutral = 8,
        Modified = 9,
        EDIT = 10,
        Added = 11,
        Changed = 12,
        NewRow = 13,
        ModifiedRow = 14,
        DeletedRow = 15,
        /// <summary>
        /// DELETE and NEW share the values 3 and 7 with Delete and New, so they compare equal to
        /// them.
        /// </summary>
        DELETE = Delete,
        NEW = New
    }
}
