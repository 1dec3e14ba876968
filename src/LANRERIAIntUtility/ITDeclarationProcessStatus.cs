/*
 * Filter status for IT declarations: Pending 0, Approved 1 and All 2.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum ITDeclarationProcessStatus
    {
        Pending = 0,
        Approved = 1,
        All = 2,
    }
}
