/*
 * Gathers what one employee's payroll calculation needs: dates, state, gross salary, days and
 * hours, per-statute applicability flags, professional tax slabs, and the PayRollComponents that
 * hold component values. It is a plain class, not a data contract, and all its dates are strings
 * that it never parses.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class PayRollInputs
    {
        public LANRERIAMenuMaster CalledFromMenu;
        public bool CasualLeaveApplicable;
        /// <summary>
        /// Component is a mutable reference. Assigning the same PayRollComponents to two inputs
        /// makes both see every change either makes.
        /// </summary>
        public PayRollComponents Component = new PayRollComponents();
        public string Date = string.Empty;
        public string DateOfBirth = string.Empty;
        public bool ESIDeductInPreviousMonth;
        public bool EarnedLeaveApplicable;
        public bool EmployeeESIApplicable;
        public string EmployeeESIStartDate = string.Empty;
        public string EmployeeID = string.Empty;
        public string EmployeeJoiningDate = string.Empty;
        public bool EmployeeLWFApplicable;
        public bool EmployeeNIAApplicable;
        public bool EmployeeNPSApplicable;
        public string EmployeeNPSStartDate = string.Empty;
        public bool EmployeeOverTimeApplicable;
        public bool EmployeePFApplicable;
        public bool EmployeePFOnFullAmount;
        public string EmployeePFStartDate = string.Empty;
        public bool EmployeeProfessionalTaxApplicable;
        public bool EmployerPFOnFullAmount;
        public bool FromEmployeeMaster;
        public double GrossSalary;
        public double HoliDays;
        public bool IndemnityApplicable;
        public double OTHours;
        /// <summary>
        /// PaidFactor, HoliDays and OTHours are doubles with no range check here, so fractional
        /// values are accepted.
        /// </summary>
        public double PaidFactor;
        public bool SickLeaveApplicable;
        public string StateID = string.Empty;
        /// <summary>
        /// The slab list starts empty, not null, so it can be iterated without a check on a new
        /// instance.
        /// </summary>
        public List<LANRERIAWebProfessionalTaxSlabInfo> drArrayProfessionalTaxSlab = new List<LANRERIAWebProfessionalTaxSlabInfo>();
    }
}
