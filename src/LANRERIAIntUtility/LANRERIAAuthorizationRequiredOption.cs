/*
 * Lists when authorization is required, from NONE at 0 to Universal at 3.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAAuthorizationRequiredOption
    {
        NONE = 0,
        NotApplicable = 1,
        FOREXCEPTIONOVERRIDE = 2,
        Universal = 3
    }
}
