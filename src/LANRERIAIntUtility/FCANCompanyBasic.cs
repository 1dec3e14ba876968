using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The basic section of the company master: the company's own row in the company database, whose city, state
    /// and country are the names read with it (the user and party Basic sections carry them as IDName).
    /// </summary>
    [DataContract]
    public partial class FCANCompanyBasic
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string DBName = string.Empty;
        [DataMember]
        public string DBPath = string.Empty;
        [DataMember]
        public string Alias = string.Empty;
        [DataMember]
        public string PrintName = string.Empty;
        [DataMember]
        public string Address1 = string.Empty;
        [DataMember]
        public string Address2 = string.Empty;
        [DataMember]
        public string Address3 = string.Empty;
        [DataMember]
        public string City = string.Empty;
        [DataMember]
        public string State = string.Empty;
        [DataMember]
        public string Country = string.Empty;
        [DataMember]
        public int StateID;
        [DataMember]
        public int CountryID;
        [DataMember]
        public int Localization;
        [DataMember]
        public string PIN = string.Empty;
        [DataMember]
        public string Phone = string.Empty;
        [DataMember]
        public string Cell = string.Empty;
        [DataMember]
        public string FAX = string.Empty;
        [DataMember]
        public string Email = string.Empty;
        [DataMember]
        public string HomePage = string.Empty;
        [DataMember]
        public string BookPeriodFrom = string.Empty;
        [DataMember]
        public string BookPeriodTo = string.Empty;
        [DataMember]
        public string image = string.Empty;
        [DataMember]
        public LANRERIAYesNo DivisionApplicable;
    }
}
