/*
 * Gathers everything stored for one business partner: statutory, commercial, UDF, basic and POS
 * sections, contact persons and common master data. It also holds the partner and party type,
 * ledger nature and GL, and flags for sub-parties, joint holders, multiple currencies and watch
 * status. A remark and an image string complete the record.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBusinessPartnerMasterInfo
    {
        [DataMember]
        public LANRERIAStatutory Statutory = new LANRERIAStatutory();
        [DataMember]
        public LANRERIACommercial Commercial = new LANRERIACommercial();
        [DataMember]
        public LANRERIAUDF UDF = new LANRERIAUDF();
        [DataMember]
        public LANRERIABasic Basic = new LANRERIABasic();
        [DataMember]
        public LANRERIAPOS POS = new LANRERIAPOS();
        [DataMember]
        public List<LANRERIAWebContactPersonInfo> ContactPersonDetail = new List<LANRERIAWebContactPersonInfo>();
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public LANRERIABusinessPartnerType Type;
        /// <summary>
        /// This string field shares its name with the IDName type; in type positions such as the GL
        /// declaration below, C# still resolves IDName to the type.
        /// </summary>
        [DataMember]
        public string IDName = string.Empty;
        [DataMember]
        public GLNatureType LedgerNature;
        [DataMember]
        public IDName GL = new IDName();
        [DataMember]
        public string DisplayGLID = string.Empty;
        [DataMember]
        public LANRERIAPartyType PartyType;
        [DataMember]
        public bool SubPartyApplicable;
        [DataMember]
        public bool JointHolder;
        [DataMember]
        public bool MultiCurrency;
        [DataMember]
        public bool OnWatch;
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public string BPImage = string.Empty;
    }
}
