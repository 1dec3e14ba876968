/*
 * Lists POS markup modes; None is 0, so it is the default.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum FCAPOSMarkup
    {
        None = 0,
        Fixed = 1
    }
}
