/*
 * Holds the item group ids and brand ids of this binding, each kept as a single string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebCustomerItemGroupBrandBindingInfo
    {
        [DataMember]
        public string ItemGroupIDs = string.Empty;

        [DataMember]
        public string BrandIDs = string.Empty;
    }
}
