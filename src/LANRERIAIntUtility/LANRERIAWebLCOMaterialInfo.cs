/*
 * Data contract for an LCO material transaction: transaction common fields, a list of item detail
 * lines, and godown, party and sub-party references. All of these start as fresh instances, so
 * none is null after construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebLCOMaterialInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
    }
}
