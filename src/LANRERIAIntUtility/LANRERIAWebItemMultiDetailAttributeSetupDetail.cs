/*
 * Serializable setup row for one item multi-detail attribute: applicability, sequence, ID and
 * ParentID, description, AllowBlank, dependent and document types, master list type and subtype,
 * axis, control width and FilterBasedOn. Numeric members and AllowBlank start at 0 or false;
 * strings start empty, and MasterListType_SubType starts as a new object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemMultiDetailAttributeSetupDetail
    {
        [DataMember]
        public LANRERIAApplicableForItem ApplicableFor;
        [DataMember]
        public int Sequence;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string ParentID = string.Empty;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public bool AllowBlank;
        [DataMember]
        public LANRERIAItemMDAttributeTypeNew DependentType;
        [DataMember]
        public LANRERIADocumentBased DocumentType;
        [DataMember]
        public LANRERIAMasterListType_SubType MasterListType_SubType = new LANRERIAMasterListType_SubType();
        [DataMember]
        public LANRERIAAxis Axis;
        [DataMember]
        public int ControlWidth;
        [DataMember]
        public LANRERIAMasterListType FilterBasedOn;
    }
}
