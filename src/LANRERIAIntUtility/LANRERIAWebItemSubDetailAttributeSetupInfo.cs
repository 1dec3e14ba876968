/*
 * Serializable setup row for one item sub-detail attribute: ID and ParentID strings, sequence,
 * description, AllowBlank, dependent type, applicability, document type, master list type and
 * subtype, the PartOfUPC flag and FilterBasedOn.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemSubDetailAttributeSetupInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string ParentID = string.Empty;
        [DataMember]
        public int Sequence;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public bool AllowBlank;
        [DataMember]
        public LANRERIAItemSDAttributeType DependentType;
        [DataMember]
        public LANRERIAApplicableForItem ApplicableFor;
        [DataMember]
        public LANRERIADocumentBased DocumentType;
        [DataMember]
        public LANRERIAMasterListType_SubType MasterListType_SubType = new LANRERIAMasterListType_SubType();
        /// <summary>
        /// PartOfUPC starts false on a new row, as does AllowBlank.
        /// </summary>
        [DataMember]
        public bool PartOfUPC;
        [DataMember]
        public LANRERIAMasterListType FilterBasedOn;
    }
}
