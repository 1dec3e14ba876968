using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAPOS
    {
        [DataMember]
        public string POSOrderBooking = string.Empty;
        [DataMember]
        public string MarkupRateRoundOff = string.Empty;
        [DataMember]
        public string POSPartyLookupPriority = string.Empty;
        [DataMember]
        public string POSMarkup = string.Empty;
        [DataMember]
        public string GetPartyLookupPriority = string.Empty;
        [DataMember]
        public string Gender = string.Empty;
        [DataMember]
        public string IDProof = string.Empty;
        [DataMember]
        public string MaritalStatus = string.Empty;
        [DataMember]
        public string Occupation = string.Empty;
        [DataMember]
        public string PreferredAddress = string.Empty;
        [DataMember]
        public string ResidentStatus = string.Empty;
        [DataMember]
        public string FatherName = string.Empty;
        [DataMember]
        public string DateOfBirth = string.Empty;
        [DataMember]
        public string Anniversary = string.Empty;
        [DataMember]
        public string CompanyName = string.Empty;
        [DataMember]
        public string Nationality = string.Empty;
        [DataMember]
        public string BodyCurve = string.Empty;
        [DataMember]
        public string POSCardType = string.Empty;
        [DataMember]
        public string PaymentMode = string.Empty;
        [DataMember]
        public double MarkupRatePer;
    }
}
