/*
 * Serialized accessories inspection document: common transaction info, document, party and
 * sub-party references, a gate entry number and the inspected item lines, all created at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebAccessoriesInspection
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Document = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public string GateEntryNo = string.Empty;
        /// <summary>
        /// Each line carries its own per-size results in SizeDetail, so the results form a
        /// two-level list.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebAccessoriesInspectionDetail> Detail = new List<LANRERIAWebAccessoriesInspectionDetail>();
    }
}
