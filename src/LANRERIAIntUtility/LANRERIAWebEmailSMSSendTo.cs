/*
 * Has one member, Unknown, valued 1, so a zero default names none.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAWebEmailSMSSendTo
    {
        Unknown = 1
    }
}
