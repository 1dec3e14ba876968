using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIADocumentStatus
    {
        NA = 0,
        OPEN = 1,
        PROCESSED = 2,
        PARTIALLY_PROCESSED = 3,
        Normal = 4,
        Saved = 5,
        NotApplicable = 6,
        Approved = 9,
        Checked = 10,
        Temporary = 11,
        Cancelled = 12,
        Unspecified = NA,
        Closed = 14,
        Opened = 15,
        PartiallyClosed = 16,
        PartiallyCancelled = 17,
        Provisional = 18,
        CLOSED = Closed,
        PARTIALLY_CLOSED = PartiallyClosed,
        Open = OPEN,
        // A cancelled or force-closed document: the readers (read-only checks, pending lists) test Cancelled and Closed.
        Cancel = Cancelled,
        Short_Close = Closed,
        Pending = 19
    }
}
