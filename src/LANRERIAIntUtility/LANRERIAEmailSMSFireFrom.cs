/*
 * Events that can trigger an email or SMS, numbered 1 to 6.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAEmailSMSFireFrom
    {
        OnCancel = 1,
        OnForceClose = 2,
        Auto = 3,
        Save = 4,
        VoucherAdd = 5,
        VoucherEdit = 6
    }
}
