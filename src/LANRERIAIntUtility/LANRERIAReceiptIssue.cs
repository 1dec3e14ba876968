using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAReceiptIssue
    {
        Receipt = 1,
        Issue = 2,
        LANRERIAReceipt = Receipt,
        ISSUE = Issue,
        RECEIPT = Receipt
    }
}
