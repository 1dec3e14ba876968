/*
 * Stores one slab as three strings, SlabFrom, SlabTo and DisCount, so nothing here checks that
 * they are numbers or in order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSlabDiscountSlabDetailInfo
    {
        [DataMember]
        public string SlabFrom = string.Empty;

        [DataMember]
        public string SlabTo = string.Empty;

        [DataMember]
        public string DisCount = string.Empty;
    }
}
