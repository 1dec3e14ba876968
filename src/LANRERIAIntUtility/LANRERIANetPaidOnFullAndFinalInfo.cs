/*
 * Net amount paid and the paid days for a full and final settlement.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIANetPaidOnFullAndFinalInfo
    {
        public double NetPaid;
        public double PaidDays;
    }
}
