/*
 * One row of a linkage save: a LinkageProperty allocated up front, the row's ID, and the DocQty,
 * GPackQty and PackQty doubles, which default to 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInLinkageDetail
    {
        [DataMember]
        public LinkageProperty LinkageInfo = new LinkageProperty();

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public double DocQty;

        [DataMember]
        public double GPackQty;

        [DataMember]
        public double PackQty;
    }
}
