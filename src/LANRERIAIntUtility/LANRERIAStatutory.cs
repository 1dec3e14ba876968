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
        public string LWFApplicable = string.Empty;
        [DataMember]
        public string ProfessionalTaxApplicable = string.Empty;
        [DataMember]
        public string TDSApplicable = string.Empty;
        [DataMember]
        public string ESIApplicable = string.Empty;
        [DataMember]
        public string PFApplicable = string.Empty;
        [DataMember]
        public string ProfessionalTax = string.Empty;
        [DataMember]
        public string TDSRoundOff = string.Empty;
        [DataMember]
        public string NPSApplicable = string.Empty;
        [DataMember]
        public string ESI = string.Empty;
        [DataMember]
        public string NPS = string.Empty;
        [DataMember]
        public string ProvidentFund = string.Empty;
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
        public string GSTCategory = string.Empty;
        [DataMember]
        public string TCSApplicable = string.Empty;
        [DataMember]
        public string WCTApplicable = string.Empty;
        [DataMember]
        public string ESI_PFApplicable = string.Empty;
        [DataMember]
        public string Distance = string.Empty;
        [DataMember]
        public string GSTEffectiveFrom = string.Empty;
        [DataMember]
        public string TDSSection = string.Empty;
    }
}
