/*
 * PF challan figures taken from the pay chart: head counts and wages for AC1, AC10 and AC21, the
 * employer PF amount for each account, and the PF deduction.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPFChallanValueFromPayChartInfo
    {
        public int AC10_NOS;
        public double AC10_Wages;
        public int AC1_NOS;
        public double AC1_Wages;
        public int AC21_NOS;
        public double AC21_Wages;
        public double EmployerPFAC22;
        public double EmployerPFAc1;
        public double EmployerPFAc10;
        public double EmployerPFAc2;
        public double EmployerPFAc21;
        public double PFDeduction;
    }
}
