/*
 * Serializable definition of one item attribute setup row. It holds an ID and a ParentID string, a
 * Sequence number, a description, an AllowBlank flag (false by default), a document type, a master
 * list type and subtype, and a FilterBasedOn setting.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemAttributeSetupInfo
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
        public LANRERIADocumentBased DocumentType;
        [DataMember]
        public LANRERIAMasterListType_SubType MasterListType_SubType = new LANRERIAMasterListType_SubType();
        [DataMember]
        public LANRERIAItemAttributeParentListType FilterBasedOn;
    }
}
