/*
 * Two approval states, numbered from 1; no member has the value 0.
 */
using System;

namespace FCAIntUtility
{
    public enum FCAApprovalStatus
    {
        Approved = 1,
        ApprovalInProcess = 2
    }
}
