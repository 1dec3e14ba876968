using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAReceiptIssue
    {
        Receipt = 1,
        Issue = 2,
        LANRERIAReceipt = 3,
        ISSUE = Issue,
        RECEIPT = Receipt
    }
}
