/*
 * A flat record of one employee's tax working: deduction and exemption amounts, gross salary
 * parts, and tax, cess and surcharge figures, alongside the employee's common columns. Every
 * amount is a double starting at 0, EmpInfo is created at construction and ID starts empty. No
 * figure here is derived from the others by this class, so whoever fills it must keep the totals
 * consistent with their parts.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIATDSProcessDetail
    {
        /// <summary>
        /// The amounts are doubles, so sums of many values can carry binary rounding error. Round
        /// before comparing or displaying them.
        /// </summary>
        public double Ded80C;
        public double Ded80CCD;
        public double Ded80CCG;
        public double Ded80D;
        public double Ded80DD;
        public double Ded80DDB;
        public double Ded80D_Parent;
        public double Ded80E;
        public double Ded80G10PerGross;
        public double Ded80GWithoutCap;
        public double Ded80TTA;
        public double Ded80U;
        public double Ded87A;
        public double DedChapter24;
        public double Deduct;
        public double EduCess;
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public double ExempConveyance;
        public double ExempGraduity;
        public double ExempHRA;
        public double ExempLTA;
        public double ExempMedical;
        public double ExempPT;
        public double GrossSalaryEarned;
        public double GrossSalaryPrevEmployer;
        public double GrossSalaryProvision;
        public double GrossSalaryTotal;
        public string ID = string.Empty;
        public double NetSalary;
        public double NetTax;
        public double OtherIncome;
        public double PerquisiteTaxable;
        /// <summary>
        /// A count of months held as a double. It starts at 0.
        /// </summary>
        public double ProvisionMonths;
        public double Surcharge;
        public double TDSAlreadyDeducted;
        public double TDSByPrevEmp;
        public double Tax;
        public double Taxable;
        public double TotalTax;
    }
}
