/*
 * ESI challan totals from the pay chart: employee and employer amounts and percentages, employee
 * count, total wages and a total.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAESIChallanValueFromPayChartInfo
    {
        public double EmployeeAmount;
        public double EmployeePer;
        public double EmployerAmount;
        public double EmployerPer;
        public int NoOfEmployee;
        public double Total;
        public double TotalWages;
    }
}
