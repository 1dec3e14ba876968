/*
 * Serializable point-of-sale settings and customer profile for a party. It covers order booking,
 * markup rate and rounding, party lookup order, and personal details such as gender, ID proof and
 * nationality. Birth and anniversary dates are plain strings. GetPartyLookupPriority turns the
 * lookup list into a comma-joined text form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAPOS
    {
        [DataMember]
        public LANRERIAYesNo POSOrderBooking;
        [DataMember]
        public LANRERIARoundOFF MarkupRateRoundOff;
        [DataMember]
        public List<LANRERIAPartyLookupPriority> POSPartyLookupPriority = new List<LANRERIAPartyLookupPriority>();
        [DataMember]
        public FCAPOSMarkup POSMarkup;
        [DataMember]
        public LANRERIAGender Gender;
        [DataMember]
        public FCAIDProof IDProof;
        [DataMember]
        public LANRERIAMaritalStatus MaritalStatus;
        [DataMember]
        public LANRERIAOccupation Occupation;
        [DataMember]
        public LANRERIAPreferredAddress PreferredAddress;
        [DataMember]
        public LANRERIAResidentStatus ResidentStatus;
        [DataMember]
        public string FatherName = string.Empty;
        [DataMember]
        public string DateOfBirth = string.Empty;
        [DataMember]
        public string Anniversary = string.Empty;
        [DataMember]
        public string CompanyName = string.Empty;
        [DataMember]
        public IDName Nationality = new IDName();
        [DataMember]
        public LANRERIABodyCurve BodyCurve;
        [DataMember]
        public IDName POSCardType = new IDName();
        [DataMember]
        public string PaymentMode = string.Empty;
        [DataMember]
        public double MarkupRatePer;

        /// <summary>The POS party lookup order as it is stored: the priorities' numbers, comma-separated, in order.</summary>
        public string GetPartyLookupPriority()
        {
            // Casts each priority to int and keeps the list order, so members with values 2, 1 and
            // 3 give "2,1,3". The list starts empty, which gives an empty string.
            return string.Join(",", POSPartyLookupPriority.Select(x => ((int)x).ToString()));
        }
    }
}
