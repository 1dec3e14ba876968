/*
 * Party GST categories Exports (1) and Import (2), so the default 0 has no name.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPartyGSTCategory
    {
        Exports = 1,
        Import = 2
    }
}
