/*
 * Lists POS alteration kinds, with NA as 0, the default value.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum FCAPOSAlterationType
    {
        NA = 0,
        Default = 1,
        BillsAlteration = 2,
        Altered = 3
    }
}
