/*
 * Lists POS sale modes, numbered 1 to 4, with no zero member.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum FCAPOSSaleMode
    {
        Normal = 1,
        WithInvoice = 2,
        Invoice = 3,
        POS = 4
    }
}
