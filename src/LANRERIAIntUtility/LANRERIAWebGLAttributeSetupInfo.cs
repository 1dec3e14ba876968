/*
 * Setup row that defines one GL attribute: its position, label and type, what it applies to, the
 * document type, the master list it draws from with a filter, and whether a blank value is
 * allowed. Cleaning is added in LANRERIAWebInfoMethods.cs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebGLAttributeSetupInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public int Sequence;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public LANRERIAGlAttributeType AttributeType;
        [DataMember]
        public LANRERIAApplicableForGL ApplicableFor;
        [DataMember]
        public LANRERIADocumentBased DocumentType;
        /// <summary>
        /// This is the only member besides the strings that is a reference type; it starts as a new
        /// instance.
        /// </summary>
        [DataMember]
        public LANRERIAMasterListType_SubType MasterListType_SubType = new LANRERIAMasterListType_SubType();
        [DataMember]
        public LANRERIAMasterListType FilterBasedOn;
        [DataMember]
        public bool AllowBlank;
    }
}
