/*
 * Holds one payroll result: Component starts as a new PayRollComponents, and dicAliasValues stays
 * null until something assigns it.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class PayRollOutputs
    {
        public PayRollComponents Component = new PayRollComponents();
        public Dictionary<string, double> dicAliasValues;
    }
}
