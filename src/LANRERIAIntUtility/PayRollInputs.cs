using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class PayRollInputs
    {
        public LANRERIAMenus CalledFromMenu;
        public bool CasualLeaveApplicable;
        public PayRollComponents Component = new PayRollComponents();
        public string Date = string.Empty;
        public string DateOfBirth = string.Empty;
        public int ESIDeductInPreviousMonth;
        public bool EarnedLeaveApplicable;
        public double EmployeeESIApplicable;
        public string EmployeeESIStartDate = string.Empty;
        public string EmployeeID = string.Empty;
        public string EmployeeJoiningDate = string.Empty;
        public double EmployeeLWFApplicable;
        public double EmployeeNIAApplicable;
        public double EmployeeNPSApplicable;
        public string EmployeeNPSStartDate = string.Empty;
        public double EmployeeOverTimeApplicable;
        public double EmployeePFApplicable;
        public double EmployeePFOnFullAmount;
        public string EmployeePFStartDate = string.Empty;
        public double EmployeeProfessionalTaxApplicable;
        public double EmployerPFOnFullAmount;
        public bool FromEmployeeMaster;
        public double GrossSalary;
        public double HoliDays;
        public bool IndemnityApplicable;
        public double OTHours;
        public double PaidFactor;
        public bool SickLeaveApplicable;
        public string StateID = string.Empty;
        public List<LANRERIAWebProfessionalTaxSlabInfo> drArrayProfessionalTaxSlab = new List<LANRERIAWebProfessionalTaxSlabInfo>();
    }
}
