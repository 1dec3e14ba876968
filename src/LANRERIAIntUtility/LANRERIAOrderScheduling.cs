/*
 * Order scheduling modes numbered 0 to 7. NONE, USE_SCHEDULING and USE_MONTHWISE are second names
 * for None, Daywise and Monthwise.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAOrderScheduling
    {
        None = 0,
        No = 1,
        Daywise = 2,
        Monthwise = 3,
        NONE = None,
        USE_DOCUMENT_DATE = 4,
        USE_INDENT_BRANCH = 5,
        USE_INDENT_SCHEDULING = 6,
        USE_SCHEDULING = Daywise,
        USE_MONTHWISE = Monthwise,
        USE_BRANCH_GODOWN = 7
    }
}
