/*
 * Holds one postal and contact address as a data contract. Every string starts empty, and City,
 * State and Country start as empty IDName objects, so a new address has no null members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAAddress
    {
        [DataMember]
        public string Address1 = string.Empty;
        [DataMember]
        public string Address2 = string.Empty;
        [DataMember]
        public string Address3 = string.Empty;
        [DataMember]
        public string PIN = string.Empty;
        [DataMember]
        public IDName City = new IDName();
        [DataMember]
        public IDName State = new IDName();
        [DataMember]
        public IDName Country = new IDName();
        [DataMember]
        public string Cell = string.Empty;
        [DataMember]
        public string Phone = string.Empty;
        [DataMember]
        public string Fax = string.Empty;
        [DataMember]
        public string Email = string.Empty;
        /// <summary>
        /// Longitude and Latitude are strings, not numbers, so they carry whatever text the sender
        /// writes and are not range-checked here.
        /// </summary>
        [DataMember]
        public string Longitude = string.Empty;
        [DataMember]
        public string Latitude = string.Empty;
    }
}
