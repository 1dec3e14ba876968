using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The company payroll setup's statutory section: which deductions apply (ESI, PF, NPS, professional tax, LWF, TDS),
    /// the TDS rounding, and the ESI, NPS and provident fund rates. The company and party masters' statutory details
    /// are LANRERIAStatutory.
    /// </summary>
    [DataContract]
    public partial class LANRERIAPayrollStatutory
    {
        [DataMember]
        public LANRERIAYesNo ESIApplicable;
        [DataMember]
        public LANRERIAYesNo PFApplicable;
        [DataMember]
        public LANRERIAYesNo NPSApplicable;
        [DataMember]
        public LANRERIAYesNo ProfessionalTaxApplicable;
        [DataMember]
        public LANRERIAYesNo LWFApplicable;
        [DataMember]
        public LANRERIAYesNo TDSApplicable;
        [DataMember]
        public LANRERIARoundOFF TDSRoundOff;
        [DataMember]
        public string ProfessionalTax = string.Empty;
        [DataMember]
        public ESIInfo ESI = new ESIInfo();
        [DataMember]
        public NPSInfo NPS = new NPSInfo();
        [DataMember]
        public ProvidentFundInfo ProvidentFund = new ProvidentFundInfo();

        /// <summary>The payroll setup's ESI rates: employee and employer share, wage limits, how it is worked out and rounded.</summary>
        [DataContract]
        public class ESIInfo
        {
            [DataMember]
            public double EmployeeRate;
            [DataMember]
            public double EmployerRate;
            [DataMember]
            public double MaxAmount;
            [DataMember]
            public double MinAmount;
            [DataMember]
            public string Calculation = string.Empty;
            [DataMember]
            public LANRERIARoundOFF RoundOff;
        }

        /// <summary>The payroll setup's NPS rates.</summary>
        [DataContract]
        public class NPSInfo
        {
            [DataMember]
            public double EmployeeRate;
            [DataMember]
            public double EmployerRate;
            [DataMember]
            public string Calculation = string.Empty;
            [DataMember]
            public LANRERIARoundOFF RoundOff;
        }

        /// <summary>The payroll setup's provident fund rates by account (A/c 1, 2, 10, 21, 22) and their minimum amounts.</summary>
        [DataContract]
        public class ProvidentFundInfo
        {
            [DataMember]
            public double AC1_EmployeePer;
            [DataMember]
            public double AC1_EmployerPer;
            [DataMember]
            public double AC2_EmployerPer;
            [DataMember]
            public double AC10_EmployerPer;
            [DataMember]
            public double AC21_EmployerPer;
            [DataMember]
            public double AC22_EmployerPer;
            [DataMember]
            public double MaxAmount;
            [DataMember]
            public double AC1_MinAmount;
            [DataMember]
            public double AC2_MinAmount;
            [DataMember]
            public double AC10_MinAmount;
            [DataMember]
            public double AC21_MinAmount;
            [DataMember]
            public double AC22_MinAmount;
            [DataMember]
            public string Calculation = string.Empty;
            [DataMember]
            public LANRERIARoundOFF RoundOff;
        }
    }
}
