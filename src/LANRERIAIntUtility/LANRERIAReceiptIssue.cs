/*
 * Receipt is 0 and Issue is 1; the upper-case and prefixed names are aliases of those two.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAReceiptIssue
    {
        Receipt = 0,
        Issue = 1,
        LANRERIAReceipt = Receipt,
        ISSUE = Issue,
        RECEIPT = Receipt
    }
}
