/*
 * Describes a branch or warehouse master: posting party, sub-party and GL, address, attributes,
 * region and warehouse group. It records the divisions, branches and users it is tied to, plus
 * GSTIN mappings, print name, home page and statutory numbers. Skip flags cover chronology, gate
 * entry, valuation and serial number balance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBranchWarehouseMasterInfo
    {
        [DataMember]
        public IDName PostingParty = new IDName();
        [DataMember]
        public IDName PostingSubParty = new IDName();
        [DataMember]
        public LANRERIAAddress Address = new LANRERIAAddress();
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public LANRERIAAttribute Attribute = new LANRERIAAttribute();
        [DataMember]
        public bool SkipChronology;
        [DataMember]
        public bool SkipGateEntry;
        [DataMember]
        public bool SkipForValuation;
        /// <summary>
        /// UnderDivisionIDs, UnderBranchIDs, UserIDs and UserIDsForReport each hold several IDs in
        /// one string; this class does not split or check them.
        /// </summary>
        [DataMember]
        public string UnderDivisionIDs = string.Empty;
        [DataMember]
        public string UnderBranchIDs = string.Empty;
        [DataMember]
        public string UserIDs = string.Empty;
        [DataMember]
        public string UserIDsForReport = string.Empty;
        [DataMember]
        public List<LANRERIAWebDivisionGSTInfo> GSTINMapping = new List<LANRERIAWebDivisionGSTInfo>();
        /// <summary>
        /// BranchWarehouseType is a plain int rather than an enum, so its meaning rests on the code
        /// that reads it.
        /// </summary>
        [DataMember]
        public int BranchWarehouseType;
        [DataMember]
        public IDName Region = new IDName();
        [DataMember]
        public bool SkipSerialNoBalance;
        [DataMember]
        public IDName WarehouseGroup = new IDName();
        [DataMember]
        public IDName PostingPartyGL = new IDName();
        [DataMember]
        public string PrintName = string.Empty;
        [DataMember]
        public string HomePage = string.Empty;
        [DataMember]
        public string EstCode = string.Empty;
        [DataMember]
        public string ESINo = string.Empty;
        [DataMember]
        public string PFNo = string.Empty;
    }
}
