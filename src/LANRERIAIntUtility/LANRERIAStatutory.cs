/*
 * Serialized statutory and tax registration settings for one holder: applicability switches,
 * registration numbers kept as plain strings, a tax category, a distance and a tax section. The
 * switches mix LANRERIAYesNo fields with plain bools, so code reading them must use the matching
 * type for each one. Every string starts empty and TDSSection starts as a fresh IDName, while
 * numbers and enum fields start at their zero value.
 */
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
        /// <summary>
        /// A bool, unlike the LANRERIAYesNo switches around it, so it defaults to false.
        /// </summary>
        [DataMember]
        public bool TDSApplicable;
        [DataMember]
        public LANRERIAYesNo ESIApplicable;
        [DataMember]
        public LANRERIAYesNo PFApplicable;
        /// <summary>
        /// Held as a string next to the LANRERIAYesNo ProfessionalTaxApplicable switch. Neither
        /// field is checked against the other here.
        /// </summary>
        [DataMember]
        public string ProfessionalTax = string.Empty;
        /// <summary>
        /// Starts as LANRERIARoundOFF.None (0), so no rounding is chosen until the field is set.
        /// </summary>
        [DataMember]
        public LANRERIARoundOFF TDSRoundOff;
        [DataMember]
        public LANRERIAYesNo NPSApplicable;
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
        /// <summary>
        /// An int, so fractional values cannot be stored. It starts at 0.
        /// </summary>
        [DataMember]
        public int Distance;
        /// <summary>
        /// Held as a string, not a date, so its format is decided by whoever fills it and no date
        /// check happens here.
        /// </summary>
        [DataMember]
        public string GSTEffectiveFrom = string.Empty;
        [DataMember]
        public IDName TDSSection = new IDName();
    }
}
