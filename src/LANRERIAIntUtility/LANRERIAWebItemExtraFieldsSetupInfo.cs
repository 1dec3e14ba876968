using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemExtraFieldsSetupInfo
    {
        [DataMember]
        public Guid ID;
        [DataMember]
        public IDName Parent = new IDName();
        [DataMember]
        public int Sequence;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public bool AllowBlank;
        [DataMember]
        public string FieldType = string.Empty;
        [DataMember]
        public string AskInDoc = string.Empty;
    }
}
