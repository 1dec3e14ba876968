/*
 * Holds a division master for serialization: print name, address, home page, image, EstCode, ESINo
 * and PFNo, the shared master header, and the GL, party and sub-party its postings go to. UserIDs
 * keeps its user ids in a single string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDivisionMasterInfo
    {
        [DataMember]
        public string PrintName = string.Empty;
        [DataMember]
        public LANRERIAAddress Address = new LANRERIAAddress();
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public IDName PostingPartyGL = new IDName();
        [DataMember]
        public IDName PostingParty = new IDName();
        [DataMember]
        public IDName PostingSubParty = new IDName();
        [DataMember]
        public string HomePage = string.Empty;
        [DataMember]
        public string EstCode = string.Empty;
        [DataMember]
        public string ESINo = string.Empty;
        [DataMember]
        public string PFNo = string.Empty;
        [DataMember]
        public string UserIDs = string.Empty;
        [DataMember]
        public string DivisionImage = string.Empty;
    }
}
