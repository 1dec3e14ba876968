/*
 * One hold on an employee: from and to dates as strings, an EployeeOnHoldFor value and a free-text
 * reason.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAEmployeeOnHoldDetail
    {
        public string FromDate = string.Empty;
        public EployeeOnHoldFor HoldFor;
        public string Reason = string.Empty;
        public string ToDate = string.Empty;
    }
}
