/*
 * Amounts for the PF challan account heads AC1, AC2, AC10, AC21 and AC22.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPFChallanAccountAmount
    {
        public double AC1;
        public double AC10;
        public double AC2;
        public double AC21;
        public double AC22;
    }
}
