using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAPartyInfo
    {
        [DataMember]
        public string DueDate = string.Empty;
        [DataMember]
        public string Salesman = string.Empty;
        [DataMember]
        public string Agent = string.Empty;
        [DataMember]
        public string PartyEndUserDetail = string.Empty;
        [DataMember]
        public string MultiPartPayTerms = string.Empty;
        [DataMember]
        public string PartyUDF = string.Empty;
        [DataMember]
        public string Address = string.Empty;
        [DataMember]
        public string DeliveryAddress = string.Empty;
        [DataMember]
        public string Guarantor = string.Empty;
        [DataMember]
        public string SubGuarantor = string.Empty;
        [DataMember]
        public string ContactPerson = string.Empty;
        [DataMember]
        public string PlaceOfSupply = string.Empty;
        [DataMember]
        public string LCDate = string.Empty;
        [DataMember]
        public string LC = string.Empty;
        [DataMember]
        public string PayTerms = string.Empty;
        [DataMember]
        public string PaymentMode = string.Empty;
        [DataMember]
        public string PrintFormat = string.Empty;
        [DataMember]
        public string PartyBank = string.Empty;
        [DataMember]
        public string PartyGSTNo = string.Empty;
        [DataMember]
        public string PartyGSTDate = string.Empty;
    }
}
