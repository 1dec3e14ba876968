/*
 * Lists approval states. No member has the value 7, and Approve, APPROVED, PENDING and REJECTED
 * are aliases that carry the same values as Approved, Pending and Rejected.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAApprovalStatus
    {
        NotApplicable = 0,
        Pending = 1,
        Approved = 2,
        New = 3,
        FinalApproved = 4,
        Disapproved = 5,
        UnApproved = 6,
        NotAuthorized = 8,
        Authorized = 9,
        Rejected = 10,
        Moveback = 11,
        ForwardAuthorized = 12,
        Queried = 13,
        PreApproved = 14,
        PendingForApproval = 15,
        Approve = Approved,
        APPROVED = Approved,
        PENDING = Pending,
        REJECTED = Rejected
    }
}
