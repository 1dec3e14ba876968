using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAStatutory
    {
        [DataMember]
        public LANRERIAYesNo LWFApplicable;
        [DataMember]
        public LANRERIAYesNo ProfessionalTaxApplicable;
        [DataMember]
        public bool TDSApplicable;
        [DataMember]
        public LANRERIAYesNo ESIApplicable;
        [DataMember]
        public LANRERIAYesNo PFApplicable;
        [DataMember]
        public string ProfessionalTax = string.Empty;
        [DataMember]
        public LANRERIARoundOFF TDSRoundOff;
        [DataMember]
        public LANRERIAYesNo NPSApplicable;
        [DataMember]
        public ESIInfo ESI = new ESIInfo();
        [DataMember]
        public NPSInfo NPS = new NPSInfo();
        [DataMember]
        public ProvidentFundInfo ProvidentFund = new ProvidentFundInfo();
        [DataMember]
        public string PANNo = string.Empty;
        [DataMember]
        public string PANCircle = string.Empty;
        [DataMember]
        public string PANWard = string.Empty;
        [DataMember]
        public string PANAssessOfficer = string.Empty;
        [DataMember]
        public string TAN = string.Empty;
        [DataMember]
        public string TDSPerson = string.Empty;
        [DataMember]
        public string ExempNo = string.Empty;
        [DataMember]
        public string BusiNature = string.Empty;
        [DataMember]
        public string EcoActCode = string.Empty;
        [DataMember]
        public string ManfacturerCode = string.Empty;
        [DataMember]
        public string LicenceNo = string.Empty;
        [DataMember]
        public string SecBondNo = string.Empty;
        [DataMember]
        public string WHLicNo = string.Empty;
        [DataMember]
        public string GreenCard = string.Empty;
        [DataMember]
        public string EstCode = string.Empty;
        [DataMember]
        public string ESINo = string.Empty;
        [DataMember]
        public string PFNo = string.Empty;
        [DataMember]
        public string GSTIN = string.Empty;
        [DataMember]
        public string CINNo = string.Empty;
        [DataMember]
        public LANRERIAPartyGSTCategory GSTCategory;
        [DataMember]
        public bool TCSApplicable;
        [DataMember]
        public bool WCTApplicable;
        [DataMember]
        public bool ESI_PFApplicable;
        [DataMember]
        public int Distance;
        [DataMember]
        public string GSTEffectiveFrom = string.Empty;
        [DataMember]
        public IDName TDSSection = new IDName();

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
