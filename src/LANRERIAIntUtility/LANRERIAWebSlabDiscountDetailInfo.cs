/*
 * Attaches a list of discount slabs to one item as a data contract; the slab list starts empty,
 * not null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSlabDiscountDetailInfo
    {
        [DataMember]
        public List<LANRERIAWebSlabDiscountSlabDetailInfo> slab_detail = new List<LANRERIAWebSlabDiscountSlabDetailInfo>();

        [DataMember]
        public IDName Item = new IDName();
    }
}
