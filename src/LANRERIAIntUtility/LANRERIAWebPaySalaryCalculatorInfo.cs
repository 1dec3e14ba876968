/*
 * Pairs an alias with a calculation held as text; nothing here parses or evaluates it.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebPaySalaryCalculatorInfo
    {
        public string Alias = string.Empty;
        public string Calculation = string.Empty;
    }
}
