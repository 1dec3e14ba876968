/*
 * Maps one party and brand pair to a delivery address. Both IDs are held as plain strings, and all
 * three fields default to empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPartyBrandDeliveryAddressMappingInfo
    {
        [DataMember]
        public string PartyID = string.Empty;

        [DataMember]
        public string BrandID = string.Empty;

        [DataMember]
        public string DeliveryAddress = string.Empty;
    }
}
