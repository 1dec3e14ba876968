/*
 * Maps one group to a default sub-item, both as IDName pairs that are created with the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANDocumentDefaultSubItemGroupwise
    {
        [DataMember]
        public IDName group = new IDName();
        [DataMember]
        public IDName subitem = new IDName();
    }
}
