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
        public Guid ID;
        [DataMember]
        public int Sequence;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public string AttributeType = string.Empty;
        [DataMember]
        public string ApplicableFor = string.Empty;
        [DataMember]
        public LANRERIADocumentBased DocumentType;
        [DataMember]
        public string MasterListType_SubType = string.Empty;
        [DataMember]
        public LANRERIAMasterListType FilterBasedOn;
        [DataMember]
        public bool AllowBlank;
    }
}
