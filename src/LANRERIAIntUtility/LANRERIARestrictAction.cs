/*
 * Four actions numbered 1 to 4. None is 0, so an unset field matches no action.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIARestrictAction
    {
        Restrict = 1,
        Warning = 2,
        StockCheckPopup = 3,
        Allow = 4
    }
}
