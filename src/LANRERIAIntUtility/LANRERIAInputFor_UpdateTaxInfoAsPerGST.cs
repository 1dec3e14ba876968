/*
 * Carries the inputs for updating a document's tax information: end-user state, party, sub-party,
 * branch, VType, a GST type held as an int, and a place-of-supply ID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAInputFor_UpdateTaxInfoAsPerGST
    {
        [DataMember]
        public string EndUserStateID = string.Empty;
        [DataMember]
        public string PartyID = string.Empty;
        [DataMember]
        public string SubPartyID = string.Empty;
        [DataMember]
        public string BranchID = string.Empty;
        [DataMember]
        public LANRERIAMenuMaster VType;
        /// <summary>
        /// GSTType defaults to 0 when unset.
        /// </summary>
        [DataMember]
        public int GSTType;
        [DataMember]
        public string PlaceOfSupplyID = string.Empty;
    }
}
