/*
 * Issue-note reasons, ShortSupply (1) or Others (2); an unset field (0) is neither.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAReasonForIssueNote
    {
        ShortSupply = 1,
        Others = 2
    }
}
