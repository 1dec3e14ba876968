/*
 * Holds a custom seal document: the shared transaction header, the party and seal colour, and the
 * seal blocks in Detail, each one a prefix with a numbered range.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebCustomSealInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public string Color = string.Empty;
        [DataMember]
        public List<LANRERIAWebCustomSealDetail> Detail = new List<LANRERIAWebCustomSealDetail>();
    }
}
