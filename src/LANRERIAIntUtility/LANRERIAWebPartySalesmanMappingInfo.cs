/*
 * Maps a party or sub-party and a brand, held as ID strings, to a salesman or agent given as an
 * IDName reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPartySalesmanMappingInfo
    {
        [DataMember]
        public string PartySubPartyID = string.Empty;

        [DataMember]
        public string BrandID = string.Empty;

        [DataMember]
        public IDName SalesmanAgent = new IDName();
    }
}
