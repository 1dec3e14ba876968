/*
 * Payroll lock record: integer Month and Year plus a FreezeOn string, with no range or format
 * checks.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLockPayrollInfo
    {
        public string FreezeOn = string.Empty;
        public int Month;
        public int Year;
    }
}
